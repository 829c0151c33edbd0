/*
 * Object categories that permissions are set on, each with a fixed sparse code listed out of
 * order. Some codes fall below 0x60, and the rest run from 0x7D3 (Reporting) to 0x7F2
 * (CostInsights).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum PermissionObjectType : uint
    {
        SecureGateways = 0x00000003,
        RemotePCs = 0x00000005,
        Brokers = 0x00000007,
        RDSHostPools = 0x00000010,
        HALB = 0x00000033,
        WinDevices = 0x0000001A,
        Themes = 0x0000001F,
        Publishing = 0x00000028,
        Certificate = 0x0000002C,
        CustomRoutes = 0x00000053,
        Monitoring = 0x000007D4,
        Reporting = 0x000007D3,
        License = 0x000007F0,
        CostInsights = 0x000007F2,
        Connection = 0x000007DC,
        AVD = 0x000007E7,
        AppPackages = 0x0000005A,
        ManageSessionsByADGroups = 0x000007F1
    }
}
