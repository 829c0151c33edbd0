/*
 * Converts a price quoted per billing unit into a price per hour.
 */
using CostInsights.Domain.Extensions;
using System;

namespace CostInsights.Domain.Helpers
{
    public static class CostCalculationHelper
    {
        /// <summary>
        /// Seconds multiply by 3600, days divide by 24, years by 24 times 365 or 366, and months by
        /// 24 times that month's days (720 for a 30-day month). Unknown units give 0. The date,
        /// today by default, picks the year and month.
        /// </summary>
        public static decimal CalulatePricePerHour(decimal price, string unit, DateTime? dateAt = null)
        {
            DateTime _date = dateAt ?? DateTime.Today;

            switch (unit)
            {
                case "1 Second":
                    return price * 3600;
                case "1 Hour":
                    return price;
                case "1/Day":
                    return price / 24;
                case "1/Year":
                    var nbDays = DateTime.IsLeapYear(_date.Year) ? 366 : 365;
                    return price / nbDays / 24;
            }

            if (unit.In("1 Month", "1/Month"))
                return price / (DateTime.DaysInMonth(_date.Year, _date.Month) * 24);

            return 0.0m;
        }
    }
}
