/*
 * Log server type codes with explicit values. All is 0xFFFFFFFF and, since the type has no Flags
 * attribute, it is a plain value rather than a combination of bits.
 */
namespace RASAdminEngine.Processes.AgentProc
{
  public enum RASLogSrvType : uint
  {
    RDS = 1,
    Provider = 2,
    Gateway = 3,
    Broker = 7,
    HALBDevice = 25, // 0x00000019
    EnrollmentServer = 46, // 0x0000002E
    All = 4294967295, // 0xFFFFFFFF
  }
}
