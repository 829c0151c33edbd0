using CostInsights.API.Interfaces;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CostInsights.API.Controllers
{
    /// <summary>
    /// An api endpoint for retrieving HostPool details.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class HostPoolsController(ILogger<HostPoolsController> logger, IHostPoolService hostPoolService, ICurrentDataUnitOfWork currentDataUnitOfWork, ICostInsightsCachesUnitOfWork unitOfWork) : Controller
    {
        /// <summary>
        /// The constructor parameters are held in readonly fields, the same pattern the other
        /// controllers use.
        /// </summary>
        private readonly ILogger<HostPoolsController> logger = logger;
        private readonly IHostPoolService hostPoolService = hostPoolService;
        private readonly ICurrentDataUnitOfWork currentDataUnitOfWork = currentDataUnitOfWork;
        private readonly ICostInsightsCachesUnitOfWork unitOfWork = unitOfWork;

        /// <summary>
        /// Return the details of all existing hostpools, including the tenant name that owns it.
        /// </summary>
        /// <remarks>
        /// Sample request:
        ///
        ///     GET /HostPoolsController/
        ///
        ///</remarks>> 
        /// <returns>A list of HostPools</returns>>
        [HttpGet]
        [Authorize]
        [ProducesResponseType(typeof(HostPoolDto[]), 200)]
        [ProducesResponseType(typeof(ProblemDetails), 401)]
        [ProducesResponseType(typeof(ProblemDetails), 404)]
        public async Task<IActionResult> GetListAsync()
        {
            var hostPools = await hostPoolService.GetHostPoolsAsync();
            return Ok(hostPools);
        }

        /// <summary>
        /// Returns the costs and savings per each day in the selected period.
        /// </summary>
        /// <remarks>
        /// Sample request:
        ///
        ///     GET /HostPoolsController/Costs/?from=2024-08-20T00:00:00.000Z&to=2024-09-20T00:00:00.000Z&currencyCode=EUR
        ///
        /// </remarks>>
        /// <param name="from">From Date Epoch (long)</param>>
        /// <param name="to">To Date Epoch (long)</param>>
        /// <param name="currencyCode">ISO 4217 currency code (string)</param>>
        /// <returns>The costs by hostpool</returns>
        [HttpGet("Costs")]
        [Authorize]
        [ProducesResponseType(typeof(HostPoolCostsDto[]), 200)]
        [ProducesResponseType(typeof(ProblemDetails), 401)]
        [ProducesResponseType(typeof(ProblemDetails), 404)]
        public async Task<IActionResult> GetCosts(long from, long to, string currencyCode = null)
        {
            logger.LogTrace("{method}:\nFrom: {from},\nTo: {to},\nCurrencyCode: {currencyCode}", nameof(GetCosts), from, to, currencyCode);
            // from and to are epoch values passed through without checks. A reversed or zero range
            // and a null currencyCode are left to GetHostPoolCosts to handle.
            var hostPoolCosts = await unitOfWork.GetHostPoolCosts(from, to, currencyCode);
            return Ok(hostPoolCosts);
        }

        /// <summary>
        /// Returns HostPool Current Data by day (period).
        /// </summary>
        /// <remarks>
        /// Sample request:
        ///
        ///     GET /HostPoolsController/CurrentData/?hostPoolId={guid}
        ///
        /// </remarks>>
        /// <param name="hostPoolId">HostPool ID</param>>
        /// <returns>List of Current Data by day (period)</returns>
        [HttpGet("CurrentData")]
        [Authorize]
        [ProducesResponseType(typeof(HostPoolCurrentActivityDto[]), 200)]
        [ProducesResponseType(typeof(ProblemDetails), 401)]
        [ProducesResponseType(typeof(ProblemDetails), 404)]
        public async Task<IActionResult> GetListOfCurrentData(string hostPoolId)
        {
            logger.LogTrace("{methodName}:\nHostPoolId: {hostPoolId}", nameof(GetListOfCurrentData), hostPoolId);
            // DateTime.Today is the server's local date, so the day boundary follows the server's
            // time zone, not the caller's.
            var hostPoolCurrentActivity = await currentDataUnitOfWork.GetCurrentDataAsync(hostPoolId, DateTime.Today);
            return Ok(hostPoolCurrentActivity);
        }
    }

    /// <summary>
    /// Each property may be left null.
    /// </summary>
    public class HostPoolData
    {
        public string? Id { get; set; }
        public string? Name { get; set; }
        public string? VirtualMachineType { get; set; }
    }
}
