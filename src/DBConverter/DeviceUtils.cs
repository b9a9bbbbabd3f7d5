/*
 * Turns a stored binary device record into an SnDevice. Both entry points split the bytes into a
 * fixed-size record followed by trailing bytes kept in SD. They accept the result only when its
 * version field matches SN_DEVICE_RECORD_VERSION_V2, and then copy the fields into a new device
 * through RecordR2ToDevice. Deserialize maps the record with Marshal in one step and uses the
 * unique name as display name. DeserializeSharp reads each field with a BinaryReader and asks
 * SmartDeviceDescription for a localized display name.
 */
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DBConverter.Tools;
using ResourceClassLibrary;

namespace DBConverter
{
    public static class DeviceUtils
    {
        // As normal hash first step user can be, bytes to structure convert as is  
        private static DEVICE_RECORD_V2_EX RawDeserialize(byte[] rawData)
        {
            var result = new DEVICE_RECORD_V2_EX();

            // The size comes from the marshalling layout of DEVICE_RECORD_V2_LITE, so it follows
            // that type's field layout and packing rather than a fixed constant.
            var size = Marshal.SizeOf(typeof(DEVICE_RECORD_V2_LITE));

            // Input shorter than one record returns the result with neither Record nor SD filled
            // in.
            if(size > rawData.Length)
                return result;

            // The bytes are copied into unmanaged memory because PtrToStructure reads from a
            // pointer; the buffer is freed once the record object has been built.
            System.IntPtr buffer = Marshal.AllocHGlobal(size);
            Marshal.Copy(rawData, 0, buffer, size);
            var record = Marshal.PtrToStructure(buffer, typeof(DEVICE_RECORD_V2_LITE));
            Marshal.FreeHGlobal(buffer);

            // Bytes after the record, possibly none, become SD; Skip yields an empty array when
            // nothing remains.
            result.SD = rawData.Skip(size).ToArray();
            result.Record = (DEVICE_RECORD_V2_LITE)record;

            return result;
        }

        // S sharp deserializer for testing purposes only !!! SAFE but SLOW !!
        public static DEVICE_RECORD_V2_EX RawDeserializeSharp(byte[] rawData)
        {
            var result = new DEVICE_RECORD_V2_EX();

            // Eight 4-byte header fields, five 256-character strings read as one byte each by
            // BinaryReader's default UTF-8 for ASCII data, 16 bytes of physical values, then four
            // 4-byte fields: 32+1280+36 = 1348 bytes.
            const int recordSize = 4*8 + 256 * 5 + 4 + 16 + 4 + 4 + 4 + 4;

            if(recordSize > rawData.Length)
                return result;

            using(var memoryStream = new MemoryStream(rawData))
            {
                using(var reader = new BinaryReader(memoryStream))
                {
                    // Fields are read in record order from offset 0, but SD is taken from the
                    // fixed 1348-byte offset rather than from the reader's position, so the two
                    // agree only when every string character took one byte.
                    result.Record = RawDeserializeSharp(reader);
                    // Everything after the fixed record is the security descriptor.
                    result.SD = rawData.Skip(recordSize).ToArray();
                }
            }
            return result;
        }

        //DEVICE_RECORD_V2_LITE
        private static DEVICE_RECORD_V2_LITE RawDeserializeSharp(BinaryReader reader)
        {
            // Reads the fields in exact storage order; adding, removing or reordering any read
            // shifts every later field, so this must stay in step with the recordSize total.
            var record = new DEVICE_RECORD_V2_LITE
                        {
                            dwLength = reader.ReadUInt32(),
                            dwVersion = reader.ReadUInt32(),
                            dwControlMask = reader.ReadUInt32(),
                            dwDeviceFlags = reader.ReadUInt32(),
                            bType = reader.ReadByte(),
                            bBus = reader.ReadByte()
                        };
            reader.ReadBytes(2); // Resreved = 0, for alignment
            record.bDeviceClass = reader.ReadUInt32();
            record.idVendor = reader.ReadUInt32();
            record.idProduct = reader.ReadUInt32();
            // Each string is a fixed 256-character slot; Trim strips NUL padding and newlines from
            // both ends, so a slot holding ABC followed by 253 NULs yields ABC.
            record.sUniqueName = new string(reader.ReadChars(256)).Trim('\0','\n');
            record.sManufacturer = new string(reader.ReadChars(256)).Trim('\0','\n');
            record.sDescription = new string(reader.ReadChars(256)).Trim('\0','\n');
            record.sSerialNumber = new string(reader.ReadChars(256)).Trim('\0','\n');
            record.sCustomDescription = new string(reader.ReadChars(256)).Trim('\0','\n');
            record.bDeviceRemoved = reader.ReadByte();
            record.bDevicePresent = reader.ReadByte();
            record.iEnumerator = reader.ReadUInt16();
            record.PhysicalValue.Reserved0 = reader.ReadUInt32();
            record.PhysicalValue.Reserved1 = reader.ReadUInt32();
            record.PhysicalValue.Reserved2 = reader.ReadUInt32();
            record.PhysicalValue.Reserved3 = reader.ReadUInt32();
            record.fInheritance = reader.ReadByte();
            reader.ReadBytes(3); // Resreved = 0, for alignment    
            record.dwDeviceControl = reader.ReadUInt32();
            record.Mandat.dwControl = reader.ReadUInt32();
            record.Mandat.dwLevel = reader.ReadUInt32();
            return record;
        }
        
        public static bool IsValidRecordR2_LITE(DEVICE_RECORD_V2_LITE dev)
        {
            // A record is accepted only when its version field equals this exact value; any other
            // value, including 0, rejects it.
            return dev.dwVersion == SN_DEVICE_RECORD_VERSION_V2;
        }
        
        public static bool IsValidRecordR2(DEVICE_RECORD_V2_EX dev)
        {
            return  IsValidRecordR2_LITE(dev.Record);
        }

        public static readonly uint SN_DEVICE_RECORD_VERSION_V2 = 0x44520001;

        public static SnDevice Deserialize(byte[] data)
        {
            SnDevice device = null;
            // Null input, or a record failing the version check, yields null rather than an
            // exception.
            if(data != null)
            {
              DEVICE_RECORD_V2_EX record = RawDeserialize(data);
              if(IsValidRecordR2(record))
              {
                  device = new SnDevice();
                  RecordR2ToDevice(record, device);
              }
            }

            if(device != null)
            {
                // The display name here is just the unique name; DeserializeSharp builds a
                // localized one instead.
                device.DisplayName = device.UniqueName;
            }
             return device;
        }

        public static SnDevice DeserializeSharp(byte[] data, ResourceLoader.Localization locale)
        {
            SnDevice device = null;
            if(data != null)
            {
              DEVICE_RECORD_V2_EX record = RawDeserializeSharp(data);
              if(IsValidRecordR2(record))
              {
                  device = new SnDevice();
                  RecordR2ToDevice(record, device); 
              }
            }

            if(device != null)
            {
                // Any exception from the description lookup falls back to the unique name, so an
                // accepted record always produces a device with a display name set.
                try
                {
                    device.DisplayName = SmartDeviceDescription.GetSmartDeviceDescription(device, locale);
                }
                catch(System.Exception)
                {
                   device.DisplayName = device.UniqueName;
                }
            }

            return device;
        }

        public static void RecordR2ToDevice(DEVICE_RECORD_V2_EX devEx, SnDevice device)
        {
            // Numeric codes become enums by plain casts, so a code with no named enum member is
            // still stored, just without a name.
            DEVICE_RECORD_V2_LITE record = devEx.Record;
            device.Type            = (DeviceType)record.bType;
            device.Bus             = (DeviceBus)record.bBus;
            device.Class           = (DeviceClass)record.bDeviceClass;
            // The 32-bit flag word is unpacked into booleans, keeping only the eleven bits
            // DeviceModes maps.
            device.DeviceModes     = new DeviceModes(record.dwDeviceFlags);
            device.Vendor          = record.idVendor;
            device.Product         = record.idProduct;
            device.UniqueName      = record.sUniqueName;
            device.Manufacturer    = record.sManufacturer;
            device.Description     = record.sDescription;
            device.SerialNumber    = record.sSerialNumber;
            device.CustomDescription = record.sCustomDescription;
            device.DeviceRemoved   = record.bDeviceRemoved;
            device.DevicePresentCount = record.bDevicePresent;
            device.Enumerator      = record.iEnumerator;
            device.PhysicalValue   = new DevicePhysicalValue
            {
                Reserved0 = record.PhysicalValue.Reserved0, 
                Reserved1 = record.PhysicalValue.Reserved1, 
                Reserved2 = record.PhysicalValue.Reserved2, 
                Reserved3 = record.PhysicalValue.Reserved3
            };
            device.Inheritance     = new DeviceInheritance(record.fInheritance);
            // The unsigned control word is cast to int; in an unchecked context a value above
            // int.MaxValue becomes negative with the same bits.
            device.Control         = new DeviceControl((int)record.dwDeviceControl);
            device.Mandat          = new DeviceMandat
            {
                BinaryFlags        = record.Mandat.dwControl, 
                Level              = record.Mandat.dwLevel
            };

            // The device gets its own SD array, so later changes to the device do not touch the
            // record's bytes.
            device.SD              = new byte[devEx.SD.Length];
            devEx.SD.CopyTo(device.SD, 0);
            // SourceName is set to an empty string, not left null.
            device.SourceName = string.Empty;
        }
    }
}
