/*
 * Tenant commands; GenerateHash is 0 and SendInvitation is 1.
 */
namespace RASAdminEngine.Processes.TenantProc
{
  public enum TenantCommand : uint
  {
    GenerateHash = 0,
    SendInvitation = 1,
  }
}
