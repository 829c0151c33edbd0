/*
 * Criteria categories for assignments, implicitly numbered from SecurityPrincipals (0) to Themes
 * (6).
 */
namespace RASAdminEngine.Core.OutputModels.Assignment
{
    internal enum CriteriaType : uint
    {
        SecurityPrincipals,
        Gateways,
        OSs,
        IPs,
        HardwareIDs,
        Devices,
        Themes
    }
}
