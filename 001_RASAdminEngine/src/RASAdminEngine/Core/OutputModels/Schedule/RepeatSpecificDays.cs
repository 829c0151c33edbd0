/*
 * Flags for days of the week, one bit per day from Sunday = 1 to Saturday = 64. Days combine by
 * bitwise OR, so Monday | Friday = 2 | 32 = 34, and Never is 0.
 */
using System;

namespace RASAdminEngine.Core.OutputModels.Schedule
{
  [Flags]
  public enum RepeatSpecificDays : uint
  {
    Never = 0,
    Sunday = 1,
    Monday = 2,
    Tuesday = 4,
    Wednesday = 8,
    Thursday = 0x10, // 0x00000010
    Friday = 32, // 0x00000020
    Saturday = 64, // 0x00000040
  }
}
