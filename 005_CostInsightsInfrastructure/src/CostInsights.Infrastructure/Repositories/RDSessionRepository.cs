using AutoMapper;
using CostInsights.Domain.DTOs;
using CostInsights.Domain.DTOs.HostPools;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency;
using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Repositories
{
    /// <summary>
    /// Provides methods to retrieve RD session data for specific days and dates from the underlying database.
    /// </summary>
    public class RDSessionRepository : IRDSessionRepository
    {
        private readonly ICIDbContext dbContext;
        private readonly IMapper mapper;
        private readonly ILogger<RDSessionRepository> logger;

        public RDSessionRepository(ICIDbContext dbContext, IMapper mapper, ILogger<RDSessionRepository> logger)
        {
            this.dbContext = dbContext;
            this.mapper = mapper;
            this.logger = logger;
        }

        /// <summary>
        /// Retrieves RD sessions for a specified day and filters them by a collection of resource identifiers.
        /// </summary>
        /// <remarks>This method queries the underlying data source for RD sessions created on the
        /// specified day using a stored procedure. It filters the results in memory to include only those sessions
        /// associated with the provided resource IDs. If no resource IDs are provided or if no sessions are found for
        /// the specified day, the method returns an empty collection.</remarks>
        /// <param name="resourceIds">A collection of unique resource identifiers used to filter the RD sessions. Only sessions associated with
        /// these resource IDs will be included in the results.</param>
        /// <param name="dateAt">The date for which to retrieve RD sessions. Sessions created on this day will be returned, regardless of
        /// their time of day.</param>
        /// <returns>An enumerable collection of RDSessionDto objects representing the filtered RD sessions. Returns an empty
        /// collection if no sessions are found or if the resourceIds parameter is null or empty.</returns>
        public async Task<IEnumerable<RDSessionDto>> GetRDSessionsForDayAsync(IEnumerable<string> resourceIds, DateTime dateAt)
        {
            // if the resource ids are null or empty, do not bother to call the DB
            if (resourceIds == null || !resourceIds.Any())
            {
                // A null or empty id set returns before the database is queried, so the stored
                // procedure never runs for it.
                logger.LogWarning("No VM Ids provided to retrieve the RDSessions!");

                return [];
            }

            // Only the log uses the current culture's short date. The full DateTime, including its
            // time part, is what goes to the procedure.
            logger.LogTrace("Retrieving all RD Sessions for the day {date}", dateAt.ToShortDateString());

            // we are calling a sp GetRDSessionsForADay
            var rdSessions = await dbContext.FromSqlAsync(
                dbContext.RDSessions,
                $"Execute dbo.sp_GetRDSessionsForADay @DateAt = {dateAt}"
            );

            // An empty result is only logged. Execution continues and an empty list is returned.
            if (rdSessions.Count == 0)
            {
                logger.LogWarning("No RD Sessions found!");
            }
            else
            {
                logger.LogTrace("Retrieved {count} RD Sessions.", rdSessions.Count);
            }

            logger.LogTrace("Filtering RD Sessions, retrieveing only for {count} resources: {resourceIds}",
                resourceIds.Count(), resourceIds.LogAzureIdCollection());

            // filter received sessions by resourceIds
            List<RDSessionDto> filteredSessions = [];
            foreach (var session in rdSessions)
            {
                // Enumerable.Contains uses default string equality, so ids must match MachineId
                // exactly, including case. A null MachineId matches only a null entry.
                if (resourceIds.Contains(session.MachineId!))
                {
                    // Only matched sessions are mapped. The rest of the day's rows are dropped
                    // after being loaded.
                    filteredSessions.Add(mapper.Map<RDSessionDto>(session));
                }
            }

            return filteredSessions;
        }

        public async Task<List<HostPoolCurrentActivityDto>> GetCurrentDataAsync(string hostPoolId)
        {
            // hostPoolId is passed positionally, so it binds to the procedure's first parameter.
            var currentActivity = await dbContext.FromSqlAsync(
                dbContext.HostPoolCurrentActivity,
                $"Execute dbo.sp_GetControlCurrentActivityTable {hostPoolId}"
            );

            return mapper.Map<List<HostPoolCurrentActivityDto>>(currentActivity);
        }

        public async Task<List<HostPoolDailyActivityDto>> GetHostPoolDailyActivityAsync(string hostPoolId, DateTime? dateAt)
        {
            // Parameters are named here, so their order in the text does not have to follow the
            // procedure's declaration.
            var hostPoolDailyActivity = await dbContext.FromSqlAsync(
                dbContext.HostPoolDailyActivity,
                $"Execute dbo.sp_GetControlDailyActivityTable @HostPoolId = {hostPoolId}, @DateAt = {dateAt}"
            );

            // The whole list is mapped, and an empty result gives an empty list.
            return mapper.Map<List<HostPoolDailyActivityDto>>(hostPoolDailyActivity);
        }
    }
}
