/*
 * Request kinds All at 4 and Latest at 5; 0 has no name.
 */
namespace RASAdminEngine.Processes.AVDProc.AVDVersionProc
{
  public enum RequestType : uint
  {
    All = 4,
    Latest = 5,
  }
}
