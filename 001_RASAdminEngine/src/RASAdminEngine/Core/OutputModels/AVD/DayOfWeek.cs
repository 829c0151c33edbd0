/*
 * Weekdays for AVD schedules, numbered from Monday = 0 to Sunday = 6.
 */
namespace RASAdminEngine.Core.OutputModels.AVD
{
    public enum DayOfWeek : uint
    {
        Monday = 0,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday,
    }
}
