/*
 * Disk tiers stored as unsigned numbers; zero is Unknown, so a default value reads as Unknown.
 */
namespace CostInsights.Domain.Aggregates.Enums
{
	public enum AzureDiskType : uint
	{
		Unknown = 0,
		StandardHDD = 1,
		StandardSSD = 2,
		StandardSSD_ZRS = 3,
		PremiumSSD = 4,
		PremiumSSD_ZRS = 5,
		UltraSSD = 6,
		PremiumSSD_V2 = 7
	}
}
