/*
 * Checks the localized names that the GetText extensions give to enum values, and the names
 * Extensions builds for numbered or lettered devices.
 */
using ResourceClassLibrary;
using Xunit;

namespace DBConverter.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void NamesGroupsRecordTypesAndClasses()
        {
            Assert.Equal("Local devices", DeviceBus.Group0_local.GetText(ResourceLoader.Localization.ENG));
            // The extra true argument switches to the group's longer name, "SATA/IDE devices"
            // instead of "Local devices".
            Assert.Equal("SATA/IDE devices", DeviceBus.Group0_local.GetText(ResourceLoader.Localization.ENG, true));
            Assert.Equal("Устройства USB", DeviceBus.Group1_usb.GetText(ResourceLoader.Localization.RUS, true));
            // Values outside the enum fall back to the "undefined" text of the chosen language
            // instead of throwing.
            Assert.Equal("No definido", ((DeviceBus)9).GetText(ResourceLoader.Localization.ESP));
            Assert.Equal("Modelo", DeviceType.ModelRecord.GetText(ResourceLoader.Localization.ESP));
            Assert.Equal("Undefined", ((DeviceType)9).GetText(ResourceLoader.Localization.ENG));
            Assert.Equal("Запоминающие устройства", DeviceClass.USBStorage.GetText(ResourceLoader.Localization.RUS));
            // The first and last class values read differently: the first gives "Unknown" and the
            // last gives an empty string.
            Assert.Equal("Unknown", DeviceClass.FirstDeviceClass.GetText(ResourceLoader.Localization.ENG));
            Assert.Equal("", DeviceClass.LastDeviceClass.GetText(ResourceLoader.Localization.ENG));
        }

        /// <summary>
        /// Ports and physical disks count from one (0 gives COM 1, 1 gives DISK 2). Logical and
        /// optical drives count letters from C (0 gives C, 2 gives E), and removable storage counts
        /// from A.
        /// </summary>
        [Theory]
        [InlineData(DeviceClass.SerialPorts, 0, "COM 1", "COM 1")]
        [InlineData(DeviceClass.ParallelPorts, 1, "LPT 2", "LPT 2")]
        [InlineData(DeviceClass.PhysicalDisks, 1, "DISK 2", "Диск 2")]
        [InlineData(DeviceClass.LogicalDisks, 0, "Partition C", "Раздел C")]
        [InlineData(DeviceClass.Optical, 2, "CD-ROM E", "Дисковод CD-ROM E")]
        [InlineData(DeviceClass.RemovableStorage, 0, "FLOPPY A", "Дисковод гибких дисков A")]
        [InlineData(DeviceClass.Memory, 0, "", "")]
        public void NamesNumberedAndLetteredDevices(DeviceClass deviceClass, int enumerator, string uniqueName, string description)
        {
            // The unique name is the same in every language and only the description is localized;
            // Memory gets an empty string for both.
            Assert.Equal(uniqueName, Extensions.GetDeviceUniqueName(deviceClass, enumerator));
            Assert.Equal(description, Extensions.GetDeviceDescription(deviceClass, ResourceLoader.Localization.RUS, enumerator));
        }
    }
}
