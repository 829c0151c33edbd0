/*
 * Passes exchange-rate requests for a target currency code straight to the currency repository,
 * adding no caching, validation or conversion of its own.
 */
using CostInsights.API.Interfaces;
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Infrastructure.Interfaces;

namespace CostInsights.API.Services
{
    public class CurrencyService(ICurrencyRepository currencyRepository) : ICurrencyService
    {
        private readonly ICurrencyRepository _currencyRepository = currencyRepository;

        public async Task<CurrencyExchangeRate> GetExchangeRate(string toCurrencyCode) => await _currencyRepository.GetExchangeRate(toCurrencyCode);
    }
}
