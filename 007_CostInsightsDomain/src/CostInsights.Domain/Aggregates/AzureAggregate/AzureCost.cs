/*
 * Base cost record. Both decimal amounts start at zero and the currency code starts as an empty
 * string rather than null.
 */
namespace CostInsights.Domain.Aggregates.AzureAggregate
{
	public class AzureCost
	{
		public decimal Cost { get; set; } = 0.0M;
		public decimal CostUSD { get; set; } = 0.0M;
		public string Currency { get; set; } = "";
	}
}
