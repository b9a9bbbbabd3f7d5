/*
 * Checks the ReadXxxLittle extensions on BinaryReader against one fixed eight-byte buffer, each
 * read starting from the first byte.
 */
using System.IO;
using DBConverter.Tools.Extensions;
using Xunit;

namespace DBConverter.Tests
{
    public class BinaryReaderExtensionsTests
    {
        private static BinaryReader Reader()
        {
            // A new reader for every assertion means every read starts at offset zero.
            return new BinaryReader(new MemoryStream(new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 }));
        }

        [Fact]
        public void EachReaderReversesTheBytesItReads()
        {
            // A plain ReadInt16 on 01 02 gives 0x0201; the expected 0x0102 shows the first byte in
            // the stream taken as the high byte.
            Assert.Equal(0x0102, Reader().ReadInt16Little());
            Assert.Equal(0x0102, Reader().ReadUInt16Little());
            Assert.Equal(0x01020304, Reader().ReadInt32Little());
            Assert.Equal(0x01020304u, Reader().ReadUInt32Little());
            Assert.Equal(0x0102030405060708L, Reader().ReadInt64Little());
        }
    }
}
