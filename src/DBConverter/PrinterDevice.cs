/*
 * Formats the raw data of two printer event IDs into indented key-value lines. GetFormattedString
 * decodes the bytes as UTF-16 text, splits it on NUL characters and drops everything from the
 * first pair of empty items onward. It then hands the list to the formatter for the event ID,
 * which pairs items into keys and values for BuildResultString. Malformed input and unknown event
 * IDs throw NotSupportedException, and empty content gives null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ByteDataToDeviceInfoConverter;

namespace DBConverter
{
    public static class PrinterDevice
    {
        private const int PrintingStarted = 1036;
        private const int AccessToPrinterDenied = 1285;
        public static string GetFormattedString(byte[] rawData, int eventID)
        {
            // The last four bytes must all be zero, that is two UTF-16 NUL characters, which later
            // split into the empty items the truncation loop looks for.
            if(rawData.Length < 4 || rawData.Skip(rawData.Length - 4).Any(v => v != 0))
            {
                    throw new System.NotSupportedException("raw data does not end double \\0");
            }

            var items = Encoding.Unicode.GetString(rawData).Split(new[]{"\0"}, System.StringSplitOptions.None).ToList();
           
            if(items.Count <= 2)
                return null;

            // Cuts the list at the first two adjacent empty items: text k NUL v NUL NUL splits
            // into [k, v, "", ""], and at i = 3 both neighbours are empty, so removal from index 2
            // leaves [k, v].
            for(int i = 1; i < items.Count; ++i)
            {
                if(string.IsNullOrEmpty(items[i-1]) && string.IsNullOrEmpty(items[i]))
                {
                    items.RemoveRange(i-1, items.Count - (i-1));
                    break;
                }
            }

            switch(eventID)
            {
                case PrintingStarted      : return FormatterPrintingStarted(items); 
                case AccessToPrinterDenied: return FormatterAccessToPrinterDenied(items);
                default: throw new System.NotSupportedException(string.Format("invalid eventID : {0}", eventID));
            }
        }

        private static string FormatterPrintingStarted(List<string> listValues)
        {
            // The prefix is checked only when items remain; an empty list passes through and
            // returns null below.
            if(listValues.Count > 0)
            {
                if(listValues.First() == "$SN74$")
                {
                    listValues.RemoveRange(0, 1);
                }
                else
                {
                    throw new System.NotSupportedException("string does not begin with \"$SN74$\\0\" characters");
                }
            }

            if(listValues.Count % 3 != 0)
                throw new System.NotSupportedException("list.Count div 3 != 0");

            if(listValues.Count == 0)
                return null;

            var stringList = new List<KeyValuePair<string, string>>();
            // After the prefix, items come in triples and only the second and third are used: [p,
            // q, r] becomes key r with value q, and p is skipped.
            for(int i = 2; i < listValues.Count; i+=3)
            {
                stringList.Add(new KeyValuePair<string, string>(listValues[i], listValues[i-1]));
            }
            return BuildResultString(stringList);
        }

        private static string FormatterAccessToPrinterDenied(List<string> listValues)
        {
            if(listValues.Count % 2 != 0)
                throw new System.NotSupportedException("list.Count div 2 != 0");

            if(listValues.Count == 0)
                return null;

            var stringList = new List<KeyValuePair<string, string>>();
            // Items pair up in order with the first of each pair as key: [a, b, c, d] gives a with
            // b and c with d.
            for(int i = 1; i < listValues.Count; i+=2)
            {
                stringList.Add(new KeyValuePair<string, string>(listValues[i-1], listValues[i]));
            }
            return BuildResultString(stringList);
        }

        private static string BuildResultString(List<KeyValuePair<string, string>> stringList)
        {
            var sb = new StringBuilder();
            // Both callers return null on an empty list first, so Max never sees an empty
            // sequence, which would throw; the longest key sets the width given to OutputTemplate.
            int maxLength = stringList.Select(v => v.Key.Length).Max();
            var outputTemplate = CLRConverter.OutputTemplate(maxLength);
            // Each formatted line is indented by four spaces and ends with a newline.
            stringList.Select(v => string.Format(outputTemplate, v.Key, v.Value))
                      .ToList()
                      .ForEach(v => sb.AppendLine("    " + v));
            return sb.ToString();
        }
    }
}
