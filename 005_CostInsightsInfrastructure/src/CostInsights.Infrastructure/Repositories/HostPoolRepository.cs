/*
 * Reads host pool data and returns it to callers as DTOs. GetAllAsync and GetHostPoolsByIds both
 * load the full HostPools table, and the latter keeps only rows whose Id is in the requested set.
 * GetHostPoolHosts runs a stored procedure for one provider and date and lets AutoMapper turn its
 * rows into a dictionary of string lists.
 */
using AutoMapper;
using CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;

namespace CostInsights.Infrastructure.Repositories;

public class HostPoolRepository : IHostPoolRepository
    {
        private readonly ICIDbContext _dbContext;
        private readonly IMapper _mapper;
        private readonly ILogger<HostPoolRepository> _logger;

        public HostPoolRepository(ICIDbContext dbContext, IMapper mapper, ILogger<HostPoolRepository> logger)
        {
            _dbContext = dbContext;
            _mapper = mapper;
            _logger = logger;
        }

        public async Task<List<HostPoolDto>> GetAllAsync()
        {
            var hostpools = await _dbContext.HostPools.ToListAsync();
            if (hostpools == null)
            {
                _logger.LogWarning("No Hostpool found!");
                return new List<HostPoolDto>();
            }
            else
            {
                _logger.LogTrace("Retrieved {count} resources.", hostpools.Count);
            }
            // An empty table maps to an empty list, so callers receive a list either way.
            return _mapper.Map<List<HostPoolDto>>(hostpools);
        }

        public async Task<IEnumerable<HostPoolDto>> GetHostPoolsByIds(IEnumerable<string> hostPoolId)
        {
            // The HashSet gives constant-time lookups during the filter. Its default comparer is
            // case-sensitive, so "HP1" does not match "hp1", unlike the ignore-case matching in
            // the other repositories. A null argument makes ToHashSet throw.
            HashSet<string> hostpoolsToBeRetrieved = hostPoolId.ToHashSet();
            var hostpools = await _dbContext.HostPools.ToListAsync();
            // Filtering runs in memory after the whole table is loaded. Requested ids that have no
            // matching row are simply absent from the result.
            var hostpoolsDto = _mapper.Map<List<HostPoolDto>>(hostpools.Where(hp => hostpoolsToBeRetrieved.Contains(hp.Id)));
            if (hostpoolsDto == null)
            {
                _logger.LogWarning("No Hostpool found for provided Ids! {hostPoolIds}", string.Join(",",hostPoolId));
                return new List<HostPoolDto>();
            }
            else
            {
                _logger.LogTrace("Retrieved {count} resources.", hostpools.Count);
            }
            return hostpoolsDto;
        }

        /// <summary>
        /// Retrieves host pools hosts based on the provider ID from the database for a specific date.
        /// </summary>
        public async Task<Dictionary<string, List<string>>?> GetHostPoolHosts(string providerID, DateTime dateAt)
        {
            _logger.LogTrace("Retrieving the resource Ids for provider with Id {providerID} for date {dateAt}.", providerID, dateAt.ToShortDateString());

            var rawHostPoolHosts = await _dbContext.FromSqlAsync(_dbContext.HostPoolHosts, FormattableStringFactory.Create("Execute dbo.sp_GetHostPoolHosts @hostpool_provider_id = {0}, @dateAt = {1}", providerID, dateAt));

            if (rawHostPoolHosts == null || rawHostPoolHosts.Count == 0)
            {
                _logger.LogWarning("No resources found!");
            }
            else
            {
                _logger.LogTrace("Successfully retrieved {count} resources/s!", rawHostPoolHosts.Count);
            }
            
            // How the rows group into keys and value lists is decided by the AutoMapper
            // configuration for these types.
            return _mapper.Map<Dictionary<string, List<string>>>(rawHostPoolHosts);
        }


    }
