/*
 * Holds five on/off access-control settings for a device and converts them to and from a packed
 * integer. BinaryFlags is the one encoding point: the int constructor uses its setter and the copy
 * constructor uses both its getter and setter. Clone goes through the copy constructor, and
 * EqualsExplicit compares packed values, so all five settings take part in copying and equality.
 * Flags gives the same settings as a DeviceControlFlags value.
 */
using System;

namespace DBConverter
{
    /// <summary>Класс параметров доступа<br/>(The object access control settings)</summary>
    public class DeviceControl : ICloneable
    {
        /// <summary>Avoid shadow copy</summary>
        public object Clone()
        {
            // Returns a new object with the same five settings, so later changes to the clone do
            // not reach this one.
            return new DeviceControl(this);
        }
        public DeviceControlFlags Flags
        {
            get
            {
                DeviceControlFlags value = DeviceControlFlags.None;
                if (CheckAndAlarm)
                    value |= DeviceControlFlags.CheckAndAlarm;
                if (LockStation)
                    value |= DeviceControlFlags.LockStation;
                if (Removable)
                    value |= DeviceControlFlags.Removable;
                if (AttachDisabled)
                    value |= DeviceControlFlags.AttachDisabled;
                if (ShadowCopy)
                    value |= DeviceControlFlags.ShadowCopy;
                return value;
            }
        }

        public int BinaryFlags
        {
            get
            {
                // Bit layout: 0x01 CheckAndAlarm, 0x02 LockStation, 0x04 Removable, 0x08
                // AttachDisabled, 0x10 ShadowCopy. For example, LockStation plus ShadowCopy gives
                // 0x12, which is 18.
                int value = 0;
                if (CheckAndAlarm)
                    value |= 0x00000001;
                if (LockStation)
                    value |= 0x00000002;
                if (Removable)
                    value |= 0x00000004;
                if (AttachDisabled)
                    value |= 0x00000008;
                if (ShadowCopy)
                    value |= 0x00000010;
                return value;
            }
            set
            {
                // Every property is assigned from its own bit, so all five are overwritten. Bits
                // above 0x10 are ignored: 0x23 sets CheckAndAlarm and LockStation and drops 0x20.
                CheckAndAlarm = (value & 0x00000001) != 0;
                LockStation = (value & 0x00000002) != 0;
                Removable = (value & 0x00000004) != 0;
                AttachDisabled = (value & 0x00000008) != 0;
                ShadowCopy = (value & 0x00000010) != 0;
            }
        }

        /// <summary>Разрешить проверку и вывод тревожного сообщения</summary>
        public bool CheckAndAlarm { get; set; }
        /// <summary>Блокировать доступ к станции</summary>
        public bool LockStation { get; set; }
        /// <summary>Удаляемое устройство</summary>
        public bool Removable { get; set; }
        /// <summary>Запретить запуск приложений</summary>
        public bool AttachDisabled { get; set; }

        public bool ShadowCopy { get; set; }

        public DeviceControl()
        {
        }

        public DeviceControl(int value)
        {
            BinaryFlags = value;
        }

        public DeviceControl(DeviceControl value)
        {
            // A null source leaves every setting false, as after the parameterless constructor.
            if (value == null)
                return;
            BinaryFlags = value.BinaryFlags;
        }



        public override bool Equals(object value)
        {
            return EqualsExplicit(value as DeviceControl);
        }

        public bool EqualsExplicit(DeviceControl value)
        {
            if (value == null)
                return false;
            // Reference check first; otherwise objects are equal when their packed values match,
            // which covers all five settings.
            if (this == value)
                return true;
            return BinaryFlags == value.BinaryFlags;
        }

        public override int GetHashCode()
        {
            // Built from the same five properties that Equals compares, so equal objects get equal
            // hash codes.
            int result = CheckAndAlarm.GetHashCode();
            result = (result*397) ^ LockStation.GetHashCode();
            result = (result*397) ^ Removable.GetHashCode();
            result = (result*397) ^ AttachDisabled.GetHashCode();
            result = (result*397) ^ ShadowCopy.GetHashCode();
            return result;
        }
    }
}
