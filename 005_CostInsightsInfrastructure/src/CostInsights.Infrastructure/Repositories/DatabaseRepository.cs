/*
 * Reports whether the injected CostInsightsContext can currently reach its database, returning EF
 * Core's CanConnect answer as a plain true or false.
 */
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency;

namespace CostInsights.Infrastructure.Repositories;

public class DatabaseRepository : IDatabaseRepository
    {
        private CostInsightsContext _dbContext;

        public DatabaseRepository(CostInsightsContext dbContext)
        {
            _dbContext = dbContext;
        }

        public bool IsDatabaseConnected()
        {
            return _dbContext.Database.CanConnect();
        }
    }
