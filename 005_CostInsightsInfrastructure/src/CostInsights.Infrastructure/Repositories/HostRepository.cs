/*
 * Looks up hosts by their Azure ids. GetHostsByAzureIds loads every row of the Hosts table and
 * keeps those whose AzureId matches a requested id after both sides are lower-cased. It then maps
 * the kept rows to HostDto.
 */
using AutoMapper;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.DTOs;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Repositories;

public class HostRepository : IHostRepository
    {
        private readonly CostInsightsContext _dbContext;
        private readonly IMapper _mapper;
        private readonly ILogger<HostRepository> _logger;

        public HostRepository(CostInsightsContext dbContext, IMapper mapper, ILogger<HostRepository> logger)
        {
            _dbContext = dbContext;
            _mapper = mapper;
            _logger = logger;
        }


        public async Task<IEnumerable<HostDto>?> GetHostsByAzureIds(IEnumerable<string>? azureIds)
        {
            _logger.LogTrace("Retrieving hosts from DB with AzureIds: {azureIds}.", azureIds?.LogAzureIdCollection());
            var rawHosts = await _dbContext.Hosts.ToListAsync();
            if (rawHosts == null || rawHosts.Count == 0)
            {
                _logger.LogWarning("No hosts found in DB.");
            }
            // A null id collection makes the predicate false for each row, so the result is empty
            // rather than an exception. Matching "Host-A" against "host-a" succeeds because both
            // are lower-cased.
            var hosts = _mapper.Map<IEnumerable<HostDto>?>(rawHosts.Where(h => azureIds != null && azureIds.Any(aid => h.AzureId.ToLower() == aid.ToLower())));
            if (hosts == null || !hosts.Any())
            {
                _logger.LogWarning("No hosts found for provided Azure Ids.");
            }
            else
            {
                _logger.LogTrace("Retrieved {count} hosts.", hosts.Count());
            }
            // Callers get an empty sequence when nothing matches; the warnings above only log.
            return hosts;
        }
    }
