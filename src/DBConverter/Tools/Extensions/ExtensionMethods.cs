/*
 * Adds BinaryReader methods that read 2, 4 or 8 bytes, reverse them and convert them with
 * BitConverter.
 */
using System;
using System.Linq;
using System.IO;

namespace DBConverter.Tools.Extensions
{
    enum ByteEndian
    {
        BigEndian = 0,
        LittleEndian
    }
    
    public static class BinaryReaderExtensions
    {
        /// <summary>
        /// BitConverter uses host byte order, so on a little-endian host the reversal reads the
        /// stream most significant byte first: 00 00 01 02 gives 258. Near the end of the stream
        /// ReadBytes returns fewer bytes and BitConverter throws an ArgumentException.
        /// </summary>
        public static Int32 ReadInt32Little(this BinaryReader reader)
        {
            var values = reader.ReadBytes(4);
            Array.Reverse(values);
            return BitConverter.ToInt32(values, 0);
        }

        public static Int16 ReadInt16Little(this BinaryReader reader)
        {
            var values = reader.ReadBytes(2);
            Array.Reverse(values);
            return BitConverter.ToInt16(values, 0);
        }

        public static Int64 ReadInt64Little(this BinaryReader reader)
        {
            var values = reader.ReadBytes(8);
            Array.Reverse(values);
            return BitConverter.ToInt64(values, 0);
        }

        public static UInt32 ReadUInt32Little(this BinaryReader reader)
        {
            var values = reader.ReadBytes(4);
            Array.Reverse(values);
            return BitConverter.ToUInt32(values, 0);
        }        
        public static UInt16 ReadUInt16Little(this BinaryReader reader)
        {
            var values = reader.ReadBytes(2);
            Array.Reverse(values);
            return BitConverter.ToUInt16(values, 0);
        }
    }
}
