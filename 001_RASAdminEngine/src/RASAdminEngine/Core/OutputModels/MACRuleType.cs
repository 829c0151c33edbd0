/*
 * MAC address rule: any address, allowed list or not-allowed list, numbered 0–2.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum MACRuleType : uint
    {
        AnyMAC = 0,
        AllowedMACs = 1,
        NotAllowedMACs = 2,
    };
}
