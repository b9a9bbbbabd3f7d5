using Microsoft.Win32;
using ResourceClassLibrary;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;

namespace DBConverter
{
    /// <summary>
    /// Device group; values are stored as a byte in the record's bBus field.
    /// </summary>
    public enum DeviceBus
    {
        Group0_local = 0, // Группа корневых устройств, устройств на материнской плате и реально присутствующих устройств на локальной машине
        Group1_usb,       // Группа устройств USB
        Group2_pcmcia,    // Группа устройств, подключенных с помощью технологии PC-Card (PCMCIA)
        Group3_1394,      // Группа устройств, подключенных с помощью шины IEEE 1394
        Group4_SD,        // Группа устройств, подключенных с помощью технологии Secure Digital (SD)       
        Group5_Net,       // Группа сетевых ресурсов
        /// <summary>
        /// Undefined is not handled by the description builder and makes it throw.
        /// </summary>
        Undefined         // Undefined  
    };

    /// <summary>
    /// Class codes from different buses share one unsigned space; 1394 codes use high values unlike
    /// the small USB and PCMCIA numbers.
    /// </summary>
    public enum DeviceClass : uint
    {
        FirstDeviceClass = 0x000003E8,            // 1000
        USBAudio = 0x000003E9,                    // 1001     Audio 
        USBCommunications = 0x000003EA,           // 1002     Communications and CDC Control 
        USBHumanInterface = 0x000003EB,           // 1003     Human Interface Device 
        USBMonitor = 0x000003EC,                  // 1004     Monitor 
        USBPhysicalInterface = 0x000003ED,        // 1005     Physical Interface Device 
        /// <summary>
        /// USBImage and USBPower share one value, so converting that value to a name gives one of
        /// the two only.
        /// </summary>
        USBImage = 0x000003EE, USBPower = 0x000003EE, // 1006     Image(PTP/MTP) | Power 
        USBPrinter = 0x000003EF,                  // 1007     Printer 
        USBStorage = 0x000003F0,                  // 1008     Mass Storage 
        USBHUB = 0x000003F1,                      // 1009     Hub 
        USBCdcData = 0x000003F2,                  // 1010     CDC-Data 
        USBSmartCard = 0x000003F3,                // 1 0 1 1  Smart Card 
        USBContentSecurity = 0x000003F5,          // 1013     Content Security 
        USBVideo = 0x000003F6,                    // 1014     Video 
        USBDiagnosticDevice = 0x000004C4,         // 1 2 2 0   загрузочный код USB диагностики
        USBWirelessController = 0x000004C8,       // 1 2 2 4   Wireless Controller 
        USBApplicationSpecific = 0x000004E6,      // 1254     загрузочный код USB приложение
        USBVendorSpecific = 0x000004E7,           // 1255     Vendor Specific 
        USBBluetooth = 0x000004E8,                // 1256     Bluetooth 
        USBSmartphone = 0x000004E9,               // 1257     Smartphone 
        USBId = 0x000004EA,                       // 1258
        USBOther = 0x00000513,                    // 1299
        SerialPorts = 0x00000515,                 // 1301
        ParallelPorts = 0x00000516,               // 1302
        RemovableStorage = 0x00000517,            // 1303
        Optical = 0x00000518,                     // 1304
        LogicalDisks = 0x00000519,                 // 1305
        PhysicalDisks = 0x0000051A,                // 1306
        Processors = 0x0000051B,                   // 1307
        Memory = 0x0000051C,                       // 1308
        MotherBoard = 0x0000051D,                  // 1309
        NetworkAdapters = 0x0000051E,              // 1310
        IdentificationDevices = 0x0000051F,        // 1311
        VirtualDisks = 0x00000520,                 // 1312
        SCSIStorage = 0x00000521,                  // 1313
        PCMCIAMultiFunction = 0x00000578,          // 1400     MultiFunction card 
        PCMCIAMemory = 0x00000579,                 // 1401     Memory (SRAM or Flash) card 
        PCMCIASerialPort = 0x0000057A,             // 1402     Serial Port card 
        PCMCIAParallelPort = 0x0000057B,           // 1403     Parallel Port card 
        PCMCIAFixedDisk = 0x0000057C,              // 1404     Fixed disk card 
        PCMCIAVideoAdapter = 0x0000057D,           // 1405     Video Adapter card 
        PCMCIANetworkAdapter = 0x0000057E,         // 1406     Network Adapter (LAN) card 
        PCMCIAAIMS = 0x0000057F,                   // 1407     AIMS (Auto Incrementing Mass Storage) card 
        PCMCIASCSI = 0x00000580,                   // 1408     SCSI Bridge card 
        PCMCIASecurity = 0x00000581,               // 1409     Security card 
        PCMCIAVendorSpecific = 0x00000676,         // 1654     Vendor Specific 
        IEEE1394System = 0x010050F2,
        IEEE1394SBP2 = 0x0100609E,
        IEEE1394Multimedia = 0x0100A09D,
        IEEE1394Network = 0x0100005E,
        IEEE1394VendorSpecific = 0x02000000,
        IEEE1394Printer = 0x01000002,
        IEEE1394Image = 0x01000006,
        IEEE1394Storage = 0x01000000,
        IEEE1394Video = 0x0100A02D,
        SDRegular = 0x000005DC,                   // 1500
        SDVendorSpecific = 0x000006DB,            // 1755
        NetEthernet = 0x00000640,                 // 1600
        NetWiFi = 0x00000641,                     // 1601
        NetBT = 0x00000642,                       // 1602
        Net1394 = 0x00000643,                     // 1603
        NetIrDA = 0x00000644,                     // 1604
        /// <summary>
        /// LastDeviceClass is an end marker, not a real device class.
        /// </summary>
        LastDeviceClass = 0xFFFFFFFF,             // 0xFFFFFFFF
    };

    // Control flags for device control operations
    [Flags]
    public enum DeviceControlFlags : int
    {
        None = 0x00000000,            // Тип правила - не реализуется 
        CheckAndAlarm = 0x00000001,   // Тип правила - реализуется 
        LockStation = 0x00000002,     // Тип правила - правило MD
        Removable = 0x00000004,       // Тип правила - правило PD
        AttachDisabled = 0x00000008,  // Тип правила - правило CD
        ShadowCopy = 0x00000010,      // Тип правила - правило SC
        Default = 0x00000020     // Применяется правило по умолчанию - логаться как CheckAndAlarm     
    };

    // Security Descriptor
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct SECURITY_DESCRIPTOR_RELATIVE
    {
        [FieldOffset(0)] public byte Revision;
        [FieldOffset(1)] public byte Sbz1;
        [FieldOffset(2)] public UInt16 Control;
        [FieldOffset(4)] public UInt32 Owner;
        [FieldOffset(8)] public UInt32 Group;
        [FieldOffset(12)] public UInt32 Sacl;
        [FieldOffset(16)] public UInt32 Dacl;
    };

    [StructLayout(LayoutKind.Sequential)]
    public struct DEVICE_PHYSICAL_VALUE
    {
        public UInt32 Reserved0;
        public UInt32 Reserved1;
        public UInt32 Reserved2;
        public UInt32 Reserved3;
    };

    [Flags]
    public enum DeviceInheritanceFlags : int
    {
        None = 0x00000000, //Control and mandate are in their original values
        ControlInherited = 0x00000001, //Control is inherited from the original record
        MandatInherited = 0x00000002

    }

    [Flags]
    public enum DeviceMandatFlags : uint
    {
        MandatLevelSet = 0x00000001
    }


    [StructLayout(LayoutKind.Sequential)]
    public struct DEVICE_MANDAT_CONTROL
    {
        public uint dwControl;     // Mandatory level control
        public uint dwLevel;     // Mandatory level number
    };

    // DEVICE RECORD format
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DEVICE_RECORD_V2_LITE
    {
        public UInt32 dwLength;            // Length of record
        public UInt32 dwVersion;           // Version of record
        public UInt32 dwControlMask;       // Control mask
        public UInt32 dwDeviceFlags;       // Device modes mask
        public byte bType;                 // Type                  DeviceType
        public byte bBus;                  // Bus                   DeviceBus
        public UInt32 bDeviceClass;        // Class
        public UInt32 idVendor;            // Vendor Id
        public UInt32 idProduct;           // Product Id
        /// <summary>
        /// Each text field is a fixed block of 256 UTF-16 characters, 512 bytes, and is cut at the
        /// first null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sUniqueName;       // Unique device name
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sManufacturer;     // Manufacturer
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sDescription;      // Device description
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sSerialNumber;     // Serial number
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string sCustomDescription;// User description
        public byte bDeviceRemoved;    // Device removed flag
        public byte bDevicePresent;    // Device present flag
        public UInt16 iEnumerator;       // Enumerator
        public DEVICE_PHYSICAL_VALUE PhysicalValue;
        public byte fInheritance;
        public UInt32 dwDeviceControl;
        public DEVICE_MANDAT_CONTROL Mandat;
    };

    /// <summary>
    /// Pairs a record with the raw security descriptor bytes that follow it.
    /// </summary>
    public struct DEVICE_RECORD_V2_EX
    {
        public DEVICE_RECORD_V2_LITE Record;
        public byte[] SD;

    };

    /// <summary>
    /// Record kind; stored as a byte in bType and only DeviceRecord and ModelRecord produce a short
    /// summary.
    /// </summary>
    public enum DeviceType
    {
        GroupRecord = 0,  // Record corresponding to device group
        ClassRecord = 1,  // Record                     classes
        ModelRecord = 2,  // Record                     models
        DeviceRecord = 3,  // Record                     device
        Undefined = 4
    };
}
