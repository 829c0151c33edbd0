/*
 * Produces culture-specific text from the generated Resource class, either as plain lookups by key
 * or as second counts spelled out in day, hour, minute and second words.
 */
using ReportingSSRS.Resources;
using System;
using System.Globalization;

namespace ReportingSSRS
{
    public class ReportsHelpers
    {
        /// <summary>
        /// ResourceManager falls back to parent cultures and returns null for an unknown key; a
        /// culture name it does not recognize makes the CultureInfo constructor throw here.
        /// </summary>
        public static string getString(string value, string language)
        {
            System.Resources.ResourceManager Rm = Resource.ResourceManager;
            CultureInfo rcl = new CultureInfo(language);

            // Get the out value
            return Rm.GetString(value, rcl);
        }

        /// <summary>
        /// Appends each nonzero unit followed by a trailing space, and leaves out seconds once days
        /// appear; for example, 90061 yields 1 day, 1 hour and 1 minute and drops the 1 second.
        /// Zero or negative input gives an empty string.
        /// </summary>
        public static string convertSeconds(int seconds, string language)
        {
            string str = "";
            bool hasDays = false;
            CultureInfo rcl = new CultureInfo(language);

            try
            {
                // Days
                if (seconds / 86400 > 0)
                {
                    str = str + (seconds / 86400).ToString() + " " + Resource.ResourceManager.GetString("time_Days", rcl) + " ";
                    hasDays = true;
                }
                // Hours
                if ((seconds % 86400 / 3600) > 0)
                {
                    str = str + (seconds % 86400 / 3600).ToString() + " " + Resource.ResourceManager.GetString("time_Hrs", rcl) + " ";
                }
                // Minutes
                if (seconds % 86400 % 3600 / 60 > 0)
                {
                    str = str + (seconds % 86400 % 3600 / 60).ToString() + " " + Resource.ResourceManager.GetString("time_Mins", rcl) + " ";
                }
                // Seconds
                if (!hasDays && seconds % 86400 % 3600 % 60 > 0)
                {
                    str = str + (seconds % 86400 % 3600 % 60).ToString() + " " + Resource.ResourceManager.GetString("time_Secs", rcl) + " ";
                }
                // Return the value
                return str;
            }
            catch (Exception ex)
            {
                // Resource lookup failures inside the try come back as text instead of being
                // thrown. The culture is built before the try, so a bad culture name still throws.
                return "Error!" + ex.Message;
            }
        }
    }
}
