using System;
using System.Globalization;
using System.Net.NetworkInformation;

namespace RASAdminEngine.Core.OutputModels
{
    public static class MACAddress
    {
        /// <summary>
        /// Checks if the String is a valid MAC address
        /// </summary>
        /// <param name="value">The string to be validated</param>
        /// <returns>true if the string is a valid MAC Address,otherwise false</returns>
        public static bool Validate(string value)
        {
            // A null string counts as invalid instead of reaching ToUpper and throwing.
            if (null == value)
                return false;

            try
            {
                // Colons become hyphens and letters are upper-cased, so colon-separated or
                // lower-case input is parsed in the hyphenated upper-case form.
                if (PhysicalAddress.Parse(value.ToUpper(CultureInfo.CurrentCulture).Replace(":", "-")) == null)
                    return false;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (Exception)
            {
                // Any other parse failure also counts as invalid, so this method never throws.
                return false;
            }

            return true;
        }
    }
}
