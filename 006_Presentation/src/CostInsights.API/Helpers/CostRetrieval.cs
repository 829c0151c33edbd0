/*
 * Runs cost insight creation for one date through the unit of work and reduces the outcome to a
 * bool for the background services. The runtime data logger and manager are taken from that same
 * unit of work, so the completed tasks and provider data they report belong to that run. A thrown
 * exception returns false without changing the retrieval status, while a false result sets the
 * status to PartialFailure. Callers save provider data whenever false is returned.
 */
using CostInsights.API.Interfaces;
using CostInsights.Domain.Enums;
using CostInsights.Infrastructure.Interfaces;

namespace CostInsights.API.Helpers
{
    public class CostRetrieval : ICostRetrieval
    {
        private ILogger<CostRetrieval> _logger = null!;

        public IUnitOfWork UnitOfWork { get; set; } = null!;

        public ICostsRuntimeDataLogger CostsRuntimeDataLogger { get; set; } = null!;

        public IRuntimeDataManager RuntimeDataManager { get; set; } = null!;

        public CostRetrieval(ILogger<CostRetrieval> logger, IUnitOfWork unitOfWork)
        {
            _logger = logger;
            UnitOfWork = unitOfWork;
            CostsRuntimeDataLogger = unitOfWork.CostsRuntimeDataLogger;
            RuntimeDataManager = unitOfWork.RuntimeDataManager;
        }

        public async Task<bool> RetrieveHostPoolsCosts(DateTime yesterday)
        {
            _logger.LogInformation("Starting process for date: {Date}", yesterday.ToShortDateString());

            bool retrieveResult;

            try
            {
                bool result = await UnitOfWork.CreateCostInsight(yesterday);
                retrieveResult = result;
            }
            catch (Exception ex)
            {
                // Logs the tasks finished before the exception, which shows how far the run got.
                _logger.LogInformation("A failure has occured when retrieving the host pool costs. The tasks completed so far: {CompletedTasks}", RuntimeDataManager.GetCompletedTasks());
                _logger.LogError(ex, "Error: {ErrorMessage}", ex.Message);
                return false;
            }

            if (retrieveResult)
            {
                return true;
            }

            _logger.LogWarning("Not all providers were calculated properly! The tasks completed so far: {CompletedTasks}", RuntimeDataManager.GetCompletedTasks());

            RuntimeDataManager.UpdateCostRetrievalStatus(CostRetrievalStatus.PartialFailure);

            return false;
        }
    }
}
