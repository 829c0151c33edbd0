/*
 * Numbers the repeat modes, from Never at 0 up to SpecificDays at 6.
 */
namespace RASAdminEngine.Core.OutputModels.Schedule
{
  public enum RepeatType : uint
  {
    Never = 0,
    EveryDay = 1,
    EveryWeek = 2,
    Every2Weeks = 3,
    EveryMonth = 4,
    EveryYear = 5,
    SpecificDays = 6,
  }
}
