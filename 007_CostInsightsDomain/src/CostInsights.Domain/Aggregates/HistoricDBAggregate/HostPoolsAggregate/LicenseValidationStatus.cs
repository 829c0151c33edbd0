/*
 * Daily user and host totals per host pool, keyed by the HostPool_fk column.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate
{
	public class HostPoolDailyActivity
	{
		[Column("HostPool_fk")]
		public string Id { get; set; }
		public uint TotalNumOfUsers { get; set; }

		public uint TotalNumOfHosts { get; set; }
	}
}
