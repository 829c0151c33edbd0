/*
 * Links a host's Azure resource ID to its host pool's ID and provider ID; the resource ID is
 * marked for masking.
 */
using CostInsights.Domain.Attributes;
using System.ComponentModel.DataAnnotations.Schema;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate
{
	public class HostPoolHosts
	{
		[AzureResourceId]
		[Column("AzureResourceID")]
		public string Id { get; set; }

		[Column("UniqueHPool_ID")]
		public string HostPoolID { get; set; }

		[Column("HPool_ProviderID")]
		public string HostPoolProviderID { get; set; }
	}
}
