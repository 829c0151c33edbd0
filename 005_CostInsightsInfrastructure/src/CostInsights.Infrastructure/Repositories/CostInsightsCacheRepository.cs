/*
 * Stores and reads cached cost-insight records through the Entity Framework context, converting
 * between entities and DTOs with AutoMapper. Writes are keyed by host pool and date: they update
 * the existing row or add a new one. Reads return either every row or the rows within a date
 * range.
 */
using AutoMapper;
using CostInsights.Domain;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.DTOs;
using CostInsights.Infrastructure.Extensions;
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Data;
using System.Threading.Tasks;

namespace CostInsights.Infrastructure.Repositories;
public class CostInsightsCacheRepository(CostInsightsContext dbContext, IMapper mapper,
    ILogger<CostInsightsCacheRepository> logger) : ICostInsightsCacheRepository
{
    private readonly CostInsightsContext _dbContext = dbContext;
    private readonly IMapper _mapper = mapper;
    private readonly ILogger<CostInsightsCacheRepository> _logger = logger;

    public async Task AddOrUpdate(CostInsightsCacheDto costInsightsCacheDto)
    {
        // The host pool id and the date together identify a cache row, and the first row that
        // matches is the one updated.
        var dbCostInsights = await _dbContext.CostInsightsCache.FirstOrDefaultAsync(c => c.HostPoolId == costInsightsCacheDto.HostPoolId &&
            c.DateAt == costInsightsCacheDto.DateAt);

        if (dbCostInsights is not null)
        {
            // Mapping onto the tracked entity copies the DTO's values into it. This method only
            // stages the change in the context and never calls SaveChanges.
            _mapper.Map(costInsightsCacheDto, dbCostInsights);
            _dbContext.CostInsightsCache.Update(dbCostInsights);
        }
        else
        {
            var newDbCostInsights = _mapper.Map<CostInsightsCache>(costInsightsCacheDto);
            await _dbContext.CostInsightsCache.AddAsync(newDbCostInsights);
        }
    }

    public async Task AddOrUpdateRange(IEnumerable<CostInsightsCacheDto> costInsightsCaches)
    {
        // Each item is awaited in turn because a single DbContext cannot run several operations at
        // once.
        foreach (var costInsights in costInsightsCaches)
        {
            await AddOrUpdate(costInsights);
        }
    }

    public async Task<IEnumerable<CostInsightsCacheDto>?> GetAllCostInsightsCaches()
    {
        var entities = await _dbContext.CostInsightsCache.ToListAsync();
        if (null == entities)
        {
            _logger.LogWarning("No cost insights cache found");
            return null;
        }
        return _mapper.Map<List<CostInsightsCacheDto>>(entities);
    }

    public async Task<IEnumerable<CostInsightsCacheDto>?> GetCostInsightsCaches(DateTime? dateTimeFrom, DateTime? dateTimeTo)
    {
        // Both bounds are inclusive, and the rows come back ordered newest date first.
        var entities = await _dbContext.CostInsightsCache
            .Where(cic => cic.DateAt <= dateTimeTo && cic.DateAt >= dateTimeFrom)
            .OrderByDescending(cic => cic.DateAt)
            .ToListAsync();

        if (null == entities)
        {
            _logger.LogWarning("No cost insights cache found");
            return null;
        }
        return _mapper.Map<List<CostInsightsCacheDto>>(entities);
    }
}
