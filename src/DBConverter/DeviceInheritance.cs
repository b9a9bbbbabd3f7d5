/*
 * Holds two inheritance switches for a device, one for control rules and one for mandat settings.
 * Its packed-integer form has inverted bits: a set bit means the setting is not inherited. The int
 * constructor reads that packing back, while the copy constructor and Clone copy both properties
 * directly. Equality and hashing use both switches.
 */
using System;

namespace DBConverter
{
    /// <summary>The object access inheritance settings</summary>
    public class DeviceInheritance : ICloneable
    {
        /// <summary>Avoid shadow copy</summary>
        public object Clone()
        {
            return new DeviceInheritance(this);
        }

        public DeviceInheritanceFlags Flags
        {
            get
            {
                DeviceInheritanceFlags value = DeviceInheritanceFlags.None;
                if (IsControlInherited)
                    value |= DeviceInheritanceFlags.ControlInherited;
                if (IsMandatInherited)
                    value |= DeviceInheritanceFlags.MandatInherited;
                return value;
            }
        }
        public int BinaryFlags
        {
            get
            {
                int value = 0;
                // A cleared property sets its bit, so with both inherited the value is 0 and with
                // neither inherited it is 0x03.
                if (!IsControlInherited)
                    value |= 0x00000001;
                if (!IsMandatInherited)
                    value |= 0x00000002;
                return value;
            }
        }

        /// <summary>Наследование правил</summary>
        public bool IsControlInherited { get; set; }
        /// <summary>Наследование парамертов</summary>
        public bool IsMandatInherited { get; set; }
        public DeviceInheritance()
        {
        }
        public DeviceInheritance(int value)
        {
            // Mirrors BinaryFlags: a zero bit means inherited. So 0 makes both true, 0x01 leaves
            // only IsMandatInherited true, and bits above 0x02 are ignored.
            IsControlInherited = (value & 0x00000001) == 0;
            IsMandatInherited = (value & 0x00000002) == 0;
        }
        public DeviceInheritance(DeviceInheritance value)
        {
            // A null source leaves both switches false, which BinaryFlags then reports as 0x03.
            if (value == null)
                return;
            IsControlInherited = value.IsControlInherited;
            IsMandatInherited = value.IsMandatInherited;
        }


        public override bool Equals(object value)
        {
            return EqualsExplicit(value as DeviceInheritance);
        }

        public bool EqualsExplicit(DeviceInheritance value)
        {
            if (value == null)
                return false;
            if (this == value)
                return true;
            return (IsMandatInherited == value.IsMandatInherited) &&
                   (IsControlInherited == value.IsControlInherited);
        }

        public override int GetHashCode()
        {
            return (IsControlInherited.GetHashCode()*397) ^ (IsMandatInherited.GetHashCode());
        }
    }
}
