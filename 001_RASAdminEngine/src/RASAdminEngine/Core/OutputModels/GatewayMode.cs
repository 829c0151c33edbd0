/*
 * Gateway mode: normal (0) or forwarding (1).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum GatewayMode : uint
    {
        Normal = 0,
        Forwarding = 1,
    };
}
