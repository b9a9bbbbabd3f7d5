/*
 * Turns a device event's raw byte payload into localized multi-line text shown with the event
 * message, and is exposed to SQL Server as a CLR procedure. GetDescription picks by event ID
 * whether the bytes hold a device record or printing details. ProcessData decodes and renders
 * them, and FormatResultString frames the result with localized headers and the message indented.
 * Errors while decoding come back as text with a hex dump of the payload instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.Text.RegularExpressions;
using ResourceClassLibrary;
using DBConverter;

namespace ByteDataToDeviceInfoConverter
{
    public class CLRConverter
    {
        /// <summary>
        /// Event ID that selects the printing-details path in ProcessData and the document
        /// attribute header in FormatResultString.
        /// </summary>
        private const int PrintingStarted = 1036;

        /// <summary>
        /// A negative alignment left-aligns the first column: leftSize 12 gives "{0,-12}   {1}", so
        /// a 5-character key gets 7 pad spaces before the 3-space gap.
        /// </summary>
        public static string OutputTemplate(int leftSize)
        {
            return string.Format("{{0,{0}}}   {{1}}", -leftSize);
        }

        [SqlProcedure]
        public static string GetDescription(byte[] data, int eventID, string eventMessage, string localization = "en-US")
        {
            // No payload, or an ID in neither set, returns the message unchanged without loading
            // any resources.
            if (data == null || (!ContainsHwData(eventID) && !ContainsHwPrintingDetails(eventID)))
                return (eventMessage);

            var locale = ResourceLoader.GetLocale(localization);
            var description = ProcessData(data, locale, eventID);
            return FormatResultString(eventMessage, description, eventID, locale);
        }

        /// <summary>
        /// The two ID sets don't overlap, so exactly one branch runs for the IDs that
        /// GetDescription lets through.
        /// </summary>
        private static string ProcessData(byte[] data, ResourceLoader.Localization locale, int eventID)
        {
            string retVal = null;
            try
            {
                if (ContainsHwData(eventID))
                {
                    retVal = HwDetailInfoToStringSharp(data, locale);
                }

                if (ContainsHwPrintingDetails(eventID))
                {
                    retVal = HwPrintingDetailInfoToStringSharp(data, locale, eventID);
                }
            }
            catch (Exception ex)
            {
                // Any exception becomes its own text, a marker phrase and each payload byte as two
                // uppercase hex digits separated by spaces, e.g. {10, 255} gives "0A FF".
                retVal = ex.ToString() + "possible corrupted data " + string.Join(" ", data.Select(v => string.Format("{0:X2}", v)).ToArray());
            }

            return retVal;
        }


        private static string FormatResultString(string eventMessage, string description, int eventID, ResourceLoader.Localization locale)
        {
            // CRLF is tried first so a Windows line break splits once instead of leaving an empty
            // line between \r and \n.
            var messageLines = Regex.Split(eventMessage, "\r\n|\r|\n");
            var result = new StringBuilder();
            // The title strips the literal \tab markers, colons and spaces from the label, so a
            // multi-word label becomes one word.
            result.AppendLine(ResourceLoader.GetResource("CH_LogsDetailDeviceDescription", locale).Replace("\\tab", "").Replace(":", "").Replace(" ", ""));
            result.AppendLine("");

            foreach (var line in messageLines)
            {
                result.AppendLine("    " + line);
            }

            result.AppendLine("");

            // Only event 1036 gets the document attribute heading; 1285, though it takes the
            // printing-details path, falls to the device heading.
            switch (eventID)
            {
                case PrintingStarted:
                    result.AppendLine(ResourceLoader.GetResource("AS_MarkingDocumentAttributeHeader", locale).Replace("\\tab", ""));
                    break;
                default:
                    result.AppendLine(ResourceLoader.GetResource("CH_LogsDetailDevice", locale).Replace("\\tab", ""));
                    break;
            }

            result.AppendLine("");
            result.AppendLine(description);
            return result.ToString();
        }


        /// <summary>
        /// Inclusive ranges and single IDs of events whose payload is a serialized device record.
        /// </summary>
        private static bool ContainsHwData(int eventId)
        {
            return (eventId >= 1134 && eventId <= 1139)
                || (eventId >= 1260 && eventId <= 1267)
                || (eventId >= 1292 && eventId <= 1294)
                || eventId == 1274 || eventId == 1275 || eventId == 1388
                || eventId == 1389 || eventId == 1382;
        }

        private static bool ContainsHwPrintingDetails(int eventId)
        {
            return eventId == PrintingStarted || eventId == 1285;
        }

        /// <summary>
        /// Display name indented four spaces, a blank line, then six label-value rows indented
        /// eight; an empty vendor, serial or comment shows "-".
        /// </summary>
        private static string GetHwDetail(SnDevice device, ResourceLoader.Localization locale)
        {
            var result = new StringBuilder();
            result.AppendLine("    " + device.DisplayName);
            result.AppendLine("");

            var deviceDescription = new List<KeyValuePair<string, string>>();
            deviceDescription.Add(new KeyValuePair<string, string>(ResourceLoader.GetResource("CH_LogsDetailDeviceGroup", locale).Replace("\\tab", ""), device.Bus.GetText(locale)));
            deviceDescription.Add(new KeyValuePair<string, string>(ResourceLoader.GetResource("CH_LogsDetailDeviceClass", locale).Replace("\\tab", ""), device.Class.GetText(locale)));
            deviceDescription.Add(new KeyValuePair<string, string>(ResourceLoader.GetResource("CH_LogsDetailDeviceDescription", locale).Replace("\\tab", ""), device.Description));
            deviceDescription.Add(new KeyValuePair<string, string>(ResourceLoader.GetResource("CH_LogsDetailDeviceVendor", locale).Replace("\\tab", ""), !string.IsNullOrEmpty(device.Manufacturer) ? device.Manufacturer : "-"));
            deviceDescription.Add(new KeyValuePair<string, string>(ResourceLoader.GetResource("CH_LogsDetailDeviceSerial", locale).Replace("\\tab", ""), !string.IsNullOrEmpty(device.SerialNumber) ? device.SerialNumber : "-"));
            deviceDescription.Add(new KeyValuePair<string, string>(ResourceLoader.GetResource("CH_LogsDetailDeviceComment", locale).Replace("\\tab", ""), !string.IsNullOrEmpty(device.CustomDescription) ? device.CustomDescription : "-"));

            // Column width is the longest label's length, e.g. labels of 5 and 13 characters give
            // 13, so the values line up.
            int firstColumnWidth = deviceDescription.Select(v => v.Key.Length).Max();
            string outputTemplate = OutputTemplate(firstColumnWidth);

            deviceDescription.Select(v => string.Format(outputTemplate, v.Key, v.Value)).ToList().ForEach(v => result.AppendLine("        " + v));
            return result.ToString();
        }

        private static string HwDetailInfoToString(byte[] data, ResourceLoader.Localization locale)
        {
            var device = DeviceUtils.Deserialize(data);
            if (device != null)
                return GetHwDetail(device, locale);

            throw new NotSupportedException("null device");
        }

        private static string HwDetailInfoToStringSharp(byte[] data, ResourceLoader.Localization locale)
        {
            var device = DeviceUtils.DeserializeSharp(data, locale);
            if (device != null)
                return GetHwDetail(device, locale);

            // ProcessData catches this and returns the exception text with the hex dump.
            throw new ArgumentNullException();
        }

        private static string HwPrintingDetailInfoToStringSharp(byte[] rawData, ResourceLoader.Localization locale, int eventID)
        {
            return DBConverter.PrinterDevice.GetFormattedString(rawData, eventID);
        }
    }
}
