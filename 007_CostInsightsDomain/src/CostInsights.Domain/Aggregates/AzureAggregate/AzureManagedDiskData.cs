/*
 * Pairs a managed disk's current SKU with a default optimized SKU and its location. Each price
 * method turns one SKU's unit price and unit string into an hourly price through the shared cost
 * helper, so callers can compare the two hourly costs.
 */
using System;
using CostInsights.Domain.Attributes;
using CostInsights.Domain.Helpers;

namespace CostInsights.Domain.Aggregates.AzureAggregate
{
	public class AzureManagedDiskData
	{
		public AzureManagedDiskData(string resourceId,
			AzureSKUData unOptimizedSKU,
			AzureSKUData defaultOptimizedSKU,
			string location)
		{
			ResourceId = resourceId;
			UnOptimizedSKU = unOptimizedSKU;
			DefaultOptimizedSKU = defaultOptimizedSKU;
			Location = location;
		}

		[AzureResourceId]
		public string ResourceId { get; set; }
		public AzureSKUData UnOptimizedSKU { get; set; }
		public AzureSKUData DefaultOptimizedSKU { get; set; }
		public string Location { get; set; }
		/// <summary>
		/// The constructor does not set this, so it stays DateTime.MinValue until assigned; both
		/// price methods pass it to the helper.
		/// </summary>
		public DateTime DateAt { get; set; }

		/// <summary>
		/// Reads UnOptimizedSKU directly, so a null SKU throws NullReferenceException; the
		/// optimized variant below does the same with DefaultOptimizedSKU.
		/// </summary>
		public decimal GetUnoptimizedDiskPricePerHour()
		{
			return CostCalculationHelper.CalulatePricePerHour(UnOptimizedSKU.UnitPrice, UnOptimizedSKU.Unit, DateAt);
		}

		public decimal GetOptimizedDiskPricePerHour()
		{
			return CostCalculationHelper.CalulatePricePerHour(DefaultOptimizedSKU.UnitPrice, DefaultOptimizedSKU.Unit, DateAt);
		}
	}
}
