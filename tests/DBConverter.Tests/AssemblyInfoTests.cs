/*
 * Pins the converter assembly's title, company and four-part version attributes, so any change to
 * the assembly metadata fails this test.
 */
using System;
using System.Reflection;
using ByteDataToDeviceInfoConverter;
using Xunit;

namespace DBConverter.Tests
{
    public class AssemblyInfoTests
    {
        [Fact]
        public void DBConverterCarriesItsTitleAndVersion()
        {
            // The assembly is reached through the CLRConverter type, so the test follows whichever
            // assembly that class is compiled into.
            var assembly = typeof(CLRConverter).Assembly;

            Assert.Equal("Converter of binary data in the device description", assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title);
            Assert.Equal("Fabrikam Systems Ltd.", assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company);
            Assert.Equal(new Version(8, 5, 4998, 0), assembly.GetName().Version);
        }
    }
}
