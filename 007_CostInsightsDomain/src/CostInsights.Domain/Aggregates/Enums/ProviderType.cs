/*
 * Provider kinds with explicit values 21 and 22; Provider maps its HostType_fk column to this
 * enum.
 */
namespace CostInsights.Domain.Aggregates.Enums
{
	public enum ProviderType
	{
		Azure = 21,
		AVD = 22,
	}
}
