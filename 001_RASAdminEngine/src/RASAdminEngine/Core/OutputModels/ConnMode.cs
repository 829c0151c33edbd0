/*
 * Session connection modes numbered 0–4, with Unknown at 0xC8 (200).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum ConnMode : uint
    {
        GatewayMode,
        DirectMode,
        GatewaySSLMode,
        DirectSSLMode,
        DirectRDPMode,

        Unknown = 0x00000000C8,

    };
}
