/*
 * Builds a host pool's cost summary for a period by folding in one cached daily record at a time,
 * converted by an exchange rate. CalculateHostPoolCosts adds each converted amount to the running
 * totals and keeps the highest daily host and user counts. It then recomputes cost per user and
 * calls CalculateCostsPerDay, which appends one per-user point and one pool-cost point for that
 * record's date. Totals accumulate across calls, so one instance collects every day of a pool.
 */
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Domain.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace CostInsights.Domain.DTOs.HostPools
{
    public class HostPoolCostsDto
    {
        public string Id { get; set; }
        public string VirtualMachineType { get; set; }
        public decimal HostPoolCost { get; set; }
        public decimal ComputeCost { get; set; }
        public decimal StorageCost { get; set; }
        public decimal NetworkCost { get; set; }
        public decimal RASCurrentSavings { get; set; }
        public decimal RASPotentialSavings { get; set; }
        public decimal TotalCostPerUser { get; set; }
        public decimal InfrastructureCost { get; set; }
        public uint MaxNoOfSessionHosts { get; set; }
        public uint MaxNoOfActiveUsers { get; set; }
        public string CurrencyCode { get; set; }
        public List<DataPlotPointDto> UsersCostsPerDay { get; set; }
        public List<DataPlotPointDto> HostPoolCostsPerDay { get; set; }

        public void CalculateHostPoolCosts(CostInsightsCacheDto cache, CurrencyExchangeRate exchangeRate, ILogger logger, int roundingDecimals = 6)
        {
            logger.LogTrace("Calculating Hostpool {HostPoolId} costs\nfrom cache {cacheId}\nwith exchange rate: {exchangeRate}.", cache.HostPoolId, cache.Id, exchangeRate.LogObject());
            VirtualMachineType ??= cache.VirtualMachineType;
            // The cache's VM type is appended, comma-separated, unless the text already contains
            // it: A, then B, then A again gives "A, B".
            if (!VirtualMachineType.Contains(cache.VirtualMachineType)) VirtualMachineType = $"{VirtualMachineType}, {cache.VirtualMachineType}";
            // Each amount is converted and rounded before it is added, so the totals are sums of
            // rounded values; 10.1234567 at rate 1 adds 10.123457 with six decimals.
            HostPoolCost += Math.Round(cache.Cost * exchangeRate.ExchangeRate, roundingDecimals);
            ComputeCost += Math.Round(cache.ComputeCost * exchangeRate.ExchangeRate, roundingDecimals);
            StorageCost += Math.Round(cache.StorageCost * exchangeRate.ExchangeRate, roundingDecimals);
            NetworkCost += Math.Round(cache.NetworkCost * exchangeRate.ExchangeRate, roundingDecimals);
            RASCurrentSavings += Math.Round(cache.RASCurrentSavings * exchangeRate.ExchangeRate, roundingDecimals);
            RASPotentialSavings += Math.Round(cache.RASPotentialSavings * exchangeRate.ExchangeRate, roundingDecimals);
            InfrastructureCost += Math.Round(cache.InfrastructureCost * exchangeRate.ExchangeRate, roundingDecimals);
            // Session and user counts keep the largest daily value seen rather than a sum.
            MaxNoOfSessionHosts = MaxNoOfSessionHosts > cache.TotalNumberOfSessions ? MaxNoOfSessionHosts : cache.TotalNumberOfSessions;
            MaxNoOfActiveUsers = MaxNoOfActiveUsers > cache.TotalNumberOfUsers ? MaxNoOfActiveUsers : cache.TotalNumberOfUsers;
            // Cost per user divides the running total by that peak: 120 over a peak of 8 users
            // gives 15, and zero users gives 0 instead of dividing by zero.
            TotalCostPerUser = Math.Round(MaxNoOfActiveUsers == 0 ? 0 : HostPoolCost / MaxNoOfActiveUsers, roundingDecimals);

            CalculateCostsPerDay(cache, exchangeRate, logger, roundingDecimals);
        }

        public void CalculateCostsPerDay(CostInsightsCacheDto cache, CurrencyExchangeRate exchangeRate, ILogger logger, int roundingDecimals = 6)
        {
            logger.LogTrace("Calculating costs per day\nfrom cache {cacheId}\nwith exchange rate: {exchangeRate}.", cache.Id, exchangeRate.LogObject());
            DataPlotPointDto plotPoint;
            if (UsersCostsPerDay == null) UsersCostsPerDay = [];
            // Per-user cost uses that day's own user count rather than the peak, and falls to 0
            // when the day has no users.
            plotPoint = new DataPlotPointDto
            {
                Date = cache.DateAt,
                Cost = Math.Round(((cache.TotalNumberOfUsers == 0 ? 0 : cache.Cost / cache.TotalNumberOfUsers) * exchangeRate.ExchangeRate), roundingDecimals)
            };
            logger.LogTrace("Added Users Cost:\n{plotPoint}", plotPoint.LogObject());
            UsersCostsPerDay.Add(plotPoint);
            if (HostPoolCostsPerDay == null) HostPoolCostsPerDay = [];
            plotPoint = new DataPlotPointDto
            {
                Date = cache.DateAt,
                Cost = Math.Round(cache.Cost * exchangeRate.ExchangeRate, roundingDecimals)
            };
            logger.LogTrace("Added Hostpool Cost:\n{plotPoint}", plotPoint.LogObject());
            HostPoolCostsPerDay.Add(plotPoint);
        }

    }
}
