/*
 * Builds one sample USB storage device record and serializes it in two ways for the reader tests.
 * Native copies the struct layout through unmanaged memory, while Sharp writes each field by hand
 * with BinaryWriter. Both append the same twelve-byte security descriptor, which the readers are
 * expected to return as the device's SD. Each call to UsbStick builds a new record, so a test can
 * alter a field without affecting other tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace DBConverter.Tests
{
    /// <summary>
    /// Stored device records for the tests, in the marshalled layout that DeviceUtils.Deserialize
    /// reads and in the one-byte-per-character layout that DeviceUtils.DeserializeSharp reads.
    /// </summary>
    internal static class DeviceRecords
    {
        /// <summary>
        /// This array is appended after every serialized record, and the tests compare the parsed
        /// SD with it.
        /// </summary>
        public static readonly byte[] SecurityDescriptor = { 1, 0, 4, 0x80, 0x14, 0, 0, 0, 0x24, 0, 0, 0 };

        public static DEVICE_RECORD_V2_LITE UsbStick()
        {
            // dwVersion must be the V2 constant; the tests change it to show that both readers
            // then reject the record.
            var record = new DEVICE_RECORD_V2_LITE
            {
                dwLength = 1348,
                dwVersion = DeviceUtils.SN_DEVICE_RECORD_VERSION_V2,
                dwControlMask = 7,
                dwDeviceFlags = 0x403,
                bType = (byte)DeviceType.DeviceRecord,
                bBus = (byte)DeviceBus.Group1_usb,
                bDeviceClass = (uint)DeviceClass.USBStorage,
                idVendor = 0x0951,
                idProduct = 0x1666,
                sUniqueName = "USBSTOR\\DISK&VEN_KINGSTON",
                sManufacturer = "Kingston",
                sDescription = "DataTraveler 3.0",
                sSerialNumber = "60A44C413A8FE",
                sCustomDescription = "",
                bDeviceRemoved = 1,
                bDevicePresent = 1,
                iEnumerator = 3,
                fInheritance = 2,
                dwDeviceControl = 0x11
            };
            // The nested PhysicalValue and Mandat members are set after the initializer. A
            // distinct number in each slot lets the tests catch swapped or dropped fields.
            record.PhysicalValue.Reserved0 = 1;
            record.PhysicalValue.Reserved1 = 2;
            record.PhysicalValue.Reserved2 = 3;
            record.PhysicalValue.Reserved3 = 4;
            record.Mandat.dwControl = 1;
            record.Mandat.dwLevel = 2;
            return record;
        }

        public static byte[] Native(DEVICE_RECORD_V2_LITE record)
        {
            // Marshal.SizeOf gives the size of the unmanaged layout, including any padding the
            // struct layout adds, so Native follows the marshalled layout rather than Sharp's
            // hand-written one.
            var size = Marshal.SizeOf(typeof(DEVICE_RECORD_V2_LITE));
            var bytes = new byte[size];
            var buffer = Marshal.AllocHGlobal(size);
            // false is passed because the newly allocated buffer holds no earlier structure that
            // would need freeing.
            Marshal.StructureToPtr(record, buffer, false);
            Marshal.Copy(buffer, bytes, 0, size);
            Marshal.FreeHGlobal(buffer);
            // The security descriptor follows the record bytes directly, with no length prefix.
            return bytes.Concat(SecurityDescriptor).ToArray();
        }

        public static byte[] Sharp(DEVICE_RECORD_V2_LITE record)
        {
            // The field order, widths and explicit padding written here define the layout
            // DeserializeSharp is tested against; BinaryWriter writes each number little-endian.
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(record.dwLength);
            writer.Write(record.dwVersion);
            writer.Write(record.dwControlMask);
            writer.Write(record.dwDeviceFlags);
            writer.Write(record.bType);
            writer.Write(record.bBus);
            // Two zero bytes of padding sit between the bus byte and the class field.
            writer.Write((ushort)0);
            writer.Write(record.bDeviceClass);
            writer.Write(record.idVendor);
            writer.Write(record.idProduct);
            foreach (var text in new[] { record.sUniqueName, record.sManufacturer, record.sDescription, record.sSerialNumber, record.sCustomDescription })
                writer.Write(Encoding.ASCII.GetBytes(text.PadRight(256, '\0')));
            writer.Write(record.bDeviceRemoved);
            writer.Write(record.bDevicePresent);
            writer.Write(record.iEnumerator);
            writer.Write(record.PhysicalValue.Reserved0);
            writer.Write(record.PhysicalValue.Reserved1);
            writer.Write(record.PhysicalValue.Reserved2);
            writer.Write(record.PhysicalValue.Reserved3);
            writer.Write(record.fInheritance);
            // Three zero bytes of padding follow fInheritance, before the device control word.
            writer.Write(new byte[3]);
            writer.Write(record.dwDeviceControl);
            writer.Write(record.Mandat.dwControl);
            writer.Write(record.Mandat.dwLevel);
            // This is the same descriptor that Native appends, so both layouts end alike.
            writer.Write(SecurityDescriptor);
            return stream.ToArray();
        }
    }
}
