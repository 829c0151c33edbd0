/*
 * Current and potential savings for a host pool as decimals, both zero by default.
 */
namespace CostInsights.Domain.Aggregates.HistoricDBAggregate
{
	public class HostPoolRASSavings
	{
		public decimal CurrentSavings { get; set; }
		public decimal PotentialSavings { get; set; }
	}
}
