using System;

namespace CostInsights.Domain.Aggregates.AzureAggregate;

/// <summary>
/// One price of a price sheet page; copied by name into <see cref="AzurePrice"/>.
/// </summary>
public class PriceSheetQueryItem
{
	public string CurrencyCode { get; set; }
	public string ReservationTerm { get; set; }
	public decimal RetailPrice { get; set; }
	public decimal UnitPrice { get; set; }
	public float TierMinimumUnits { get; set; }
	public string ArmRegionName { get; set; }
	public string Location { get; set; }
	public DateTime EffectiveStartDate { get; set; }
	public Guid MeterId { get; set; }
	public string MeterName { get; set; }
	public string ProductId { get; set; }
	public string SkuId { get; set; }
	public string ProductName { get; set; }
	public string SkuName { get; set; }
	public string ServiceName { get; set; }
	public string ServiceId { get; set; }
	public string ServiceFamily { get; set; }
	public string UnitOfMeasure { get; set; }
	public string Type { get; set; }
	public bool IsPrimaryMeterRegion { get; set; }
	public string ArmSkuName { get; set; }
}
