/*
 * Gets one exchange rate to a currency; fromCurrency is optional and defaults to null.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface ICurrencyRepository
    {
        Task<CurrencyExchangeRate> GetExchangeRate(string toCurrency, string fromCurrency = null);
    }
}
