/*
 * Carries four unsigned values as one unit, with a copy constructor behind Clone, equality over
 * all four fields and a hash that folds them in order.
 */
using System;

namespace DBConverter
{
    public class DevicePhysicalValue : ICloneable
    {
        public object Clone()
        {
            return new DevicePhysicalValue(this);
        }

        public uint Reserved0 { get; set; }
        public uint Reserved1 { get; set; }
        public uint Reserved2 { get; set; }
        public uint Reserved3 { get; set; }
        
        public DevicePhysicalValue()
        {
            
        }
        
        public DevicePhysicalValue(DevicePhysicalValue value)
        {
            // A null source leaves all four values at zero.
            if(value == null)
                return;
            Reserved0 = value.Reserved0;
            Reserved1 = value.Reserved1;
            Reserved2 = value.Reserved2;
            Reserved3 = value.Reserved3;
        }

        public override bool Equals(object value)
        {
            return EqualsExplicit(value as DevicePhysicalValue);
        }

        public bool EqualsExplicit(DevicePhysicalValue value)
        {
            if(value == null)
                return false;

            if(ReferenceEquals(this, value))
                return true;

            return Reserved0 == value.Reserved0 &&
                   Reserved1 == value.Reserved1 &&
                   Reserved2 == value.Reserved2 &&
                   Reserved3 == value.Reserved3;
        }

        public override int GetHashCode()
        {
            // Each step multiplies by 397 before XOR-ing in the next field, so field order
            // matters: Reserved0 = 1 with the rest 0 gives 1, then 397, 157609 and finally
            // 62570773.
            int hashCode = Reserved0.GetHashCode();
            hashCode = hashCode*397 ^ Reserved1.GetHashCode();
            hashCode = hashCode*397 ^ Reserved2.GetHashCode();
            hashCode = hashCode*397 ^ Reserved3.GetHashCode();
            return hashCode;
        }
    }
}
