/*
 * A single command, GenerateHash, with the value 0, which is also the default.
 */
namespace RASAdminEngine.Processes.TenantSettingsProc
{
  public enum TenantBrokerSettingsCommand : uint
  {
    GenerateHash = 0,
  }
}
