using System;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate
{
	/// <summary>
	/// One host pool's costs and savings for one day, as the table CostInsightsCache keeps them.
	/// </summary>
	public class CostInsightsCache
	{
		public uint Id { get; set; }
		public string HostPoolId { get; set; }
		public decimal Cost { get; set; }
		public decimal ComputeCost { get; set; }
		public decimal StorageCost { get; set; }
		public decimal NetworkCost { get; set; }
		public decimal RASCurrentSavings { get; set; }
		public decimal RASPotentialSavings { get; set; }
		public decimal InfrastructureCost { get; set; }
		public uint TotalNumberOfUsers { get; set; }
		public uint TotalNumberOfSessions { get; set; }
		public string VirtualMachineType { get; set; }
		public DateTime DateAt { get; set; }
	}
}
