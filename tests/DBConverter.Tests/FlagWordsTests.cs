/*
 * Checks the flag wrappers a device record carries. Each one takes a raw word, keeps only its
 * known bits in BinaryFlags, exposes them as bools or a flags enum, and compares and clones by
 * value.
 */
using Xunit;

namespace DBConverter.Tests
{
    public class FlagWordsTests
    {
        [Fact]
        public void DeviceModesKeepsTheElevenPackedFlags()
        {
            // Every high bit is set, yet BinaryFlags comes back as 0x601, so bits outside the
            // known set are dropped on construction.
            var modes = new DeviceModes(0xFFFFF601);

            // The three kept bits, 0x001, 0x200 and 0x400, show up as these three properties;
            // IsCanBePluggable's bit is not among them.
            Assert.True(modes.IsCanBeFixed && modes.IsSystemDisk && modes.IsInheritanceNotAllowed);
            Assert.False(modes.IsCanBePluggable);
            Assert.Equal(0x601u, modes.BinaryFlags);
            Assert.Equal(modes, modes.Clone());
            Assert.NotEqual(modes, new DeviceModes(0x201));

            // Clone carries over flags set through properties after construction, not only the
            // word given to the constructor.
            modes.IsConfigurationControl = modes.IsAccessControlOnOff = true;
            var copy = (DeviceModes)modes.Clone();
            Assert.True(copy.IsConfigurationControl && copy.IsAccessControlOnOff);
        }

        [Fact]
        public void DeviceControlStoresFiveSettings()
        {
            // 0x35 keeps 0x15: the three bits it shares with the five settings become these three
            // flags, and 0x20 is dropped.
            var control = new DeviceControl(0x35);

            Assert.True(control.CheckAndAlarm && control.Removable && control.ShadowCopy);
            Assert.False(control.LockStation || control.AttachDisabled);
            Assert.Equal(0x15, control.BinaryFlags);
            Assert.Equal(DeviceControlFlags.CheckAndAlarm | DeviceControlFlags.Removable | DeviceControlFlags.ShadowCopy, control.Flags);
            Assert.Equal(control, control.Clone());
            // 0x05 differs from 0x15 only in bit 0x10, and the two compare unequal, so Equals
            // compares the flags.
            Assert.NotEqual(control, new DeviceControl(0x05));
        }

        [Fact]
        public void DeviceInheritanceStoresInvertedBits()
        {
            // A set bit means not inherited, with bit 0x1 for control and 0x2 for mandat. Raw 0x2
            // reads as control inherited only, raw 0 as both inherited, and the default
            // constructor stores 0x3, meaning neither.
            var inheritance = new DeviceInheritance(0x2);

            Assert.True(inheritance.IsControlInherited);
            Assert.False(inheritance.IsMandatInherited);
            Assert.Equal(DeviceInheritanceFlags.ControlInherited, inheritance.Flags);
            Assert.Equal(0x2, inheritance.BinaryFlags);
            Assert.Equal(0x3, new DeviceInheritance().BinaryFlags);
            Assert.Equal(DeviceInheritanceFlags.ControlInherited | DeviceInheritanceFlags.MandatInherited, new DeviceInheritance(0).Flags);
            Assert.Equal(inheritance, inheritance.Clone());
        }

        [Fact]
        public void DeviceMandatStoresOnlyTheLevelSetBit()
        {
            // Assigning 0x3 keeps only bit 0x1, the level-set bit; Level is held apart from the
            // flags.
            var mandat = new DeviceMandat { BinaryFlags = 0x3, Level = 2 };

            Assert.True(mandat.MandatLevelSet);
            Assert.Equal(0x1u, mandat.BinaryFlags);
            Assert.Equal(mandat, mandat.Clone());
            // Equality also compares Level, not only the flags.
            Assert.NotEqual(new DeviceMandat(false, 1), new DeviceMandat(false, 2));
        }

        [Fact]
        public void DevicePhysicalValueComparesAllFourValues()
        {
            var value = new DevicePhysicalValue { Reserved0 = 1, Reserved1 = 2, Reserved2 = 3, Reserved3 = 4 };

            Assert.Equal(value, value.Clone());
            // Leaving Reserved3 at its default makes the values unequal, so all four slots are
            // compared.
            Assert.NotEqual(value, new DevicePhysicalValue { Reserved0 = 1, Reserved1 = 2, Reserved2 = 3 });
        }
    }
}
