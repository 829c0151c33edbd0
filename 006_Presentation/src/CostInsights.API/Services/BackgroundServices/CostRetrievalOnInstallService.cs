/*
 * Back-fills cost data once at start-up for a period around the install date read from the
 * registry. It stops without doing any work when no install date exists, the date lies in the
 * future, the cache read fails with a SQL error, or any cached entry already falls inside the
 * period. Otherwise each day of the period is retrieved in its own service scope, with a half-hour
 * pause after each day. Failed days are saved for the retry service in the same way as in the
 * daily service. ExecuteAsync does not loop, so the service finishes after one pass.
 */
using CostInsights.API.Interfaces;
using CostInsights.Domain.DTOs;
using CostInsights.Infrastructure.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Data.SqlClient;
using Serilog.Context;

namespace CostInsights.API.Services.BackgroundServices
{
    public class CostRetrievalOnInstallService : CostRetrievalService
    {
        private ILogger<CostRetrievalOnInstallService> _logger;

        public CostRetrievalOnInstallService(IServiceScopeFactory serviceScopeFactory, ILogger<CostRetrievalOnInstallService> logger) : base(serviceScopeFactory)
        {
            _logger = logger;
        }

        protected override async Task ExecuteAsync(CancellationToken cancellationToken)
        {
            Guid jobId = Guid.NewGuid();
            using (LogContext.PushProperty("JobId", jobId))
            {
                IOnInstallServiceHelper onInstallServiceHelper;
                IEnumerable<CostInsightsCacheDto> costInsightsCaches;
                ICostInsightsCacheRepository costInsightsCacheRepository;
                DateTime dateFrom;
                DateTime? dateTo;

                using (IServiceScope scope = ServiceScopeFactory.CreateScope())
                {
                    onInstallServiceHelper = scope.ServiceProvider.GetRequiredService<IOnInstallServiceHelper>();
                    // This is the install time as read from the registry and may include a time of
                    // day; later comparisons use only the date part.
                    dateTo = onInstallServiceHelper.GetOnInstallDate();

                    if (dateTo == null)
                    {
                        _logger.LogError("Cost retrieval on install service did not find an install date! Skipping on install service.");
                        return;
                    }

                    if (dateTo.Value.Date > DateTime.Today)
                    {
                        _logger.LogInformation("Cost retrieval on install service found an invalid install date {date}! Skipping on install service.", dateTo.Value.ToShortDateString());
                        return;
                    }

                    costInsightsCaches = [];
                    costInsightsCacheRepository = scope.ServiceProvider.GetRequiredService<ICostInsightsCacheRepository>();

                    try
                    {
                        var allCachedCosts = await costInsightsCacheRepository.GetAllCostInsightsCaches();
                        costInsightsCaches = allCachedCosts;
                    }
                    catch (Exception ex) when (IsDbFailure(ex, out var sqlEx))
                    {
                        _logger.LogError("An error occurred while retrieving all cost insights cache for {NameOfClass}! Error Message: {Message}", nameof(CostRetrievalOnInstallService), sqlEx!.Message);
                        return;
                    }

                    // Example: an install today gives a period from 30 days before the install
                    // time up to the install time, while an earlier install gives a period from
                    // the install date up to today.
                    dateFrom = dateTo.Value;
                    if (dateTo.Value.Date == DateTime.Today.Date)
                    {
                        dateFrom = dateTo.Value.AddDays(-30);
                    }
                    else
                    {
                        dateTo = DateTime.Today.Date;
                    }

                    // A single cached day anywhere in the period skips the whole back-fill, even
                    // when other days are missing.
                    if (costInsightsCaches.Any(c => c.DateAt.Date >= dateFrom.Date && c.DateAt.Date <= dateTo!.Value.Date))
                    {
                        _logger.LogInformation("Cost retrieval on install service found existing cached data for period between {date} - {date2}! Skipping on install service.", dateFrom.ToShortDateString(), dateTo.Value.ToShortDateString());
                        return;
                    }

                    foreach (DateTime date in dateFrom.EachDayWithinPeriod(dateTo.Value))
                    {
                        await DoWorkAsync(date.Date);
                        // The pause also follows the last day, so the service ends half an hour
                        // after its final retrieval.
                        await DelayNextExecution(cancellationToken);
                    }
                    return;
                }
            }
        }

        public override async Task DelayNextExecution(CancellationToken cancellationToken)
        {
            TimeSpan delay = TimeSpan.FromHours(0.5);

            DateTime scheduledAt = DateTime.Now.Add(delay);
            _logger.LogInformation("On Install service is scheduled at: {kind} {ScheduledTime}", scheduledAt.Kind, scheduledAt.ToString("G"));
            await Task.Delay(delay, cancellationToken);
        }

        /// <summary>
        /// Works like the daily service's DoWorkAsync: it opens a fresh scope per date and, on
        /// failure, saves the provider runtime data under the date as yyyy-MM-dd.
        /// </summary>
        public async Task<Task> DoWorkAsync(DateTime date)
        {
            using (IServiceScope scope = ServiceScopeFactory.CreateScope())
            {
                CostRetrieval = scope.ServiceProvider.GetRequiredService<ICostRetrieval>();

                _logger.LogInformation("Executing the cost retrieval on install service...");

                bool isRetrievalSuccessful = await CostRetrieval.RetrieveHostPoolsCosts(date);

                if (!isRetrievalSuccessful)
                {
                    CostRetrieval.CostsRuntimeDataLogger.SaveDataToFile(date.ToString("yyyy-MM-dd"), CostRetrieval.RuntimeDataManager.GetProvidersData());
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Checks only the exception itself and its direct inner exception, so SQL errors nested
        /// deeper are not matched.
        /// </summary>
        private static bool IsDbFailure(Exception ex, out SqlException? sqlEx)
        {
            sqlEx = ex as SqlException ?? (ex.InnerException as SqlException);
            return sqlEx != null;
        }
    }
}
