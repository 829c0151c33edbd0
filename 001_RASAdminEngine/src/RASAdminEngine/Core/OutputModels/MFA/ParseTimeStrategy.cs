/*
 * Converts between a date string and a hex count of seconds since the Unix epoch, in both
 * directions. ParseDateToHexStrategy writes "0x" followed by at least six lower-case hex digits.
 * ParseHexToDateStrategy reads that back as a local time in the current culture. Either direction
 * returns an empty string instead of failing on input it cannot use.
 */
using System;
using System.Globalization;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class ParseDateToHexStrategy : IParseStrategy
    {
        public string Parse(string value)
        {
            if (DateTime.TryParse(value, out DateTime dateFormat))
            {
                // The epoch is built in UTC and the parsed date is converted to UTC, so the local
                // time zone does not shift the count.
                DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

                double total = dateFormat.ToUniversalTime().Subtract(epoch).TotalSeconds;
                // Keeps the value within int range, so Convert.ToInt32 below cannot overflow.
                // Out-of-range dates give an empty string.
                if (Math.Abs(total) > int.MaxValue)
                    return string.Empty;
                // Example: a total of 3600 seconds gives "0x000e10". A negative total is formatted
                // as its 32-bit two's-complement hex.
                return string.Format("0x{0:x6}", Convert.ToInt32(total));
            }
            else
                return string.Empty;
        }
    }

    public class ParseHexToDateStrategy : IParseStrategy
    {
        public string Parse(string value)
        {
            try
            {
                // Convert.ToInt32 with base 16 accepts the "0x" prefix written by
                // ParseDateToHexStrategy. Eight-digit values above 7fffffff come back negative, so
                // pre-epoch values round-trip.
                int epoch = Convert.ToInt32(value, 16);
                DateTime date = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddSeconds(epoch).ToLocalTime();

                return date.ToString(CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                // Bad hex or an out-of-range result gives an empty string instead of an exception.
                return string.Empty;
            }
        }
    }
}
