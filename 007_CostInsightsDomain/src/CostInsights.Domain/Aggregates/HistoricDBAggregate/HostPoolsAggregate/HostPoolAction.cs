/*
 * Entity for the HostPoolActions table recording one action on a machine in a host pool, with a
 * raw source number and a timestamp.
 */
using System;
using CostInsights.Domain.Aggregates.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate
{
	[Table("HostPoolActions")]
	public class HostPoolAction
	{
		[Column("HostPoolActions_ID")]
		public uint Id { get; set; }

		[Column("Machine_fk")]
		public string MachineId { get; set; }

		[Column("HostPool_fk")]
		public string HostPoolId { get; set; }

		public HostPoolActionType Action { get; set; }

		public uint Source { get; set; }

		public DateTime Timestamp { get; set; }
	}
}
