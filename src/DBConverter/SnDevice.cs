/*
 * Represents one device entry with its type, bus, class, identifiers, descriptive strings and
 * several nested settings objects. The nested objects are created lazily on first read of their
 * properties. The copy constructor and equality work on the backing fields directly, so a null
 * field and a default instance count as different. MarkAdd and MarkDelete share state so that
 * setting one clears the other. Clone gives a copy whose nested objects and SD array are new
 * instances while Parent still points to the same device.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace DBConverter
{
    [DebuggerDisplay("UniqueName = {UniqueName}")]
    public class SnDevice : ICloneable
    {
        /// <summary>
        /// These back MarkAdd and MarkDelete; because each setter clears the other field, at most
        /// one of them can be true through the setters.
        /// </summary>
        private bool _markAdd;
        private bool _markDelete;
        /// <summary>
        /// Nested settings start null and are created on first read of their property; copying and
        /// equality read these fields, not the properties.
        /// </summary>
        private DeviceModes _deviceModes;
        private DevicePhysicalValue _devicePhysicalValue;
        private DeviceInheritance _deviceInheritance;
        private DeviceControl _deviceControl;
        private DeviceMandat _deviceMandat;

        public object Clone()
        {
            return new SnDevice(this);
        }

        // DEVICE TABLE
        public DeviceType Type { get; set; } 
        public DeviceBus Bus { get; set; } 
        public DeviceClass Class { get; set; } 

        // Not understand, why is used. More likely dwDeviceFlags used + some append values
        public DeviceModes DeviceModes
        { 
            // Reading this property creates a default DeviceModes when none is set, so even a
            // read-only check turns _deviceModes from null into an instance.
            get {return _deviceModes ?? ( _deviceModes = new DeviceModes());}
            set {_deviceModes = value;}
        }

        /// <summary>
        /// Parent points to another device; copies share the same reference and equality compares
        /// it by reference.
        /// </summary>
        public SnDevice Parent {get;set;}
        public int ControlMask { get; set; }

        public bool IsContainer
        {
            get
            {
                return Type == DeviceType.ClassRecord ||
                       Type == DeviceType.GroupRecord;
            }
        }

        public bool IsNetworkInterface
        {
            get 
            { 
                // Reads through the lazy DeviceModes getter, so on a device that had none it
                // creates _deviceModes.
                return DeviceModes.IsCanNetworkMandatControl; 
            }
        }
       
        public bool IsDiskDevice
        {
            get
            {
                // True only for the listed bus and class pairs, so the class must fit the bus:
                // USBStorage on Group0_local, for example, gives false.
                switch(Bus)
                {
                    case DeviceBus.Group0_local:
                        switch(Class)
                        {
                            case DeviceClass.RemovableStorage : return true;
                            case DeviceClass.PhysicalDisks    : return true;
                            case DeviceClass.SCSIStorage      : return true;
                        }
                        break;

                    case DeviceBus.Group1_usb:
                        switch(Class)
                        {
                            case DeviceClass.USBStorage: return true;
                        }
                        break;

                    case DeviceBus.Group2_pcmcia:
                        switch(Class)
                        {
                            case DeviceClass.PCMCIAFixedDisk : return true;
                            case DeviceClass.PCMCIASCSI      : return true;
                        }
                        break;

                    case DeviceBus.Group3_1394:
                        switch(Class)
                        {
                            case DeviceClass.IEEE1394SBP2:
                                return true;
                        }
                        break;

                    case DeviceBus.Group4_SD:
                        switch(Class)
                        {
                            case DeviceClass.SDRegular: 
                                return true;
                        }
                        break;
                }
             // Any bus not listed, or a listed bus with another class, falls through to false.
             return false;
            }
        }

        public uint Vendor { get; set; }
        public uint Product { get; set; }

        public string UniqueName { get; set; }

        // WMI Storage Information
        public string Manufacturer { get; set; }
        public string Description { get; set; }

        public string SerialNumber { get; set; }
        public string CustomDescription { get; set; }
        public byte DeviceRemoved { get; set; }
        public byte DevicePresentCount { get; set; }

        public int Enumerator { get; set; }

        // Physical Location Information https://support.microsoft.com/en-us/kb/921191?wa=wsignin1.0 for Vista +
        // Model 
        public DevicePhysicalValue PhysicalValue
        { 
            // Like the other nested settings, created on first read; assigning null makes the next
            // read create a fresh default.
            get { return _devicePhysicalValue ?? (_devicePhysicalValue = new DevicePhysicalValue()); }
            set { _devicePhysicalValue = value; }
        }

        public DeviceInheritance Inheritance
        { 
            get { return _deviceInheritance ?? (_deviceInheritance = new DeviceInheritance()); }
            set { _deviceInheritance = value; }
        }

        public DeviceControl Control
        { 
            get { return _deviceControl ?? (_deviceControl = new DeviceControl()); }
            set { _deviceControl = value; }
        }

        public DeviceMandat Mandat
        { 
            get { return _deviceMandat ?? (_deviceMandat = new DeviceMandat()); }
            set { _deviceMandat = value; }
        }
       
        /// <summary>
        /// SD is not created lazily and may be null; the copy constructor and equality both allow
        /// for that.
        /// </summary>
        public byte[] SD { get; set; }
        
        public bool IsLocalPolicy { get; set; }

        public int PolicyDefined { get; set; }

        // in CurrentENV is set, 
        // for local pseret - same  with UniqueName
        // for policy pseret - same  with OriginalName
        public string DisplayName { get; set; } 

        // User for policy prasers only, temporary variable for holding source name
        // We will use it later for binding device to source name
        public string SourceName { get; set; }
        public string GroupSourceId { get; set; }
        public bool MarkDelete
        {
            get { return _markDelete;}
            set
            {
                // Any assignment, true or false, clears MarkAdd, so MarkAdd = true followed by
                // MarkDelete = false leaves both false.
                _markDelete = value;
                _markAdd = false;
            }

        }

        public bool MarkAdd
        {
            get { return _markAdd;}
            set
            {
                // Likewise any assignment here clears MarkDelete.
                _markAdd = value;
                _markDelete = false;
            }

        }

        public SnDevice()
        {
            // A new device starts with an empty GroupSourceId and every other reference property
            // null.
            GroupSourceId = string.Empty;
        }

        public SnDevice(SnDevice value)
        {
            // A null source gives a device with all defaults, except that GroupSourceId stays null
            // because the parameterless constructor is not run.
            if(value == null)
                return;

            Type = value.Type;
            Bus = value.Bus;
            Class = value.Class;
            
            // Nested objects are rebuilt only when the source has them, so a null field stays null
            // and the copy compares equal to its source.
            if(value._deviceModes != null)
                _deviceModes = new DeviceModes(value._deviceModes);
            
            Parent = value.Parent;
            ControlMask = value.ControlMask;
            
            Vendor = value.Vendor;
            Product = value.Product;
            UniqueName = value.UniqueName;
            Manufacturer = value.Manufacturer;
            Description = value.Description;
            SerialNumber = value.SerialNumber;
            CustomDescription = value.CustomDescription;
            
            DeviceRemoved = value.DeviceRemoved;
            DevicePresentCount = value.DevicePresentCount;
            
            Enumerator = value.Enumerator;

            IsLocalPolicy = value.IsLocalPolicy;
            PolicyDefined = value.PolicyDefined;
            DisplayName = value.DisplayName;
            SourceName = value.SourceName;
            GroupSourceId = value.GroupSourceId;

            // The backing fields are copied directly, bypassing the setters that would clear each
            // other.
            _markAdd = value._markAdd;
            _markDelete = value._markDelete;

            if(value._devicePhysicalValue != null)
                _devicePhysicalValue = new DevicePhysicalValue(value._devicePhysicalValue);
            
            if(value._deviceInheritance != null)
                _deviceInheritance = new DeviceInheritance(value._deviceInheritance);
            
            if(value._deviceControl != null)
                _deviceControl = new DeviceControl(value._deviceControl);
            
            if(value._deviceMandat != null)
                _deviceMandat = new DeviceMandat(value._deviceMandat);

            // The copy gets its own SD array, so changing bytes in it leaves the source untouched.
            if(value.SD != null)
            {
               SD = new byte[value.SD.Length];
               Buffer.BlockCopy(value.SD, 0, SD, 0, value.SD.Length);
            }
        }

        public override bool Equals(object value)
        {
            // Objects of other types become null through the as cast and compare unequal.
            return EqualsExplicit(value as SnDevice);
        }

        public bool EqualsExplicit(SnDevice value)
        {
            if(value == null)
                return false;

            if(ReferenceEquals(this, value))
                return true;

            // Compares every stored field; strings use ordinal ==, and nested objects go through
            // the SafeEquals helpers, which treat two nulls as equal and a null against an
            // instance as unequal.
            return  Type == value.Type &&
                    Bus == value.Bus &&
                    Class == value.Class &&
                    ReferenceEquals(Parent, value.Parent) &&
                    ControlMask == value.ControlMask &&
                    Vendor == value.Vendor &&
                    Product == value.Product &&
                    UniqueName == value.UniqueName &&
                    Manufacturer == value.Manufacturer &&
                    Description == value.Description &&
                    SerialNumber == value.SerialNumber &&
                    CustomDescription == value.CustomDescription &&
                    DeviceRemoved == value.DeviceRemoved &&
                    DevicePresentCount == value.DevicePresentCount &&
                    Enumerator == value.Enumerator &&
                    DisplayName == value.DisplayName &&
                    SourceName == value.SourceName &&
                    MarkAdd == value.MarkAdd &&
                    MarkDelete == value.MarkDelete &&
                    IsLocalPolicy == value.IsLocalPolicy &&
                    PolicyDefined == value.PolicyDefined &&
                    GroupSourceId == value.GroupSourceId &&
                    SafeEqualsDeviceModes(value._deviceModes) &&
                    SafeEqualsPhysicalValue(value._devicePhysicalValue) &&
                    SafeEqualsDeviceInheritance(value._deviceInheritance) &&
                    SafeEqualsDeviceControl(value._deviceControl) &&
                    SafeEqualsDeviceMandat(value._deviceMandat) &&
                    SafeEqualsSD(value.SD);
        }

        private bool SafeEqualsSD(byte[] sd)
        {
            // The same array or two nulls are equal, one null against an array is not, and
            // otherwise bytes are compared in order, so {1,2} differs from {2,1}.
            if(ReferenceEquals(SD, sd))
                return true;
            
            if(sd == null)
                return false;

            return SD != null && sd.SequenceEqual(SD);
        }

        private bool SafeEqualsDeviceModes(DeviceModes deviceModes)
        {
            // Uses the backing field, so a default DeviceModes created by a getter on one side
            // does not match a null field on the other, even though both read as all false.
            if(ReferenceEquals(_deviceModes, deviceModes))
                return true;
            
            return _deviceModes != null && _deviceModes.Equals(deviceModes);
        }

        private bool SafeEqualsDeviceMandat(DeviceMandat deviceMandat)
        {
            if(ReferenceEquals(_deviceMandat, deviceMandat))
                return true;
            
            return _deviceMandat != null && _deviceMandat.Equals(deviceMandat);
        }

        private bool SafeEqualsDeviceControl(DeviceControl deviceControl)
        {
            if(ReferenceEquals(_deviceControl, deviceControl))
                return true;
            
            return _deviceControl != null && _deviceControl.Equals(deviceControl);
        }

        private bool SafeEqualsDeviceInheritance(DeviceInheritance deviceInheritance)
        {
            if(ReferenceEquals(_deviceInheritance, deviceInheritance))
                return true;
            
            return _deviceInheritance != null && _deviceInheritance.Equals(deviceInheritance);
        }

        private bool SafeEqualsPhysicalValue(DevicePhysicalValue devicePhysicalValue)
        {
            if(ReferenceEquals(_devicePhysicalValue, devicePhysicalValue))
                return true;
            
            return _devicePhysicalValue != null && _devicePhysicalValue.Equals(devicePhysicalValue);
        }

        public override int GetHashCode()
        {
            // Hashes only Type, Bus, Class, Vendor, Product and UniqueName, all of which Equals
            // also compares, so equal devices always get equal hash codes; unchecked lets the
            // multiplications wrap, and changing any of these six fields changes the hash.
            unchecked
            {
                int hashCode = Type.GetHashCode();
                hashCode = hashCode*397 ^ Bus.GetHashCode();
                hashCode = hashCode*397 ^ Class.GetHashCode();
                hashCode = hashCode*397 ^ Vendor.GetHashCode();
                hashCode = hashCode*397 ^ Product.GetHashCode();
                hashCode = hashCode*397 ^ (UniqueName != null ? UniqueName.GetHashCode() : 0);
                return hashCode;
            }
        }

    }
}
