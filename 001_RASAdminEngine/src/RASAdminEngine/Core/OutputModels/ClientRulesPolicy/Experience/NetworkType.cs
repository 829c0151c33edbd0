/*
 * Connection type codes 0-6 ordered from Modem up to LAN, then DetectConnectionQualityAuto as 6.
 */
namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Experience {
    public enum NetworkType : uint {
        Modem = 0,
        LowSpeedBroadband = 1,
        Satellite = 2,
        HighSpeedBroadband = 3, 
        WAN = 4,
        LAN = 5,
        DetectConnectionQualityAuto = 6,
    }
}
