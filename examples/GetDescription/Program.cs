using System;
using System.IO;
using System.Text;
using ByteDataToDeviceInfoConverter;

namespace GetDescription
{
    /// <summary>
    /// Does SQL Server's part: reads an event's stored data from a file, calls
    /// CLRConverter.GetDescription with it as the server would and prints what it returns.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: GetDescription <data file> <event id> <message> [locale]");
                return 2;
            }

            var data = File.ReadAllBytes(args[0]);
            var eventID = int.Parse(args[1]);
            // The Russian and Spanish texts need UTF-8 whatever the terminal's locale says.
            Console.OutputEncoding = new UTF8Encoding(false);
            Console.Write(args.Length > 3
                ? CLRConverter.GetDescription(data, eventID, args[2], args[3])
                : CLRConverter.GetDescription(data, eventID, args[2]));
            return 0;
        }
    }
}
