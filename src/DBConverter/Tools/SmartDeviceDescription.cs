/*
 * Builds a one-line display text for a device or model record from its description, manufacturer,
 * serial number, count and size, choosing the fields by record type, then bus, then class. Pieces
 * are joined with trailing spaces. Most cases pass the text through FilterString, which turns
 * underscores into spaces and collapses runs of spaces, and one trailing space is trimmed at the
 * end. Records of any other type yield an empty string, and a device record on a bus outside the
 * switch throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ResourceClassLibrary;
using System.Runtime.InteropServices;
using DBConverter;

namespace DBConverter.Tools
{
    public static class SmartDeviceDescription
    {
        public static string GetSmartDeviceDescription(SnDevice device, ResourceLoader.Localization locale)
        {
            string result = String.Empty;
            if (device.Type == DeviceType.DeviceRecord)
            {
                bool missingSerial = false;
                // Device records branch on bus first; only the local bus looks at the device
                // class.
                switch (device.Bus)
                {
                    case DeviceBus.Group0_local:
                        switch (device.Class)
                        {
                            case DeviceClass.SerialPorts:
                                // Serial and parallel ports append the localized port label and
                                // the enumerator number, with no filtering and no count prefix.
                                result = device.Description + " " + ResourceLoader.GetResource("IDS_COM", locale, ResourceLoader.ResourceType.Native) + " " + device.Enumerator;
                                break;
                            case DeviceClass.ParallelPorts:
                                result = device.Description + " " + ResourceLoader.GetResource("IDS_LPT", locale, ResourceLoader.ResourceType.Native) + " " + device.Enumerator;
                                break;
                            case DeviceClass.Optical:
                                result = "";
                                // The manufacturer is prepended only when the description doesn't
                                // already contain it (case-sensitive), so manufacturer "Vendor"
                                // and description "Vendor DVD" give "Vendor DVD", not "Vendor
                                // Vendor DVD".
                                if (device.Manufacturer.Length > 0)
                                {
                                    if (!device.Description.Contains(device.Manufacturer))
                                    {
                                        result = result + device.Manufacturer + " ";
                                    }
                                }
                                if (device.Description.Length > 0) result += device.Description;
                                // A count above one becomes a prefix, e.g. two drives give "2x
                                // ..."; here it is added before filtering.
                                if (device.DevicePresentCount > 1) result = device.DevicePresentCount.ToString() + "x " + result;
                                result = FilterString(result);
                                break;
                            case DeviceClass.PhysicalDisks:
                                result = "";

                                if( device.Manufacturer.Length > 0)
                                {
                                    if (!device.Description.Contains(device.Manufacturer))
                                    {
                                        result = result + device.Manufacturer + " ";
                                    }
                                }
                                if (device.Description.Length > 0) result = result + device.Description + " ";
                                if (device.SerialNumber.Length > 0) result = result + device.SerialNumber + " ";
                                // The system-disk marker comes after the trailing space and ends
                                // with one, so the text reads "... serial , System 20 GB".
                                if (device.DeviceModes.IsSystemDisk) result = result + ", " + ResourceLoader.GetResource("IDS_SYSTEM", locale, ResourceLoader.ResourceType.Native) + " ";
                                result = FilterString(result);
                                // The size is a 64-bit byte count with Reserved0 as the high half
                                // and Reserved1 as the low half. Against 0 the difference is the
                                // size itself: Reserved0 5 with Reserved1 0 is 21474836480 bytes
                                // and prints "20 GB". Reserved1 0x80000000 alone is 2 GB, not
                                // above 16 GB, so it prints "2048 MB". The size is appended after
                                // filtering.
                                if (device.PhysicalValue.Reserved0 > 0 || device.PhysicalValue.Reserved1 != 0)
                                {
                                    result += new BytesConverter(((ulong)device.PhysicalValue.Reserved0 << 32) | device.PhysicalValue.Reserved1, 0).PrintValue(true);
                                }
                                // The count prefix goes on after the size, so it lands in front of
                                // the whole text.
                                if (device.DevicePresentCount > 1) result = device.DevicePresentCount.ToString() + "x " + result;


                                break;
                            case DeviceClass.Memory:
                                result = "";

                                // Memory shows only the description and size; it is neither
                                // filtered nor prefixed with a count.
                                if (device.Description.Length > 0) result = result + device.Description + " ";
                                if (device.PhysicalValue.Reserved0 > 0 || device.PhysicalValue.Reserved1 != 0)
                                {
                                    result += new BytesConverter(((ulong)device.PhysicalValue.Reserved0 << 32) | device.PhysicalValue.Reserved1, 0).PrintValue(true);
                                }
                                break;
                            case DeviceClass.NetworkAdapters:
                                result = "";

                                // Network adapters add the serial number but skip filtering, so
                                // underscores and double spaces stay.
                                if (device.Description.Length > 0) result = result + device.Description + " ";
                                if (device.SerialNumber.Length > 0) result = result + device.SerialNumber + " ";
                                if (device.DevicePresentCount > 1) result = device.DevicePresentCount.ToString() + "x " + result;
                                break;
                            case DeviceClass.IdentificationDevices:
                                result = "";

                                if (device.Manufacturer.Length > 0)
                                {
                                    if (!device.Description.Contains(device.Manufacturer))
                                    {
                                        result = result + device.Manufacturer + " ";
                                    }
                                }
                                if (device.Description.Length > 0) result = result + device.Description + " ";
                                if (device.DevicePresentCount > 1) result = device.DevicePresentCount.ToString() + "x " + result;
                                result = FilterString(result);
                                break;
                            default:
                                // Any other local class shows just the description and count,
                                // filtered.
                                result = "";

                                if (device.Description.Length > 0) result = result + device.Description + " ";
                                if (device.DevicePresentCount > 1) result = device.DevicePresentCount.ToString() + "x " + result;
                                result = FilterString(result);

                                break;
                        }
                        break;
                    case DeviceBus.Group1_usb:
                    case DeviceBus.Group2_pcmcia:
                    case DeviceBus.Group3_1394:
                    case DeviceBus.Group4_SD:
                        result = "";

                        missingSerial = false;
                        if (device.Manufacturer.Length > 0)
                        {
                            if (!device.Description.Contains(device.Manufacturer))
                            {
                                result = result + device.Manufacturer + " ";
                            }
                        }
                        if (device.Description.Length > 0) result = result + device.Description + " ";
                        // A missing serial number is replaced by vendor and product ids below.
                        if (device.SerialNumber.Length > 0) result = result + device.SerialNumber + " "; else missingSerial = true;
                        // On these buses the count prefix comes before the system-disk marker, so
                        // the marker follows the prefixed text.
                        if (device.DevicePresentCount > 1) result = device.DevicePresentCount.ToString() + "x " + result;
                        if (device.DeviceModes.IsSystemDisk) result = result + ", " + ResourceLoader.GetResource("IDS_SYSTEM", locale, ResourceLoader.ResourceType.Native) + " ";
                        result = FilterString(result);
                        // The description is already in the text above, so only the vendor and
                        // product ids follow it here.
                        if (missingSerial) result = result + ResourceLoader.GetResource("IDS_VID", locale, ResourceLoader.ResourceType.Native) + " " + device.Vendor.ToString() + " " + ResourceLoader.GetResource("IDS_PID", locale, ResourceLoader.ResourceType.Native) + " " + device.Product.ToString();
                        break;
                    case DeviceBus.Group5_Net:
                        result = "";

                        if (device.Description.Length > 0) result = result + device.Description + " ";
                        if (device.SerialNumber.Length > 0) result = result + device.SerialNumber + " ";
                        if (device.DevicePresentCount > 1) result = device.DevicePresentCount.ToString() + "x " + result;
                        break;
                    default:
                        // The network bus is handled above, so Undefined or any out-of-range bus
                        // value ends here.
                        throw new ArgumentOutOfRangeException();
                }
                // Removes one trailing space left by the last joined piece, e.g. "Disk 123 "
                // becomes "Disk 123"; only one is removed, and an empty result is left as is.
                if (result.Length > 0 && result.LastIndexOf(' ') == result.Length - 1) result = result.Remove(result.Length - 1);
            }

            else if (device.Type == DeviceType.ModelRecord)
            {
                // Model records get description, vendor id and product id unless flagged
                // permanent; a permanent model yields an empty string.
                if (!device.DeviceModes.IsPermanentModel) result = result + device.Description + " " + ResourceLoader.GetResource("IDS_VID", locale, ResourceLoader.ResourceType.Native) + " " + device.Vendor.ToString() + " " + ResourceLoader.GetResource("IDS_PID", locale, ResourceLoader.ResourceType.Native) + " " + device.Product.ToString();
            }
            return result;
        }
        private static string FilterString(string text)
        {
            // Underscores become spaces before collapsing, so "USB__Disk" turns into "USB  Disk"
            // and then "USB Disk"; only the space character is collapsed, not tabs.
            Regex regex = new Regex("[ ]{2,}");
            return regex.Replace(text.Replace('_', ' '), " ");
        }
    }
}
