/*
 * Gateway access list mode: allow all except those listed (0), or allow only those listed (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum GatewaySecurityMode : uint
    {
        AllowAllExcept = 0,
        AllowOnly = 1,
    };
}
