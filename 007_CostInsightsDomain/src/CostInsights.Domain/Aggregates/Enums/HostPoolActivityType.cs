/*
 * Numbering starts at 1 and rises in declaration order, so Remove is 2 and ShutdownOnEmptyDrain is
 * 9; 0 has no name.
 */
namespace CostInsights.Domain.Aggregates.Enums
{
	public enum HostPoolActionType : uint
	{
		Add = 1,
		Remove,
		PowerOn,
		PowerOff,
		PowerSuspended,
		BootOnEnablement,
		BootOnSessionArrival,
		ShutdownOnEmptyPool,
		ShutdownOnEmptyDrain
	}
}
