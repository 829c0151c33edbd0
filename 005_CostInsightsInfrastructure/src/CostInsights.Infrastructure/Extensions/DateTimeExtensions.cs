using Azure.ResourceManager.CostManagement.Models;

namespace CostInsights.Infrastructure.Extensions;

/// <summary>
/// Provides extension methods for DateTime class.
/// </summary>
public static class DateTimeExtensions
{
	/// <summary>
	/// Gets the start of the week for a given DateTime.
	/// </summary>
	/// <param name="dateTime">The DateTime object.</param>
	/// <param name="startOfWeek">The day of the week to be considered as the start of the week. Default is Monday.</param>
	/// <param name="weekOffset">The number of weeks to offset from the current week. Default is 0.</param>
	/// <returns>The start of the week.</returns>
	public static DateTime StartOfWeek(this DateTime dateTime, DayOfWeek startOfWeek = DayOfWeek.Monday, int weekOffset = 0)
	{
		// The difference is always 0 to 6 days back to the chosen start day.
		int days = dateTime.GetDaysBetween(startOfWeek);
		
		// The time of day is dropped after stepping back, so the result is midnight. A negative
		// weekOffset moves to earlier weeks.
		return dateTime.AddDays(-1 * days).Date.AddDays(7 * weekOffset);
	}

	/// <summary>
	/// Gets the end of the week for a given DateTime.
	/// </summary>
	/// <param name="dateTime">The DateTime object.</param>
	/// <param name="startOfWeek">The day of the week to be considered as the start of the week. Default is Monday.</param>
	/// <param name="weekOffset">The number of weeks to offset from the current week. Default is 0.</param>
	/// <returns>The end of the week.</returns>
	public static DateTime EndOfWeek(this DateTime dateTime, DayOfWeek startOfWeek = DayOfWeek.Monday, int weekOffset = 0)
	{
		// The result is 23:59:59 on the last day of the week. Anything later in that final second
		// falls past it.
		return dateTime.StartOfWeek(startOfWeek, weekOffset).AddDays(7).AddSeconds(-1);
	}

	/// <summary>
	/// Gets the number of days between a given DateTime and a specified day of the week.
	/// </summary>
	/// <param name="dateTime">The DateTime object.</param>
	/// <param name="dayOfWeek">The day of the week to calculate the days between. Default is Monday.</param>
	/// <returns>The number of days between the DateTime and the specified day of the week.</returns>
	public static int GetDaysBetween(this DateTime dateTime, DayOfWeek dayOfWeek = DayOfWeek.Monday)
	{
		// Adding 7 first keeps the result non-negative, because C# % keeps the sign of the left
		// operand. For Sunday (0) against Monday (1): (7 + 0 - 1) % 7 = 6.
		return ((7 + ((int)dateTime.DayOfWeek - (int)dayOfWeek)) % 7);
	}

	/// <summary>
	/// Gets the start of the month for a given DateTime with an optional month offset.
	/// </summary>
	/// <param name="dateTime">The DateTime object.</param>
	/// <param name="monthOffset">The number of months to offset from the current month.</param>
	/// <returns>The start of the month with the specified offset.</returns>
	public static DateTime StartOfMonth(this DateTime dateTime, int monthOffset = 0)
	{
		// The offset is applied after moving to day 1, so AddMonths never clamps a short month.
		// The result has Kind Unspecified.
		return new DateTime(dateTime.Year, dateTime.Month, 1).AddMonths(monthOffset);
	}

	/// <summary>
	/// Gets the end of the month for a given DateTime with an optional month offset.
	/// </summary>
	/// <param name="dateTime">The DateTime object.</param>
	/// <param name="monthOffset">The number of months to offset from the current month. Default is 0.</param>
	/// <returns>The end of the month with the specified offset.</returns>
	public static DateTime EndOfMonth(this DateTime dateTime, int monthOffset = 0)
	{
		// The result is 23:59:59 on the month's last day, whether the month has 28, 29, 30 or 31
		// days.
		return dateTime.StartOfMonth(monthOffset).AddMonths(1).AddSeconds(-1);
	}

	/// <summary>
	/// Returns the start and end of the day for a given DateTime.
	/// </summary>
	/// <param name="dateAt">The DateTime object.</param>
	/// <returns>A QueryTimePeriod object representing the start and end of the day.</returns>
	public static QueryTimePeriod StartAndEndOfDay(this DateTime dateAt)
	{
		// The date is labelled UTC without conversion, so a local value's clock time is treated as
		// UTC.
		DateTimeOffset to = DateTime.SpecifyKind(dateAt.Date, DateTimeKind.Utc);
		DateTimeOffset from = DateTime.SpecifyKind(dateAt.Date.AddDays(1).AddSeconds(-1), DateTimeKind.Utc); 
        return new QueryTimePeriod(to, from);
	}

    /// <summary>
    /// Returns an enumerable of DateTime objects within the specified range.
    /// </summary>
    /// <param name="from">The start date of the range.</param>
    /// <param name="to">The end date of the range.</param>
    /// <returns>An enumerable of DateTime objects within the specified range.</returns>
	public static IEnumerable<DateTime> EachDayWithinPeriod(this DateTime from, DateTime to)
	{
		// Days are compared by date only, so the last day is included whatever its time of day.
		// Each value keeps from's time, and nothing is yielded when to is before from.
		for (var day = @from; day.Date <= to.Date; day = day.AddDays(1))
			yield return day;
	}
}
