using System;
using System.Globalization;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    /// <summary>
    /// Handles a RADIUS attribute holding a time. It accepts either a raw number of seconds since
    /// the Unix epoch or a date string in the current culture, and stores the seconds as
    /// "0x"-prefixed hex. The readable forms are produced and parsed by the date/hex strategies in
    /// ParseTimeStrategy.
    /// </summary>
    public class RadiusAttrTime : RadiusAttr
    {
        private long epoch;

        public override ErrorType Parse(string value)
        {
            return base.Parse(value);
        }

        public override ErrorType Validate(string value)
        {
            // A plain integer is taken as the epoch count as it stands. Only input that is not an
            // integer is tried as a date.
            if (!Int64.TryParse(value, out epoch))
            {
                DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // A date without a time-zone designator is taken as local time and then converted
                // to UTC before the seconds are counted.
                if (!DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out DateTime date))
                    return ErrorType.TimeFormatInvalid;

                double total = date.ToUniversalTime().Subtract(epochStart).TotalSeconds;
                // Dates whose second count falls outside int range are rejected as
                // TimeFormatInvalid.
                if (Math.Abs(total) > int.MaxValue)
                    return ErrorType.TimeFormatInvalid;
                epoch = Convert.ToInt32(total);
            }
            return ErrorType.OK;
        }

        protected override void Parse()
        {
            // Example: an epoch of 3600 is stored as "0x000e10". The format pads to at least six
            // hex digits.
            Value = string.Format("0x{0:x6}", epoch);
        }

        public override string GetHRValue(string value)
        {
            IParseStrategy parseStategy = new ParseHexToDateStrategy();

            return parseStategy.Parse(value);
        }

        public override string SetHRValue(string value)
        {
            IParseStrategy parseStategy = new ParseDateToHexStrategy();

            return parseStategy.Parse(value);
        }
    }
}
