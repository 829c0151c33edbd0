/*
 * Serves two authorized read-only endpoints for currencies. One returns the exchange rate for a
 * requested currency code by calling ICurrencyService. The other lists the currencies that costs
 * can be converted from, read through IAvailableCurrenciesUnitOfWork. Both actions only delegate
 * and return the result, and neither catches exceptions, so failures from the service or unit of
 * work pass straight out of the action.
 */
using CostInsights.API.Interfaces;
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;

namespace CostInsights.API.Controllers
{
    /// <summary>
    /// The "[controller]" token resolves to "Currency", so the actions are served at
    /// api/Currency/ExchangeRate and api/Currency/Available.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class CurrencyController(ILogger<CurrencyController> Logger, ICurrencyService CurrencyService, IAvailableCurrenciesUnitOfWork UnitOfWork) : Controller
    {
        /// <summary>
        /// The primary-constructor parameters are copied into readonly fields, and the actions use
        /// only the fields.
        /// </summary>
        private readonly ILogger<CurrencyController> logger = Logger;
        private readonly ICurrencyService currencyService = CurrencyService;
        private readonly IAvailableCurrenciesUnitOfWork unitOfWork = UnitOfWork;

        /// <summary>
        /// Return the Exchange Rate.
        /// </summary>
        /// <remarks>
        /// Sample request:
        ///
        ///     GET /CurrencyController/5ea5cae3-0d49-4c38-b72d-e26860c3f17d/?currencyCode=USD
        ///
        /// </remarks>>
        /// <param name="currencyCode">Currency. ISO 4217 currency code (string)</param>>
        /// <returns>The Exchange Rate</returns>
        [HttpGet("ExchangeRate")]
        [Authorize]
        [ProducesResponseType(typeof(CurrencyExchangeRate), 200)]
        [ProducesResponseType(typeof(ProblemDetails), 401)]
        [ProducesResponseType(typeof(ProblemDetails), 404)]
        public async Task<IActionResult> GetCurrencyExchangeRate([Required] string currencyCode)
        {
            // Trace-level and structured, so the code is logged as a named property and only when
            // Trace logging is enabled.
            logger.LogTrace("GetCurrencyExchangeRate: {currencyCode}", currencyCode);
            // The code is passed as the service's toCurrencyCode argument, so it is the currency
            // being converted into, for example "USD".
            CurrencyExchangeRate currencyExchangeRate = await currencyService.GetExchangeRate(currencyCode);
            // The service result is wrapped as-is in a 200 response, with no check or reshaping
            // here.
            return Ok(currencyExchangeRate);
        }

        /// <summary>
        /// Returns all currencies from which costs can be converted from.
        /// </summary>
        /// <remarks>
        /// Sample request:
        ///
        ///     GET /CurrencyController/5ea5cae3-0d49-4c38-b72d-e26860c3f17d/Available
        ///
        /// </remarks>>
        /// <returns>The Available Currencies</returns>
        [HttpGet("Available")]
        [Authorize]
        [ProducesResponseType(typeof(CurrencyExchangeRate[]), 200)]
        [ProducesResponseType(typeof(ProblemDetails), 401)]
        [ProducesResponseType(typeof(ProblemDetails), 404)]
        public async Task<IEnumerable<CurrencyExchangeRate>> GetAvailableCurrencies() => await unitOfWork.GetAvailableCurrenciesAsync();
    }

}
