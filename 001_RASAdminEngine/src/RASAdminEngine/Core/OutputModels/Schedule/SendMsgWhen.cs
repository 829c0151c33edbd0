/*
 * Two timing choices, Before at 0 and After at 1; an unset field defaults to Before.
 */
namespace RASAdminEngine.Core.OutputModels.Schedule
{
  public enum SendMsgWhen : uint
  {
    Before,
    After,
  }
}
