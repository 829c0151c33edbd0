/*
 * Farm entity that maps Id and TuxFarmId to their column names; Mode is a raw number and PublicKey
 * is kept out of logs.
 */
using CostInsights.Domain.Attributes;
using System.ComponentModel.DataAnnotations.Schema;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate
{
	public class Farm
	{
		[Column("Farm_ID")]
		public uint Id { get; set; }

		[Column("TuxFarm_ID")]
		public uint TuxFarmId { get; set; }
		public string Name { get; set; }
		public uint Mode { get; set; }
		[DoNotLog]
		public string PublicKey { get; set; }
	}
}
