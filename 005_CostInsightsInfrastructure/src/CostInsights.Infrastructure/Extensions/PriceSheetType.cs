/*
 * Selects a price sheet; ActualCost is an alias sharing Retail's value, zero.
 */
namespace CostInsights.Infrastructure.Extensions
{
    public enum PriceSheetType
    {
        Retail,
        Subscription,
        ActualCost = Retail
    }
}
