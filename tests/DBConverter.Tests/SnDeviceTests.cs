/*
 * Checks SnDevice's copying, equality and derived properties. Clone and the copy constructor
 * deep-copy every flag object and the SD array but share Parent, and Equals compares their
 * contents. IsDiskDevice, IsContainer, IsNetworkInterface and the MarkAdd/MarkDelete pair follow
 * from the type, bus, class and mode flags.
 */
using Xunit;

namespace DBConverter.Tests
{
    public class SnDeviceTests
    {
        private static SnDevice Stick()
        {
            // Every sub-object gets a value other than its default, so a copy or comparison that
            // skips any of them fails the test.
            var device = new SnDevice { Type = DeviceType.DeviceRecord, Bus = DeviceBus.Group1_usb, Class = DeviceClass.USBStorage, UniqueName = "USBSTOR", SD = new byte[] { 1, 2 }, Parent = new SnDevice() };
            device.DeviceModes.IsCanBeFixed = true;
            device.PhysicalValue.Reserved0 = 1;
            device.Inheritance.IsControlInherited = true;
            device.Control.ShadowCopy = true;
            device.Mandat.Level = 3;
            return device;
        }

        [Fact]
        public void ACopyEqualsItsSourceAndSharesNoSubObject()
        {
            var device = Stick();
            var copy = (SnDevice)device.Clone();

            Assert.Equal(device, copy);
            Assert.Equal(device.GetHashCode(), copy.GetHashCode());
            // Parent is copied as a reference, so the copy points at the source's own parent.
            Assert.Same(device.Parent, copy.Parent);
            Assert.Equal(device.DeviceModes, copy.DeviceModes);
            Assert.NotSame(device.DeviceModes, copy.DeviceModes);
            Assert.NotSame(device.PhysicalValue, copy.PhysicalValue);
            Assert.NotSame(device.Inheritance, copy.Inheritance);
            Assert.NotSame(device.Control, copy.Control);
            Assert.NotSame(device.Mandat, copy.Mandat);
            Assert.NotSame(device.SD, copy.SD);

            // Changing one SD byte in the copy breaks equality, so Equals compares the array's
            // contents and the two arrays are separate.
            copy.SD[0] = 9;
            Assert.NotEqual(device, copy);
            // The copy constructor plus an initializer changes one field; the serial number and
            // the Mandat level are each part of equality.
            copy = new SnDevice(device) { SerialNumber = "1" };
            Assert.NotEqual(device, copy);
            copy = new SnDevice(device);
            copy.Mandat.Level = 4;
            Assert.NotEqual(device, copy);
        }

        /// <summary>
        /// Only physical or SCSI disks on the local bus and storage devices on USB count as disks;
        /// PhysicalDisks on USB does not.
        /// </summary>
        [Theory]
        [InlineData(DeviceBus.Group0_local, DeviceClass.PhysicalDisks, true)]
        [InlineData(DeviceBus.Group0_local, DeviceClass.SCSIStorage, true)]
        [InlineData(DeviceBus.Group1_usb, DeviceClass.USBStorage, true)]
        [InlineData(DeviceBus.Group1_usb, DeviceClass.PhysicalDisks, false)]
        [InlineData(DeviceBus.Group5_Net, DeviceClass.NetEthernet, false)]
        public void IsADiskOnlyForTheListedBusAndClassPairs(DeviceBus bus, DeviceClass deviceClass, bool isDisk)
        {
            Assert.Equal(isDisk, new SnDevice { Bus = bus, Class = deviceClass }.IsDiskDevice);
        }

        [Fact]
        public void GroupsClassesAndNetworkInterfacesAreKnownByTypeAndMode()
        {
            var device = Stick();
            Assert.False(device.IsContainer);
            Assert.False(device.IsNetworkInterface);

            // IsNetworkInterface follows the IsCanNetworkMandatControl mode. Group and class
            // records are containers, and device records are not.
            device.DeviceModes.IsCanNetworkMandatControl = true;
            Assert.True(device.IsNetworkInterface);
            Assert.True(new SnDevice { Type = DeviceType.GroupRecord }.IsContainer);
            Assert.True(new SnDevice { Type = DeviceType.ClassRecord }.IsContainer);
        }

        [Fact]
        public void MarkAddAndMarkDeleteClearEachOther()
        {
            // Setting MarkDelete true clears MarkAdd, and assigning MarkAdd false also clears
            // MarkDelete, so at most one mark is ever set.
            var device = new SnDevice { MarkAdd = true };
            device.MarkDelete = true;
            Assert.False(device.MarkAdd);

            device.MarkAdd = false;
            Assert.False(device.MarkDelete);
        }
    }
}
