/*
 * Turns device enum values into display text and builds per-device names. The three GetText
 * overloads extend DeviceBus, DeviceType and DeviceClass and look each value up by a resource key
 * through ResourceLoader.GetResource for the caller's localization. The bus and record-kind
 * overloads always end in a lookup, while the class overload can return an empty string.
 * GetDeviceUniqueName and GetDeviceDescription turn a device class and a zero-based enumerator
 * into a port number or drive letter: the first uses fixed text, the second fills a template from
 * DeviceClassToDisplayNameTemplate. No method keeps state, so calls can come in any order.
 */
using System;
using ResourceClassLibrary;

namespace DBConverter
{
    public static class Extensions
    {
        /// <summary>
        /// Maps a bus value to its localized caption by resource key. Only Group0_local depends on
        /// isLinux; every other bus ignores the flag.
        /// </summary>
        public static string GetText(this DeviceBus bus, ResourceLoader.Localization localization, bool isLinux = false)
        {
            switch (bus)
            {
                // With isLinux true the local group uses a separate resource key, so the same bus
                // value can show different text depending on the flag.
                case DeviceBus.Group0_local:
                    return isLinux ? ResourceLoader.GetResource("CH_SNDACS_group0_sata", localization) : ResourceLoader.GetResource("SL_SNDACS_group0_local", localization);
                case DeviceBus.Group1_usb:
                    return ResourceLoader.GetResource("SL_SNDACS_group1_usb", localization);
                case DeviceBus.Group2_pcmcia:
                    return ResourceLoader.GetResource("SL_SNDACS_group2_pcmcia", localization);
                case DeviceBus.Group3_1394:
                    return ResourceLoader.GetResource("SL_SNDACS_group3_1394", localization);
                case DeviceBus.Group4_SD:
                    return ResourceLoader.GetResource("SL_SNDACS_group4_SD", localization);
                case DeviceBus.Group5_Net:
                    return ResourceLoader.GetResource("SL_SNDACS_group5_net", localization);
                // Undefined and any value not listed, including numbers cast to DeviceBus outside
                // its named members, share the same fallback key, so every input reaches a
                // resource lookup.
                case DeviceBus.Undefined:
                    return ResourceLoader.GetResource("SL_SNDACS_undefined", localization);
                default:
                    return ResourceLoader.GetResource("SL_SNDACS_undefined", localization);
            }
        }

        /// <summary>
        /// Maps a record kind to its localized caption. As in the bus overload, Undefined and
        /// unlisted values fall back to the shared undefined key.
        /// </summary>
        public static string GetText(this DeviceType t, ResourceLoader.Localization localization)
        {
            // Every branch returns, including default, so the result always comes from
            // ResourceLoader.GetResource.
            switch (t)
            {
                case DeviceType.GroupRecord:
                    return ResourceLoader.GetResource("SL_SNDACS_GroupRecord", localization);
                case DeviceType.ClassRecord:
                    return ResourceLoader.GetResource("SL_SNDACS_ClassRecord", localization);
                case DeviceType.ModelRecord:
                    return ResourceLoader.GetResource("SL_SNDACS_ModelRecord", localization);
                case DeviceType.DeviceRecord:
                    return ResourceLoader.GetResource("SL_SNDACS_DeviceRecord", localization);
                case DeviceType.Undefined:
                    return ResourceLoader.GetResource("SL_SNDACS_undefined", localization);
                default:
                    return ResourceLoader.GetResource("SL_SNDACS_undefined", localization);
            }
        }

        /// <summary>
        /// Maps a device class to its localized caption by resource key. Unlike the other two
        /// overloads it has no default branch, so a value not listed here skips the lookup and
        /// falls through to the empty string after the switch.
        /// </summary>
        public static string GetText(this DeviceClass c, ResourceLoader.Localization localization)
        {
            switch (c)
            {
                // FirstDeviceClass is given the generic unknown caption rather than a caption of
                // its own.
                case DeviceClass.FirstDeviceClass:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_unknown", localization);
                // Each case returns at once and none falls through, so reordering the cases does
                // not change any result.
                case DeviceClass.USBAudio:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBAudio", localization);
                case DeviceClass.USBCommunications:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBCommunications", localization);
                case DeviceClass.USBHumanInterface:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBHumanInterface", localization);
                case DeviceClass.USBMonitor:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBMonitor", localization);
                case DeviceClass.USBPhysicalInterface:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBPhysicalInterface", localization);
                case DeviceClass.USBImage:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBImage", localization);
                case DeviceClass.USBPrinter:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBPrinter", localization);
                case DeviceClass.USBStorage:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBStorage", localization);
                case DeviceClass.USBHUB:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBHUB", localization);
                case DeviceClass.USBCdcData:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBCdcData", localization);
                case DeviceClass.USBSmartCard:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBSmartCard", localization);
                case DeviceClass.USBContentSecurity:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBContentSecurity", localization);
                case DeviceClass.USBVideo:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBVideo", localization);
                case DeviceClass.USBDiagnosticDevice:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBDiagnosticDevice", localization);
                case DeviceClass.USBWirelessController:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBWirelessController", localization);
                case DeviceClass.USBApplicationSpecific:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBApplicationSpecific", localization);
                case DeviceClass.USBVendorSpecific:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBVendorSpecific", localization);
                case DeviceClass.USBBluetooth:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBBluetooth", localization);
                case DeviceClass.USBSmartphone:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBSmartphone", localization);
                case DeviceClass.USBId:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBId", localization);
                case DeviceClass.USBOther:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_USBOther", localization);
                case DeviceClass.SerialPorts:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_SerialPorts", localization);
                case DeviceClass.ParallelPorts:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_ParallelPorts", localization);
                case DeviceClass.RemovableStorage:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_RemovableStorage", localization);
                case DeviceClass.Optical:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_Optical", localization);
                case DeviceClass.LogicalDisks:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_LogicalDisks", localization);
                case DeviceClass.PhysicalDisks:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PhysicalDisks", localization);
                case DeviceClass.Processors:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_Processors", localization);
                case DeviceClass.Memory:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_Memory", localization);
                case DeviceClass.MotherBoard:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_MotherBoard", localization);
                case DeviceClass.NetworkAdapters:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_NetworkAdapters", localization);
                case DeviceClass.IdentificationDevices:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IdentificationDevices", localization);
                case DeviceClass.VirtualDisks:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_VirtualDisks", localization);
                case DeviceClass.PCMCIAMultiFunction:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIAMultiFunction", localization);
                case DeviceClass.PCMCIAMemory:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIAMemory", localization);
                case DeviceClass.PCMCIASerialPort:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIASerialPort", localization);
                case DeviceClass.PCMCIAParallelPort:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIAParallelPort", localization);
                case DeviceClass.PCMCIAFixedDisk:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIAFixedDisk", localization);
                case DeviceClass.PCMCIAVideoAdapter:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIAVideoAdapter", localization);
                case DeviceClass.PCMCIANetworkAdapter:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIANetworkAdapter", localization);
                case DeviceClass.PCMCIAAIMS:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIAAIMS", localization);
                case DeviceClass.PCMCIASCSI:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIASCSI", localization);
                case DeviceClass.PCMCIASecurity:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIASecurity", localization);
                case DeviceClass.PCMCIAVendorSpecific:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_PCMCIAVendorSpecific", localization);
                case DeviceClass.IEEE1394System:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IEEE1394System", localization);
                case DeviceClass.IEEE1394SBP2:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IEEE1394SBP2", localization);
                case DeviceClass.IEEE1394Network:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IEEE1394Network", localization);
                case DeviceClass.IEEE1394Printer:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IEEE1394Printer", localization);
                case DeviceClass.IEEE1394Image:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IEEE1394Image", localization);
                case DeviceClass.IEEE1394Storage:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IEEE1394Storage", localization);
                case DeviceClass.IEEE1394Video:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IEEE1394Video", localization);
                case DeviceClass.IEEE1394Multimedia:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IEEE1394Multimedia", localization);
                case DeviceClass.IEEE1394VendorSpecific:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_IEEE1394VendorSpecific", localization);
                case DeviceClass.SDRegular:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_SDRegular", localization);
                case DeviceClass.SDVendorSpecific:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_SDVendorSpecific", localization);
                case DeviceClass.NetEthernet:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_NetEthernet", localization);
                case DeviceClass.NetWiFi:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_NetWiFi", localization);
                case DeviceClass.NetBT:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_NetBT", localization);
                case DeviceClass.Net1394:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_Net1394", localization);
                case DeviceClass.NetIrDA:
                    return ResourceLoader.GetResource("SL_SNDACS_TXT_NetIrDa", localization);
            }
            // Reached only for classes without a case above. Callers get an empty string rather
            // than resource text and must handle that.
            return "";
        }


        /// <summary>
        /// Builds a fixed, non-localized name from a device class and a zero-based enumerator. Only
        /// six classes are handled.
        /// </summary>
        public static string GetDeviceUniqueName(DeviceClass cl, int devEnumerator)
        {
            // Starts empty, so any class without a case returns an empty string rather than null.
            string res = "";
            switch (cl)
            {
                case DeviceClass.ParallelPorts:
                    // Ports and physical disks count from 1, so enumerator 0 gives LPT 1 and
                    // enumerator 2 gives LPT 3.
                    res = string.Format("LPT {0}", (devEnumerator + 1));
                    break;
                case DeviceClass.SerialPorts:
                    res = string.Format("COM {0}", (devEnumerator + 1));
                    break;
                case DeviceClass.PhysicalDisks:
                    res = string.Format("DISK {0}", (devEnumerator + 1));
                    break;
                case DeviceClass.LogicalDisks:
                    // Logical disks take a letter counted from C by adding the enumerator to the
                    // character code: 0 gives C and 2 gives E. The result stays within A to Z only
                    // for enumerators 0 to 23.
                    res = string.Format("Partition {0}", (char)('C' + devEnumerator));
                    break;
                case DeviceClass.Optical:
                    // Optical drives use the same letter scheme as logical disks, so enumerator 1
                    // gives CD-ROM D.
                    res = string.Format("CD-ROM {0}", (char)('C' + devEnumerator));
                    break;
                case DeviceClass.RemovableStorage:
                    // Removable storage counts from A instead: 0 gives FLOPPY A and 1 gives FLOPPY
                    // B.
                    res = string.Format("FLOPPY {0}", (char)('A' + devEnumerator));
                    break;
            }
            return res;
        }

        /// <summary>
        /// Produces the localized counterpart of GetDeviceUniqueName: it picks a template for the
        /// class and fills its placeholder with the same number or letter. For serial and parallel
        /// ports the templates are fixed text, so the result matches GetDeviceUniqueName exactly.
        /// </summary>
        public static string GetDeviceDescription(DeviceClass cl, ResourceLoader.Localization localization, int devEnumerator)
        {
            // Starts empty and is returned unchanged for any class other than the six below; the
            // template method is not called for those.
            string retval = "";
            switch (cl)
            {
                case DeviceClass.SerialPorts:
                case DeviceClass.ParallelPorts:
                case DeviceClass.PhysicalDisks:
                    // Numbers count from 1, as in GetDeviceUniqueName, so serial enumerator 0
                    // gives COM 1.
                    retval = string.Format(DeviceClassToDisplayNameTemplate(cl, localization), (devEnumerator + 1));
                    break;
                case DeviceClass.Optical:
                case DeviceClass.LogicalDisks:
                    // Letters count from C, so a logical disk with enumerator 3 passes F to its
                    // template.
                    retval = string.Format(DeviceClassToDisplayNameTemplate(cl, localization), (char)('C' + devEnumerator));
                    break;
                case DeviceClass.RemovableStorage:
                    // Letters count from A, so enumerator 0 passes A to the removable template.
                    retval = string.Format(DeviceClassToDisplayNameTemplate(cl, localization), (char)('A' + devEnumerator));
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Returns a format string for string.Format. The COM and LPT templates are literal strings
        /// with a {0} placeholder and ignore the localization. The disk, optical and removable
        /// templates come from resources.
        /// </summary>
        private static string DeviceClassToDisplayNameTemplate(DeviceClass c, ResourceLoader.Localization localization)
        {
            switch (c)
            {
                case DeviceClass.SerialPorts:
                    return "COM {0}";
                case DeviceClass.ParallelPorts:
                    return "LPT {0}";
                case DeviceClass.PhysicalDisks:
                    return ResourceLoader.GetResource("SL_DACS_DeviceClass_PhysicalDisk", localization);
                case DeviceClass.LogicalDisks:
                    return ResourceLoader.GetResource("SL_DACS_DeviceClass_LogicalDisk", localization);
                case DeviceClass.Optical:
                    return ResourceLoader.GetResource("SL_DACS_DeviceClass_Optical", localization);
                case DeviceClass.RemovableStorage:
                    return ResourceLoader.GetResource("SL_DACS_DeviceClass_Removable", localization);
                // Classes without a template of their own get the unknown-class resource.
                default:
                    return ResourceLoader.GetResource("SL_DACS_DeviceClass_Unknown", localization);
            }
        }
    }
}
