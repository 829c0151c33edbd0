/*
 * Weekday bits starting with Sunday at 0x01 that combine with OR; for example, Saturday | Sunday
 * is 0x41.
 */
using System;

namespace RASAdminEngine.Core.OutputModels
{
    [Flags]
    public enum WeekDays : uint
    {
        None = 0x00000000,
        Sunday = 0x00000001,
        Monday = 0x00000002,
        Tuesday = 0x00000004,
        Wednesday = 0x00000008,
        Thursday = 0x00000010,
        Friday = 0x00000020,
        Saturday = 0x00000040,
    }
}
