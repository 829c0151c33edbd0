/*
 * Current user and host counts for one host pool, read from the CurrentNumOf columns; Id has no
 * Column attribute and uses its own name.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate
{
	public class HostPoolCurrentActivity
	{
		public string Id { get; set; }
		[Column("CurrentNumOfActiveUsers")]
		public uint NumOfActiveUsers { get; set; }

		[Column("CurrentNumOfHosts")]
		public uint NumOfHosts { get; set; }
	}
}
