/*
 * Loads the host pool actions recorded for one day and keeps only those for the machines a caller
 * names. GetHostPoolActionsForDay calls a stored procedure through ICIDbContext with the date and
 * logs how many rows came back. It then filters those rows in memory by MachineId and maps each
 * kept row to HostPoolActionDto with AutoMapper. No state is kept between calls.
 */
using AutoMapper;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate;
using System.Runtime.CompilerServices;

namespace CostInsights.Infrastructure.Repositories;

public class HostPoolActionRepository : IHostPoolActionRepository
    {
        private readonly ICIDbContext _dbContext;
        private readonly IMapper _mapper;
        private readonly ILogger<HostPoolActionRepository> _logger;

        public HostPoolActionRepository(ICIDbContext dbContext, IMapper mapper, ILogger<HostPoolActionRepository>logger)
        {
            _dbContext = dbContext;
            _mapper = mapper;
            _logger = logger;
        }

        /// <summary>
        /// Retrieves host pool actions from the database for a specific date and maps them to HostPoolActionDto.
        /// Logs information, retrieval status, and time taken.
        /// </summary>
        /// <param name="dateAt">The date for which to retrieve host pool actions.</param>
        public async Task<IEnumerable<HostPoolActionDto>> GetHostPoolActionsForDay(IEnumerable<string> resourceIds, DateTime dateAt)
        {
            //check if resourceIds collection is null or empty
            if (resourceIds == null || !resourceIds.Any())
            {
                _logger.LogWarning("No resource Ids provided to retrieve Hostpool actions!");
                // Null or empty ids return an empty array without touching the database, so
                // callers get an empty sequence rather than null.
                return Array.Empty<HostPoolActionDto>();
            }

            _logger.LogTrace("Retrieving Hostpool actions for the day {date}", dateAt.ToShortDateString());
            // The date travels as a FormattableString argument, apart from the SQL text. The
            // procedure is not told which machines are wanted, so every action for the day is
            // fetched and then narrowed below.
            var rawHostpoolActions = await _dbContext.FromSqlAsync(_dbContext.HostPoolActions, FormattableStringFactory.Create("Execute dbo.sp_GetHostPoolActionsForADay @DateAt = {0}", dateAt));
            if (rawHostpoolActions.Count == 0)
            {
                _logger.LogWarning("No Hostpool actions found!");
            }
            else
            {
                _logger.LogTrace("Retrieved {count} hostpool actions.", rawHostpoolActions?.Count);
            }
            _logger.LogTrace("Filtering Hostpool actions, retrieveing only for {count} resources: {resourceIds}",
                resourceIds.Count(), resourceIds.LogAzureIdCollection());

            List<HostPoolActionDto> hostPoolActions = new List<HostPoolActionDto>();
            // Each action is kept when its MachineId equals any requested id under ordinal
            // ignore-case rules. With ids ["vm-1"], an action for "VM-1" is kept and one for
            // "vm-2" is dropped.
            foreach (var hpa in rawHostpoolActions)
            {
                //for the assigned resource Ids
                if (resourceIds.Any(vm => vm.Equals(hpa.MachineId, StringComparison.OrdinalIgnoreCase)))
                {
                    //add conversion
                    hostPoolActions.Add(_mapper.Map<HostPoolActionDto>(hpa));
                }
            }
            if(hostPoolActions == null|| hostPoolActions.Count == 0)
            {
                _logger.LogWarning("No Hostpool actions found for machines!");
            }
            else
            {
                _logger.LogTrace("Retrieved {count} hostpool actions for machines.", hostPoolActions?.Count);
            }
            return hostPoolActions;

        }
    }
