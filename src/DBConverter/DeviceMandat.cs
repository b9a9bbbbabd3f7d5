/*
 * Holds a mandat access requirement: whether a level is required, and the level itself. Only the
 * requirement switch goes into BinaryFlags, as bit 0x01, while Level is kept apart. Copying,
 * equality and hashing still use both values.
 */
using System;

namespace DBConverter
{
    /// <summary>The object access mandat settings</summary>
    public class DeviceMandat : ICloneable
    {
        public object Clone()
        {
            return new DeviceMandat(this);
        }
        public uint BinaryFlags
        {
            get
            {
                // Level never enters this value, and setting BinaryFlags changes only
                // MandatLevelSet, leaving Level as it was.
                uint value = 0;
                if (MandatLevelSet)
                    value |= 0x00000001;
                return value;
            }
            set
            {
                MandatLevelSet = (value & 0x00000001) != 0;
            }
        }

        /// <summary>Требуется уровень мандатного доступа</summary>
        public bool MandatLevelSet { get; set; }
        /// <summary>Мандатный уровень</summary>
        public uint Level { get; set; }

        public DeviceMandat()
        {
        }
        public DeviceMandat(bool mandatLevelSet, uint level)
        {
            MandatLevelSet = mandatLevelSet;
            Level = level;
        }
        public DeviceMandat(DeviceMandat value)
        {
            // A null source gives no requirement and level 0.
            if (value == null)
                return;
            MandatLevelSet = value.MandatLevelSet;
            Level = value.Level;
        }

        public override bool Equals(object value)
        {
            return EqualsExplicit(value as DeviceMandat);
        }

        public bool EqualsExplicit(DeviceMandat value)
        {
            if (value == null)
                return false;
            if (this == value)
                return true;
            // Two objects with the same switch but different levels are not equal, even though
            // their BinaryFlags match.
            return value.MandatLevelSet == MandatLevelSet && value.Level == Level;
        }

        public override int GetHashCode()
        {
            return (MandatLevelSet.GetHashCode() * 397) ^ (Level.GetHashCode());
        }
    }
}
