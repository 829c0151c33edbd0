/*
 * Maps rows of the Guests table to a host with its hardware ID, its provider key from Host_fk, and
 * an Azure resource ID marked for masking.
 */
using CostInsights.Domain.Attributes;
using System.ComponentModel.DataAnnotations.Schema;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate
{
	[Table("Guests")]
	public class Host
	{
		[Column("Hardware_ID")]
		public string Id { get; set; }

		[Column("Host_fk")]
		public string ProviderId { get; set; }

		[AzureResourceId]
		[Column("AzureResourceID")]
		public string AzureId { get; set; }
	}
}
