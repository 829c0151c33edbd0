/*
 * Disk cost row: the base cost fields plus a resource ID that starts empty and is marked as an
 * Azure resource ID.
 */
using CostInsights.Domain.Attributes;

namespace CostInsights.Domain.Aggregates.AzureAggregate
{
	public class DisksCostsQueryResult : AzureCost
	{
		[AzureResourceId]
		public string ResourceId { get; set; } = "";
	}
}
