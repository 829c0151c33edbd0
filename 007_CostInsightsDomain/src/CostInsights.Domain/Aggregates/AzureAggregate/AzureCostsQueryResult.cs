/*
 * A cost row that adds meter category, publisher type, charge type and resource ID to the base
 * cost fields; each added string starts empty.
 */
using CostInsights.Domain.Attributes;

namespace CostInsights.Domain.Aggregates.AzureAggregate
{
	public class AzureCostsQueryResult : AzureCost
	{
		public string MeterCategory { get; set; } = "";
		public string PublisherType { get; set; } = "";
		public string ChargeType { get; set; } = "";

		/// <summary>
		/// The resource-ID attribute tells logging to treat this value as an Azure resource ID.
		/// </summary>
		[AzureResourceId]
		public string ResourceId { get; set; } = "";
	}
}
