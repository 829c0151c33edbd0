/*
 * Every three hours, retries each date whose failed retrieval was saved to a runtime data file.
 * For each saved date it restores the stored provider data into the runtime data manager and runs
 * the retrieval again. On success the file is deleted; on failure the file is saved again with the
 * current provider's retry count raised. All dates in one pass share a single service scope, and a
 * 30-second pause separates consecutive dates.
 */
using CostInsights.API.Interfaces;
using CostInsights.Domain.DTOs;
using Serilog.Context;

namespace CostInsights.API.Services.BackgroundServices
{
    public class CostRetrievalRetryService : CostRetrievalService
    {
        private ILogger<CostRetrievalRetryService> _logger;

        public CostRetrievalRetryService(IServiceScopeFactory serviceScopeFactory, ILogger<CostRetrievalRetryService> logger) : base(serviceScopeFactory)
        {
            _logger = logger;
        }

        protected override async Task ExecuteAsync(CancellationToken cancellationToken)
        {
            while (cancellationToken.IsCancellationRequested == false)
            {
                Guid jobId = Guid.NewGuid();
                using (LogContext.PushProperty("JobId", jobId))
                {
                    await DelayNextExecution(cancellationToken);
                    await ProcessDataFiles(cancellationToken);
                }
            }
        }

        public override async Task DelayNextExecution(CancellationToken cancellationToken)
        {
            TimeSpan delay = TimeSpan.FromHours(3);

            DateTime scheduledAt = DateTime.Now.Add(delay);
            _logger.LogInformation("Retry service is scheduled at: {kind} {ScheduledTime}", scheduledAt.Kind, scheduledAt.ToString("G"));
            await Task.Delay(delay, cancellationToken);
        }

        private async Task<Task> ProcessDataFiles(CancellationToken cancellationToken)
        {
            using (IServiceScope scope = ServiceScopeFactory.CreateScope())
            {
                CostRetrieval = scope.ServiceProvider.GetRequiredService<ICostRetrieval>();

                var retryDateList = CostRetrieval.CostsRuntimeDataLogger.LoadDataDatesToList();
                // An empty list ends the pass until the next three-hour wait.
                if (retryDateList.Count == 0)
                {
                    _logger.LogInformation("No cost retrieval failures were found.");
                    return Task.CompletedTask;
                }

                _logger.LogInformation("{count} failed cost retrievals were detected.", retryDateList.Count);

                int counter = 0;
                foreach (var retryDate in retryDateList)
                {
                    _logger.LogInformation("Checking {counter}/{total} failed cost retrievals....", ++counter, retryDateList.Count);

                    // The list holds dates in the yyyy-MM-dd form written by SaveDataToFile; an
                    // entry in any other shape makes ParseExact throw a FormatException.
                    DateTime dt = DateTime.ParseExact(retryDate, "yyyy-MM-dd", null);
                    Dictionary<string, ProviderRuntimeData>? providersData = CostRetrieval.CostsRuntimeDataLogger.LoadDataFromFile(dt.ToString("yyyy-MM-dd"));
                    if (providersData == null)
                    {
                        _logger.LogWarning("No runtime data was found for the retry date: {retryDate}", dt.ToString("yyyy-MM-dd"));
                        _logger.LogWarning("Skipping to the next retry date...");
                        continue;
                    }

                    // Restores the saved provider state before the retry, so the manager starts
                    // from the data recorded when the retrieval failed.
                    CostRetrieval.RuntimeDataManager.LoadAllProvidersRuntimeData(providersData);
                    await DoWorkAsync(dt);

                    // Compares the date strings, so no pause follows the last date in the list.
                    if (retryDate != retryDateList.Last())
                    {
                        await Task.Delay(30_000, cancellationToken);
                    }
                }

                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Relies on ProcessDataFiles having set CostRetrieval inside a scope that is still open;
        /// this method creates no scope of its own.
        /// </summary>
        public async Task<Task> DoWorkAsync(DateTime date)
        {
            _logger.LogInformation("Executing the cost retrieval retry service...");
            bool isRetrievalSuccessful = await CostRetrieval.RetrieveHostPoolsCosts(date);
            if (!isRetrievalSuccessful)
            {
                // Only the provider the manager marks as current has its retry count raised, and
                // nothing is raised when there is no current provider.
                CostRetrieval.RuntimeDataManager.GetCurrentProviderData()?.IncrementRetryCount();
                CostRetrieval.CostsRuntimeDataLogger.SaveDataToFile(date.ToString("yyyy-MM-dd"), CostRetrieval.RuntimeDataManager.GetProvidersData());
            }
            else
            {
                _logger.LogInformation("All previous failures have been resolved when retrieving the host pool costs.");
                CostRetrieval.CostsRuntimeDataLogger.DeleteDataFile(date.ToString("yyyy-MM-dd"));
            }

            return Task.CompletedTask;
        }
    }
}
