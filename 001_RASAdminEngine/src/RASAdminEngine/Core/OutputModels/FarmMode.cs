/*
 * Farm operating mode: standard (0) or tenant broker (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum FarmMode : uint
    {
        Standard,
        TenantBroker,
    };
}
