/*
 * Connection mode set in an invitation, numbered 0–3.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum InviteConnMode : uint
    {
        Gateway,
        Direct,
        GatewaySSL,
        DirectSSL
    }
}
