/*
 * Flat record of one retail price entry for a meter, SKU and region, holding retail and unit
 * prices, discount, tier minimum, reservation term and effective start date. Strings start empty
 * and numbers start at zero, so a new instance has no null text.
 */
using System;

namespace CostInsights.Domain.Aggregates.AzureAggregate
{
	public class AzurePrice
	{
		public string CurrencyCode { get; set; } = "";
		public string ReservationTerm { get; set; } = "";
		public decimal RetailPrice { get; set; } = 0.00M;
		public decimal UnitPrice { get; set; } = 0.00M;
		/// <summary>
		/// This is a float, while the prices and the discount are decimal.
		/// </summary>
		public float TierMinimumUnits { get; set; } = 0;
		public decimal Discount { get; set; } = 0.00M;
		public string ArmRegionName { get; set; } = "";
		public string Location { get; set; } = "";
		/// <summary>
		/// Defaults to the local time at construction rather than a fixed value, so two new
		/// instances can hold different dates.
		/// </summary>
		public DateTime EffectiveStartDate { get; set; } = DateTime.Now;
		/// <summary>
		/// Guid.Empty marks a meter that has not been set.
		/// </summary>
		public Guid MeterId { get; set; } = Guid.Empty;
		public string MeterName { get; set; } = "";
		public string ProductId { get; set; } = "";
		public string SkuId { get; set; } = "";
		public string ProductName { get; set; } = "";
		public string SkuName { get; set; } = "";
		public string ServiceName { get; set; } = "";
		public string ServiceId { get; set; } = "";
		public string ServiceFamily { get; set; } = "";
		public string UnitOfMeasure { get; set; } = "";
		public string Type { get; set; } = "";
		public bool IsPrimaryMeterRegion { get; set; }
		public string ArmSkuName { get; set; } = "";
		public bool IsRetailPrice { get; set; }
	}
}
