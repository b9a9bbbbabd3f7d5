/*
 * Checks which unit BytesConverter picks when it prints one of its two byte counts.
 */
using DBConverter.Tools;
using Xunit;

namespace DBConverter.Tests
{
    public class BytesConverterTests
    {
        /// <summary>
        /// A unit is used only once the value in it exceeds 16: exactly 16 GB (17179869184) stays
        /// at 16384 MB, one byte more prints 16 GB, and 10 GB prints 10240 MB. The eighth case
        /// shows that the second value also affects the unit: 20 GB prints as 20480 MB when the
        /// second value is 1 MB short of it. With firstValue false, the second value is printed.
        /// </summary>
        [Theory]
        [InlineData(21474836480UL, 0UL, true, "20 GB")]
        [InlineData(10737418240UL, 0UL, true, "10240 MB")]
        [InlineData(17179869184UL, 0UL, true, "16384 MB")]
        [InlineData(17179869185UL, 0UL, true, "16 GB")]
        [InlineData(20971520UL, 0UL, true, "20 MB")]
        [InlineData(20480UL, 0UL, true, "20 KB")]
        [InlineData(16384UL, 0UL, true, "16384 B")]
        [InlineData(21474836480UL, 21474836480UL - 1048576, true, "20480 MB")]
        [InlineData(1024UL, 21474836480UL, false, "20 GB")]
        public void PrintsTheValueInTheLargestUnitPastSixteen(ulong first, ulong second, bool firstValue, string expected)
        {
            Assert.Equal(expected, new BytesConverter(first, second).PrintValue(firstValue));
        }
    }
}
