/*
 * SKU name with its unit price and the unit string that the cost helper uses to turn that price
 * into an hourly rate.
 */
namespace CostInsights.Domain.Aggregates.AzureAggregate
{
	public class AzureSKUData
	{
		public string Name { get; set; }
		public decimal UnitPrice { get; set; }
		public string Unit { get; set; }
	}
}
