/*
 * Checks SmartDeviceDescription.GetSmartDeviceDescription, which builds a short display name for a
 * device from its bus, class, present count, system-disk flag and the size held in PhysicalValue.
 * Only device records and non-permanent model records get a name; other record types get an empty
 * string. An undefined bus throws, and DeserializeSharp then gives the raw unique name as
 * DisplayName.
 */
using System;
using DBConverter.Tools;
using ResourceClassLibrary;
using Xunit;

namespace DBConverter.Tests
{
    public class SmartDeviceDescriptionTests
    {
        private static SnDevice Device(DeviceType type, DeviceBus bus, DeviceClass deviceClass, string manufacturer, string description, string serial)
        {
            // Vendor 2385 and Product 5734 are 0x0951 and 0x1666, which appear in decimal in the
            // USB and model names.
            return new SnDevice
            {
                Type = type, Bus = bus, Class = deviceClass, Vendor = 2385, Product = 5734, Enumerator = 1,
                Manufacturer = manufacturer, Description = description, SerialNumber = serial
            };
        }

        /// <summary>
        /// A present count above 1 adds a prefix such as "2x ", and a system disk adds ", System".
        /// Underscores become single spaces ("ATA_WDC__WD10" becomes "ATA WDC WD10"). The
        /// manufacturer is written only when the description does not already start with it.
        /// </summary>
        [Theory]
        [InlineData(DeviceBus.Group0_local, DeviceClass.PhysicalDisks, "Seagate", "ST1000DM010", "Z9A1", 1, true, 21474836480UL, "Seagate ST1000DM010 Z9A1 , System 20 GB")]
        [InlineData(DeviceBus.Group0_local, DeviceClass.PhysicalDisks, "ATA", "ATA_WDC__WD10", "", 2, false, 0UL, "2x ATA WDC WD10")]
        [InlineData(DeviceBus.Group0_local, DeviceClass.SerialPorts, "(Standard port types)", "Communications Port", "", 1, false, 0UL, "Communications Port COM port 1")]
        [InlineData(DeviceBus.Group0_local, DeviceClass.Optical, "HL-DT-ST", "HL-DT-ST DVDRAM", "", 3, false, 0UL, "3x HL-DT-ST DVDRAM")]
        [InlineData(DeviceBus.Group0_local, DeviceClass.Memory, "", "DDR4", "", 1, false, 8589934592UL, "DDR4 8192 MB")]
        [InlineData(DeviceBus.Group1_usb, DeviceClass.USBStorage, "Kingston", "Kingston DataTraveler", "60A44C", 2, false, 0UL, "2x Kingston DataTraveler 60A44C")]
        [InlineData(DeviceBus.Group1_usb, DeviceClass.USBStorage, "Kingston", "DataTraveler_3.0", "", 1, true, 0UL, "Kingston DataTraveler 3.0 , System Vendor ID 2385 Product ID 5734")]
        [InlineData(DeviceBus.Group5_Net, DeviceClass.NetEthernet, "Intel", "Intel Ethernet", "00:1B:21", 1, false, 0UL, "Intel Ethernet 00:1B:21")]
        public void NamesADeviceRecordByItsBusAndClass(DeviceBus bus, DeviceClass deviceClass, string manufacturer, string description, string serial, byte present, bool system, ulong size, string expected)
        {
            var device = Device(DeviceType.DeviceRecord, bus, deviceClass, manufacturer, description, serial);
            device.DevicePresentCount = present;
            device.DeviceModes.IsSystemDisk = system;
            // The 64-bit size is split into a high half in Reserved0 and a low half in Reserved1.
            // 21474836480 gives high 5 and low 0 and prints as "20 GB"; 8589934592 is 8 GB, which
            // is not past 16, so it prints as 8192 MB.
            device.PhysicalValue.Reserved0 = (uint)(size >> 32);
            device.PhysicalValue.Reserved1 = (uint)size;

            Assert.Equal(expected, SmartDeviceDescription.GetSmartDeviceDescription(device, ResourceLoader.Localization.ENG));
        }

        [Fact]
        public void NamesModelRecordsAndNoOtherRecordType()
        {
            var model = Device(DeviceType.ModelRecord, DeviceBus.Group1_usb, DeviceClass.USBStorage, "Kingston", "DataTraveler", "");
            var group = Device(DeviceType.GroupRecord, DeviceBus.Group1_usb, DeviceClass.USBStorage, "Kingston", "DataTraveler", "");

            // A model record gets its description and IDs with Russian labels, but no
            // manufacturer.
            Assert.Equal("DataTraveler Код производителя 2385 Код продукта 5734", SmartDeviceDescription.GetSmartDeviceDescription(model, ResourceLoader.Localization.RUS));
            // Marking the model as permanent leaves it with no name.
            model.DeviceModes.IsPermanentModel = true;
            Assert.Equal("", SmartDeviceDescription.GetSmartDeviceDescription(model, ResourceLoader.Localization.RUS));
            Assert.Equal("", SmartDeviceDescription.GetSmartDeviceDescription(group, ResourceLoader.Localization.RUS));
        }

        [Fact]
        public void AnUndefinedBusThrowsAndDeserializeSharpFallsBackToTheUniqueName()
        {
            var device = Device(DeviceType.DeviceRecord, DeviceBus.Undefined, DeviceClass.USBStorage, "Kingston", "DataTraveler", "");
            var record = DeviceRecords.UsbStick();
            record.bBus = (byte)DeviceBus.Undefined;

            // The undefined bus throws here, yet DeserializeSharp still returns a device, with the
            // raw unique name as its DisplayName.
            Assert.Throws<ArgumentOutOfRangeException>(() => SmartDeviceDescription.GetSmartDeviceDescription(device, ResourceLoader.Localization.ENG));
            Assert.Equal(record.sUniqueName, DeviceUtils.DeserializeSharp(DeviceRecords.Sharp(record), ResourceLoader.Localization.ENG).DisplayName);
        }
    }
}
