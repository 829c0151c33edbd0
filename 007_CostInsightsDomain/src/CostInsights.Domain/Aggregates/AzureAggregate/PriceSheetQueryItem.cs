namespace CostInsights.Domain.Aggregates.AzureAggregate;

/// <summary>
/// One price of a price sheet page; copied by name into <see cref="AzurePrice"/>.
/// </summary>
public class PriceSheetQueryItem : AzurePrice { }
