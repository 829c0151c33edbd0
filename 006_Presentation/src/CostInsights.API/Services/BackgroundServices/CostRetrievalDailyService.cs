/*
 * Runs the cost retrieval once a day at a configured UTC time of day. Each cycle gets its own
 * JobId, waits for the next scheduled time, and then retrieves costs for two days ago and for
 * yesterday, in that order. Each date runs in a fresh service scope, and a failed date has its
 * provider runtime data saved to a dated file that the retry service picks up. Settings are read
 * through an options monitor, so a changed retrieval time applies from the next cycle.
 */
using Microsoft.Extensions.Options;
using CostInsights.Domain.DTOs.CostInsightsSettings;
using CostInsights.API.Interfaces;
using Serilog.Context;

namespace CostInsights.API.Services.BackgroundServices
{
    public class CostRetrievalDailyService : CostRetrievalService
    {
        private IOptionsMonitor<CostInsightsSettings> _optionsMonitor;
        private ILogger<CostRetrievalDailyService> _logger;

        public CostRetrievalDailyService(IOptionsMonitor<CostInsightsSettings> optionsMonitor, IServiceScopeFactory serviceScopeFactory, ILogger<CostRetrievalDailyService> logger) : base(serviceScopeFactory)
        {

            _optionsMonitor = optionsMonitor;
            _logger = logger;
        }

        protected override async Task ExecuteAsync(CancellationToken cancellationToken)
        {
            while (cancellationToken.IsCancellationRequested == false)
            {
                Guid jobId = Guid.NewGuid();
                using (LogContext.PushProperty("JobId", jobId))
                {
                    // If cancellation happens during the wait, Task.Delay throws, and that ends
                    // the loop.
                    await DelayNextExecution(cancellationToken);

                    DateTime yesterday = DateTime.Today.AddDays(-1);
                    DateTime twoDaysAgo = yesterday.AddDays(-1);

                    await DoWorkAsync(twoDaysAgo.Date);
                    await DoWorkAsync(yesterday.Date);
                }
            }
        }

        public override async Task DelayNextExecution(CancellationToken cancellationToken)
        {
            RetrievalTimeConfig retrievalTimeConfig = _optionsMonitor.CurrentValue.Azure.RetrievalTime;
            TimeSpan retrievalTime = retrievalTimeConfig.ValidateAzureTime(_logger);

            DateTime nowUtc = DateTime.Now.ToUniversalTime();
            _logger.LogTrace("Now: {nowKind} {now}", nowUtc.Kind, nowUtc.ToString("u"));

            // Example: at 14:00 UTC with a 02:00 retrieval time, today's 02:00 has already passed,
            // so the run moves to 02:00 tomorrow and the delay is twelve hours.
            DateTime nextRunUtc = nowUtc.Date.Add(retrievalTime);
            _logger.LogTrace("Next Run: {nextRunKind} {nextRun}", nextRunUtc.Kind, nextRunUtc.ToString("u"));

            DateTime nextRunLocal = nextRunUtc.ToLocalTime();

            if (nowUtc > nextRunUtc)
            {
                nextRunLocal = nextRunLocal.AddDays(1);
            }

            _logger.LogTrace("Next Run: {nextRunKind} {nextRun}", nextRunLocal.Kind, nextRunLocal.ToString("G"));

            TimeSpan delay = nextRunLocal - nowUtc.ToLocalTime();
            _logger.LogTrace("Delay: {delay}", delay.ToString());

            _logger.LogInformation("Daily cost retrieval service is scheduled at: {nextRunKind} {scheduledTime}", nextRunLocal.Kind, nextRunLocal.ToString("G"));
            await Task.Delay(delay, cancellationToken);
        }

        public async Task<Task> DoWorkAsync(DateTime yesterday)
        {
            using (IServiceScope scope = ServiceScopeFactory.CreateScope())
            {
                // This is stored in the shared base property, but the instance belongs to this
                // scope and must not be used after the scope ends.
                CostRetrieval = scope.ServiceProvider.GetRequiredService<ICostRetrieval>();

                _logger.LogInformation("Executing the cost retrieval daily service...");

                bool isRetrievalSuccessful = await CostRetrieval.RetrieveHostPoolsCosts(yesterday);

                if (!isRetrievalSuccessful)
                {
                    // The date is written as yyyy-MM-dd, which is the key the retry service parses
                    // back.
                    CostRetrieval.CostsRuntimeDataLogger.SaveDataToFile(yesterday.ToString("yyyy-MM-dd"), CostRetrieval.RuntimeDataManager.GetProvidersData());
                }
            }
            return Task.CompletedTask;
        }
    }
}
