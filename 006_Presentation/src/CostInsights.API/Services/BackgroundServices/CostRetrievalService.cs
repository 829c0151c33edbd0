/*
 * Base class for the cost retrieval background services. It holds the scope factory and the
 * ICostRetrieval most recently resolved by a subclass, which is valid only inside that subclass's
 * scope.
 */
using CostInsights.API.Interfaces;

namespace CostInsights.API.Services.BackgroundServices
{
    public abstract class CostRetrievalService : BackgroundService
    {
        public IServiceScopeFactory ServiceScopeFactory { get; private set; }

        public ICostRetrieval CostRetrieval { get; set; } = null!;

        protected CostRetrievalService(IServiceScopeFactory serviceScopeFactory)
        {
            ServiceScopeFactory = serviceScopeFactory;
        }

        public abstract Task DelayNextExecution(CancellationToken cancellationToken);
    }
}
