/*
 * Gateway rule matching: any, connected or not connected, numbered 0–2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum GatewayRuleType : uint
    {
        Any = 0,
        Connected = 1,
        NotConnected = 2,
    };
}
