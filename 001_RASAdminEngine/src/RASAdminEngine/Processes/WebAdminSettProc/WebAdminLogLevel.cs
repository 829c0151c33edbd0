/*
 * Log levels backed by int, rising from Trace at 0 to None at 6, so levels compare numerically.
 */
namespace RASAdminEngine.Processes.WebAdminSettProc
{
  public enum WebAdminLogLevel
  {
    Trace,
    Debug,
    Information,
    Warning,
    Error,
    Critical,
    None,
  }
}
