/*
 * Client connection mode, gateway or direct, each with an SSL variant, numbered 0–3.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy
{
    public enum ConnectionMode : uint
    {
        GatewayMode,
        GatewaySSLMode,
        DirectMode,
        DirectSSLMode
    }
}
