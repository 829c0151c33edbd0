using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.DTOs.CostInsightsSettings;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
namespace CostInsights.Infrastructure.Repositories;

/// <summary>
/// Derives exchange rates from Azure retail prices instead of calling a currency service.
/// </summary>
public class CurrencyRepository : ICurrencyRepository
    {
        private readonly IOptionsMonitor<CostInsightsSettings> _options;
        private readonly IAzureManager _azureManager;
        private readonly ILogger<CurrencyRepository> _logger;

        public CurrencyRepository(IOptionsMonitor<CostInsightsSettings> optionsMonitor, IAzureManager AzureManager, ILogger<CurrencyRepository> Logger)
        {
            _options = optionsMonitor;
            _azureManager = AzureManager;
            _logger = Logger;
        }

        //https://learn.microsoft.com/en-gb/rest/api/cost-management/retail-prices/azure-retail-prices#finding-usd-pricing-example
        //get the exchangerate of 2 currencies by setting them as currencycode in managed disk meters
        public async Task<CurrencyExchangeRate?> GetExchangeRate(string toCurrency, string? fromCurrency = null)
        {
            _logger.LogInformation("Retrieving currency exchange rate.");
            _logger.LogTrace("Converting from {fromCurrency} to {toCurrency}", fromCurrency, toCurrency);

            //Check if toCurrency is null or empty > if so load the default currency and use it for "toCurrency"
            if (string.IsNullOrEmpty(toCurrency))
            {
                _logger.LogInformation("Currency to convert to not provided, using default currency instead!");
                // When both currencies are missing, both fall back to this same setting, so the
                // equality check below returns a rate of 1.
                toCurrency = _options.CurrentValue.Currency.FromCurrency;
                _logger.LogTrace("Currency to convert to: {toCurrency}", toCurrency);
            }

            //Check if fromCurrency is null or empty > if so load the default currency and use it for "fromCurrency"
            if (string.IsNullOrEmpty(fromCurrency))
            {
                _logger.LogInformation("Currency to convert from not provided, using default currency instead!");
                fromCurrency = _options.CurrentValue.Currency.FromCurrency;
                _logger.LogTrace("Currency to convert from: {fromCurrency}", fromCurrency);
            }

            //if both fromCurrency and toCurrency are the same, skip the request
            if (string.Equals(fromCurrency, toCurrency, StringComparison.OrdinalIgnoreCase))
            {
                // The currency codes match case-insensitively, so "eur" and "EUR" give a rate of 1
                // without calling Azure.
                return new CurrencyExchangeRate
                {
                    ExchangeRate = 1,
                    From = fromCurrency,
                    To = toCurrency,
                };
            }

            //get the price for the 2 different currencies from AzureAPI
            var fromAzurePrice = await _azureManager.GetPrices(PriceSheetType.Retail, $"?currencyCode={fromCurrency}&$filter=armRegionName eq 'westeurope' and contains(productName, 'Managed Disks') and productId eq 'DZH318Z0BP88' and meterId eq '00c46717-1190-5596-b074-2fbfc058cf82'");
            // Both requests ask for the same single meter and differ only in currency code. So the
            // price ratio is the exchange rate. For example, a price of 2.00 in fromCurrency and
            // 1.80 in toCurrency gives 1.80 / 2.00 = 0.9 toCurrency per fromCurrency.
            var toAzurePrice = await _azureManager.GetPrices(PriceSheetType.Retail, $"?currencyCode={toCurrency}&$filter=armRegionName eq 'westeurope' and contains(productName, 'Managed Disks') and productId eq 'DZH318Z0BP88' and meterId eq '00c46717-1190-5596-b074-2fbfc058cf82'");

            //Guard clause to stop if no prices were retrieved
            if (fromAzurePrice.Count == 0 || toAzurePrice.Count == 0)
            {
                // An empty result for either currency throws rather than returning null. After
                // this check, only the first price of each list is used.
                throw new Exception("Exchange rate retrieval failed");
            }

            _logger.LogTrace("{fromCurrency} RetailPrice: {fromAzurePrice}", fromCurrency, fromAzurePrice[0].RetailPrice);
            _logger.LogTrace("{toCurrency} RetailPrice: {toAzurePrice}", toCurrency, toAzurePrice[0].RetailPrice);

            //calculate the exchange rate
            var currencyExchangeRate = new CurrencyExchangeRate()
            {
                ExchangeRate = toAzurePrice[0].RetailPrice / fromAzurePrice[0].RetailPrice,
                From = fromCurrency,
                To = toCurrency
            };

            _logger.LogInformation("Exchange rate retrieved successfully.");
            _logger.LogTrace("Exchange rate: {currencyExchangeRate}", currencyExchangeRate.LogObject());

            //return the exchange rate
            return currencyExchangeRate;
        }
    }
