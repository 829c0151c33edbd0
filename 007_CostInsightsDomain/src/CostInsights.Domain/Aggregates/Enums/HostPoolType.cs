/*
 * Fixed, non-consecutive values; HostPool stores these numbers, so changing one changes how
 * existing rows read.
 */
namespace CostInsights.Domain.Aggregates.Enums
{
	public enum HostPoolType : uint
	{
		VDI = 10,
		RDS = 16,
		AVD = 65
	}
}
