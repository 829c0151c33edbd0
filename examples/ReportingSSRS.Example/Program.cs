using System;
using ReportingSSRS;

namespace ReportingSSRS.Example
{
    // Calls ReportsHelpers as the RAS reports' expressions do, e.g.
    // =ReportingSSRS.ReportsHelpers.getString("Column_ActiveTime", User!Language)
    // =ReportingSSRS.ReportsHelpers.convertSeconds(Fields!ActiveTime.Value, User!Language)
    public static class Program
    {
        public static void Main()
        {
            Show("Column_ActiveTime", 45, "en-US");
            Show("Column_IdleTime", 3725, "en-US");
            Show("Column_TotalTime", 93784, "en-US");
            // A culture that has no strings of its own is answered with the neutral (English) ones.
            Show("Column_TotalTime", 93784, "xx-XX");
        }

        private static void Show(string name, int seconds, string language)
        {
            Console.WriteLine("{0} ({1}, {2} s): {3}", ReportsHelpers.getString(name, language), language, seconds, ReportsHelpers.convertSeconds(seconds, language));
        }
    }
}
