/*
 * Join hash kind backed by int, so Unknown can be -1; Secret is 0 and Tenant is 1.
 */
namespace RASAdminEngine.Core.OutputModels.Tenant
{
  public enum JoinHashType
  {
    Unknown = -1, // 0xFFFFFFFF
    Secret = 0,
    Tenant = 1,
  }
}
