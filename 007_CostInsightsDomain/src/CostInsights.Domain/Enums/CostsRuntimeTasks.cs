/*
 * Bit flags for cost run steps that fit in one byte and combine with |, e.g. ResourceIds |
 * AzureCosts is 5; SaveToDB uses bit 6.
 */
using System;

namespace CostInsights.Domain.Enums
{
	[Flags]
	public enum CostsRuntimeTasks : byte
	{
		None = 0,
		ResourceIds = 1 << 0,
		DiskPrices = 1 << 1,
		AzureCosts = 1 << 2,
		VMPrice = 1 << 3,
		AggregateCosts = 1 << 4,
		PopulateRASSavings = 1 << 5,
		SaveToDB = 1 << 6,
	}
}
