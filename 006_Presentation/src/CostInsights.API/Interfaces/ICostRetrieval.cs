/*
 * Retrieves host pool costs for the date passed in, reports success as a bool, and exposes a
 * settable logger, runtime-data manager and unit of work.
 */
using CostInsights.Infrastructure.Interfaces;
using System;
using System.Threading.Tasks;

namespace CostInsights.API.Interfaces
{
    public interface ICostRetrieval
    {
        public ICostsRuntimeDataLogger CostsRuntimeDataLogger { get; set; }
        public IRuntimeDataManager RuntimeDataManager { get; set; }
        public IUnitOfWork UnitOfWork { get; set; }

        Task<bool> RetrieveHostPoolsCosts(DateTime yesterday);
    }
}
