/*
 * Exercises CLRConverter.GetDescription, which turns an event's binary data, event ID, message and
 * optional culture name into a localized multi-line report. For event 1134 the data is read as a
 * serialized device record, and for 1036 and 1285 as a NUL-separated UTF-16 list of items. Any
 * other ID returns the message unchanged. Data that cannot be read is reported as a hex dump
 * inside the text instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using ByteDataToDeviceInfoConverter;
using Xunit;

namespace DBConverter.Tests
{
    public class CLRConverterTests
    {
        private static byte[] Items(params string[] items)
        {
            // Items are joined by NUL and closed by a double NUL, then encoded as UTF-16
            // little-endian, which is the layout the printer events read.
            return Encoding.Unicode.GetBytes(string.Join("\0", items) + "\0\0");
        }

        private static string Lines(params string[] lines)
        {
            // Every expected line ends with Environment.NewLine, so the comparison holds on any
            // platform.
            return string.Concat(lines.Select(line => line + Environment.NewLine));
        }

        [Fact]
        public void DescribesADeviceEvent()
        {
            // The CRLF in the message splits it into two indented lines. "ru-RU" selects Russian
            // headers and the Russian names for the USB group and storage class, and the empty
            // custom description prints as "-".
            var text = CLRConverter.GetDescription(DeviceRecords.Sharp(DeviceRecords.UsbStick()), 1134, "Device connected\r\nby user", "ru-RU");

            Assert.Equal(Lines(
                "Описание", "",
                "    Device connected",
                "    by user", "",
                "Устройство:", "",
                "    Kingston DataTraveler 3.0 60A44C413A8FE", "",
                "        Группа:           Устройства USB",
                "        Класс:            Запоминающие устройства",
                "        Описание:         DataTraveler 3.0",
                "        Производитель:    Kingston",
                "        Серийный номер:   60A44C413A8FE",
                "        Комментарий:      -", ""), text);
        }

        [Fact]
        public void DescribesPrinterEvents()
        {
            // A payload that starts with the marker item is read as triples of number, value and
            // label, printed as "label value" under the marking-attributes header in English,
            // because no culture is given.
            var started = CLRConverter.GetDescription(Items("$SN74$", "1", "report.docx", "Document", "2", "HP LaserJet", "Printer"), 1036, "Printing started");
            // Event 1285 reads plain label/value pairs and prints them under the device header,
            // here in Spanish because of "es-ES".
            var denied = CLRConverter.GetDescription(Items("Printer", "HP LaserJet", "User name", "j.smith"), 1285, "Access denied", "es-ES");

            // Values line up three spaces past the longest label: "Document" (8 characters) gets
            // three spaces and "Printer" (7) gets four. In the second report "User name" (9) sets
            // the column at 12.
            Assert.Equal(Lines("Description", "", "    Printing started", "", "Document marking attributes:", "",
                               "    Document   report.docx", "    Printer    HP LaserJet", ""), started);
            Assert.Equal(Lines("Descripción", "", "    Access denied", "", "Dispositivo:", "",
                               "    Printer     HP LaserJet", "    User name   j.smith", ""), denied);
        }

        [Fact]
        public void PassesOtherEventsThrough()
        {
            // For an event ID that has no reader, the data is ignored and the message comes back
            // as given.
            Assert.Equal("Logon", CLRConverter.GetDescription(DeviceRecords.Sharp(DeviceRecords.UsbStick()), 100, "Logon"));
            // Null data for a device event also returns only the message.
            Assert.Equal("Device connected", CLRConverter.GetDescription(null, 1134, "Device connected"));
        }

        [Theory]
        [InlineData(1134, "wrong version")]
        [InlineData(1134, "too short")]
        [InlineData(1036, "no double NUL")]
        [InlineData(1285, "odd item count")]
        public void ReportsUnreadableDataAsText(int eventID, string fault)
        {
            var record = DeviceRecords.UsbStick();
            // Only the "wrong version" case uses this altered record; the other cases build their
            // data afresh.
            record.dwVersion = 0x44520002;
            // Each case breaks one rule: the version word, the full record length (cut to 1000
            // bytes), the closing double NUL, or the even number of label/value items.
            var data = fault == "wrong version" ? DeviceRecords.Sharp(record)
                     : fault == "too short" ? DeviceRecords.Sharp(DeviceRecords.UsbStick()).Take(1000).ToArray()
                     : fault == "no double NUL" ? Encoding.Unicode.GetBytes("$SN74$\0" + "1\0a.txt\0Document")
                     : Items("Printer", "HP LaserJet", "User name");

            var text = CLRConverter.GetDescription(data, eventID, "Event");

            // The dump holds the whole input as uppercase hex bytes separated by spaces, which is
            // BitConverter.ToString's output with the dashes replaced.
            Assert.Contains("possible corrupted data " + BitConverter.ToString(data).Replace('-', ' '), text);
            // The header and message still come first, so bad data is added to the report rather
            // than replacing it.
            Assert.StartsWith(Lines("Description", "", "    Event"), text);
        }
    }
}
