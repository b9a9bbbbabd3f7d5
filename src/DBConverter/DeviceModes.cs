/*
 * Holds a device's mode flags as booleans and converts them to and from a packed unsigned integer
 * in which each of eleven flags owns one bit, from 0x01 up to 0x400. The uint constructor unpacks
 * a stored value and BinaryFlags packs the current state back, so a value survives the round trip
 * only in those eleven bits. Clone and the copy constructor copy every property, while equality
 * and hashing look only at the eleven bit-backed flags.
 */
using System;
using System.Collections.Specialized;

namespace DBConverter
{
    public class DeviceModes : ICloneable
    {
        /// <summary>
        /// Returns a separate instance built by the copy constructor, so changing the clone's flags
        /// leaves this object unchanged.
        /// </summary>
        public object  Clone()
        {
            return new DeviceModes(this);
        }

        // false      |            true
        //============+============================== 
        //    0       |    IsCanBeFixed   
        //    0       |    IsCanBePluggable    
        //    0       |   IsAccessControlUse   
        //    0       |    IsAccessControlExt   
        //    0       |     IsCanBeShadowed   
        //    0       |     IsCanMandatControl    
        //    0       |  IsCanNetworkMandatControl 
        //    0       |     IsCanProduceModel 
        //    0       |      IsPermanentModel 
        //    0       |        IsSystemDisk   
        //    0       | IsInheritanceNotAllowed
        public uint BinaryFlags
        {
            // Builds the value in a fresh BitVector32, where each indexer argument is a mask
            // rather than a bit number; for example IsCanBeFixed and IsSystemDisk true with the
            // rest false gives 0x001 | 0x200 = 0x201 (513).
            get{
              BitVector32 deviceModes = new BitVector32(0);     
              deviceModes[0x01] = IsCanBeFixed;
              deviceModes[0x02] = IsCanBePluggable;
              deviceModes[0x04] = IsAccessControlUse;
              deviceModes[0x08] = IsAccessControlExt;
              deviceModes[0x10] = IsCanBeShadowed;
              deviceModes[0x20] = IsCanMandatControl;
              deviceModes[0x40] = IsCanNetworkMandatControl;
              deviceModes[0x80] = IsCanProduceModel;
              deviceModes[0x100] = IsPermanentModel;
              deviceModes[0x200] = IsSystemDisk;
              deviceModes[0x400] = IsInheritanceNotAllowed;
              // Data is a signed int, but only the low eleven bits can be set here, so the
              // unchecked cast never changes the value.
              return unchecked((uint)deviceModes.Data);
            }
        }
        
        /// <summary>
        /// IsConfigurationControl and IsAccessControlOnOff have no bit in BinaryFlags, so they are
        /// dropped when the flags pass through the packed form and are ignored by equality and
        /// hashing.
        /// </summary>
        public bool IsConfigurationControl { get; set; }  
        public bool IsCanBeFixed { get; set; }
        public bool IsAccessControlOnOff { get; set; }
        public bool IsCanBePluggable { get; set; }
        public bool IsAccessControlUse { get; set; }
        public bool IsAccessControlExt { get; set; }
        public bool IsCanBeShadowed { get; set; }
        public bool IsCanMandatControl { get; set; }
        public bool IsCanNetworkMandatControl { get; set; }
        public bool IsCanProduceModel { get; set; }
        public bool IsPermanentModel { get; set; }
        public bool IsSystemDisk { get; set; }
        public bool IsInheritanceNotAllowed { get; set; }

        public DeviceModes ()
        {
            
        }

        public DeviceModes(uint data)
        {
            // The unchecked cast keeps the bit pattern of values above int.MaxValue, and bits
            // above 0x400 are never read, so 0x80000401 sets only IsCanBeFixed and
            // IsInheritanceNotAllowed.
            var deviceModes = new BitVector32(unchecked ((int)data)); 
            IsCanBeFixed = deviceModes[0x01];
            IsCanBePluggable = deviceModes[0x02];
            IsAccessControlUse = deviceModes[0x04];
            IsAccessControlExt = deviceModes[0x08];
            IsCanBeShadowed = deviceModes[0x10];
            IsCanMandatControl = deviceModes[0x20];
            IsCanNetworkMandatControl = deviceModes[0x40];
            IsCanProduceModel = deviceModes[0x80];
            IsPermanentModel = deviceModes[0x100];
            IsSystemDisk = deviceModes[0x200];
            IsInheritanceNotAllowed = deviceModes[0x400];
        }
        
        public DeviceModes(DeviceModes value)
        {
            // A null source leaves every flag false instead of throwing.
            if(value == null)
                return;

            IsConfigurationControl = value.IsConfigurationControl;
            IsCanBeFixed = value.IsCanBeFixed;
            IsAccessControlOnOff = value.IsAccessControlOnOff;
            IsCanBePluggable = value.IsCanBePluggable;
            IsAccessControlUse = value.IsAccessControlUse;
            IsAccessControlExt = value.IsAccessControlExt;
            IsCanBeShadowed = value.IsCanBeShadowed;
            IsCanMandatControl = value.IsCanMandatControl;
            IsCanNetworkMandatControl = value.IsCanNetworkMandatControl;
            IsCanProduceModel = value.IsCanProduceModel;
            IsPermanentModel = value.IsPermanentModel;
            IsSystemDisk = value.IsSystemDisk;
            IsInheritanceNotAllowed = value.IsInheritanceNotAllowed;
        }

        public override bool Equals(object value)
        {
            // Any object that is not a DeviceModes becomes null through the as cast and so
            // compares unequal.
            return EqualsExplicit(value as DeviceModes);
        }

        public bool EqualsExplicit(DeviceModes value)
        {
            if(value == null)
                return false;

            if(ReferenceEquals(this, value))
                return true;
  
            // The two flags without a bit are not compared, so objects that differ only in those
            // are equal.
            return IsCanBeFixed == value.IsCanBeFixed &&
                   IsCanBePluggable == value.IsCanBePluggable &&
                   IsAccessControlUse == value.IsAccessControlUse &&
                   IsAccessControlExt == value.IsAccessControlExt &&
                   IsCanBeShadowed == value.IsCanBeShadowed &&
                   IsCanMandatControl == value.IsCanMandatControl &&
                   IsCanNetworkMandatControl == value.IsCanNetworkMandatControl &&
                   IsCanProduceModel == value.IsCanProduceModel &&
                   IsPermanentModel == value.IsPermanentModel &&
                   IsSystemDisk == value.IsSystemDisk &&
                   IsInheritanceNotAllowed == value.IsInheritanceNotAllowed;
        }

        public override int GetHashCode()
        {
            // Boolean hashes are 1 for true and 0 for false, so XOR-ing them yields 1 when an odd
            // number of the eleven flags are set and 0 otherwise; IsCanBeFixed and IsSystemDisk
            // both true give 1 ^ 1 = 0.
            int hashCode = IsCanBeFixed.GetHashCode();
            hashCode ^= IsCanBePluggable.GetHashCode();
            hashCode ^= IsAccessControlUse.GetHashCode();
            hashCode ^= IsAccessControlExt.GetHashCode();
            hashCode ^= IsCanBeShadowed.GetHashCode();
            hashCode ^= IsCanMandatControl.GetHashCode();
            hashCode ^= IsCanNetworkMandatControl.GetHashCode();
            hashCode ^= IsCanProduceModel.GetHashCode();
            hashCode ^= IsPermanentModel.GetHashCode();
            hashCode ^= IsSystemDisk.GetHashCode();
            hashCode ^= IsInheritanceNotAllowed.GetHashCode();
            return hashCode;
        }

    }
}
