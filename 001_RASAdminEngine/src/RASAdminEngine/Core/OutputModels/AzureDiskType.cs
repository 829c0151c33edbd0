/*
 * Azure managed disk types, implicitly numbered from Unknown (0) to UltraSSD (6).
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum AzureDiskType : uint
    {
        Unknown,
        StandardHDD,
        StandardSSD,
        StandardSSD_ZRS,
        PremiumSSD,
        PremiumSSD_ZRS,
        UltraSSD,
    };
}
