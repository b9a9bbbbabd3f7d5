/*
 * Checks DeviceUtils' two readers against the records DeviceRecords builds: Deserialize takes the
 * marshalled layout, and DeserializeSharp takes the byte-per-character layout plus a language.
 * Apart from DisplayName, both must give equal SnDevice objects, and both must return null for a
 * wrong version or for too few bytes.
 */
using System.Linq;
using ResourceClassLibrary;
using Xunit;

namespace DBConverter.Tests
{
    public class DeviceUtilsTests
    {
        [Fact]
        public void BothReadersGiveEveryFieldAndTheSecurityDescriptor()
        {
            var native = DeviceUtils.Deserialize(DeviceRecords.Native(DeviceRecords.UsbStick()));
            // DeserializeSharp takes a language because it builds DisplayName from the
            // manufacturer, description and serial number.
            var sharp = DeviceUtils.DeserializeSharp(DeviceRecords.Sharp(DeviceRecords.UsbStick()), ResourceLoader.Localization.ENG);

            Assert.Equal(DeviceType.DeviceRecord, sharp.Type);
            Assert.Equal(DeviceBus.Group1_usb, sharp.Bus);
            Assert.Equal(DeviceClass.USBStorage, sharp.Class);
            Assert.Equal(new uint[] { 0x0951, 0x1666 }, new[] { sharp.Vendor, sharp.Product });
            Assert.Equal(new[] { "USBSTOR\\DISK&VEN_KINGSTON", "Kingston", "DataTraveler 3.0", "60A44C413A8FE", "" },
                         new[] { sharp.UniqueName, sharp.Manufacturer, sharp.Description, sharp.SerialNumber, sharp.CustomDescription });
            // The byte-sized counters come back widened to int.
            Assert.Equal(new[] { 1, 1, 3 }, new[] { sharp.DeviceRemoved, sharp.DevicePresentCount, sharp.Enumerator });
            Assert.Equal(0x403u, sharp.DeviceModes.BinaryFlags);
            Assert.Equal(new DevicePhysicalValue { Reserved0 = 1, Reserved1 = 2, Reserved2 = 3, Reserved3 = 4 }, sharp.PhysicalValue);
            Assert.Equal(2, sharp.Inheritance.BinaryFlags);
            Assert.Equal(0x11, sharp.Control.BinaryFlags);
            // Mandat's dwControl of 1 becomes the level-set flag true, and dwLevel 2 becomes the
            // level.
            Assert.Equal(new DeviceMandat(true, 2), sharp.Mandat);
            // The bytes that follow the record come back as SD.
            Assert.Equal(DeviceRecords.SecurityDescriptor, sharp.SD);
            Assert.Equal("Kingston DataTraveler 3.0 60A44C413A8FE", sharp.DisplayName);

            // Deserialize leaves the unique name as DisplayName, so the Sharp name is copied over
            // before the full comparison.
            Assert.Equal("USBSTOR\\DISK&VEN_KINGSTON", native.DisplayName);
            Assert.Equal(sharp.DeviceModes, native.DeviceModes);
            native.DisplayName = sharp.DisplayName;
            // With the names aligned, SnDevice equality covers every other field, so the two
            // layouts must decode to the same values.
            Assert.Equal(sharp, native);
        }

        [Fact]
        public void AWrongVersionOrShortDataGivesNoDevice()
        {
            var record = DeviceRecords.UsbStick();
            record.dwVersion = 0x44520002;

            // RawDeserializeSharp still reads the bytes; IsValidRecordR2 is the step that rejects
            // the version.
            Assert.False(DeviceUtils.IsValidRecordR2(DeviceUtils.RawDeserializeSharp(DeviceRecords.Sharp(record))));
            Assert.Null(DeviceUtils.Deserialize(DeviceRecords.Native(record)));
            Assert.Null(DeviceUtils.DeserializeSharp(DeviceRecords.Sharp(record), ResourceLoader.Localization.ENG));
            // Truncated input gives null rather than an exception: 2000 bytes for the marshalled
            // layout, and 1347 for the Sharp layout.
            Assert.Null(DeviceUtils.Deserialize(DeviceRecords.Native(DeviceRecords.UsbStick()).Take(2000).ToArray()));
            Assert.Null(DeviceUtils.DeserializeSharp(DeviceRecords.Sharp(DeviceRecords.UsbStick()).Take(1347).ToArray(), ResourceLoader.Localization.ENG));
        }
    }
}
