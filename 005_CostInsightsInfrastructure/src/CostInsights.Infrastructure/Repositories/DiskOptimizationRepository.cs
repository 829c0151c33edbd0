/*
 * Fetches the disk optimization state for one day and narrows it to a set of disks the caller
 * names. GetDiskOptimizationsAsync runs a stored procedure through the ICIDbContext with only the
 * date, then keeps the rows whose DiskId matches one of the requested ids. It maps each kept row
 * to DiskOptimizationDto with AutoMapper. The class keeps no state between calls.
 */
using AutoMapper;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.DTOs;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;

namespace CostInsights.Infrastructure.Repositories;

public class DiskOptimizationRepository : IDiskOptimizationRepository
    {
        private readonly ICIDbContext _dbContext;
        private readonly IMapper _mapper;
        private readonly ILogger<DiskOptimizationRepository> _logger;

        public DiskOptimizationRepository(ICIDbContext dbContext, IMapper mapper, ILogger<DiskOptimizationRepository> logger)
        {
            _dbContext = dbContext;
            _mapper = mapper;
            _logger = logger;
        }

        /// <summary>
        /// Retrieves disk optimizations from the database for a given date and maps them to the corresponding DTO.
        /// </summary>
        public async Task<IList<DiskOptimizationDto>> GetDiskOptimizationsAsync(IEnumerable<string> diskResourceIds, DateTime dateAt)
        {
            // Check if resource IDs are provided
            if (diskResourceIds == null || !diskResourceIds.Any())
            {
                // A null or empty id list returns an empty list before the database is queried,
                // since no row could pass the filter below anyway.
                _logger.LogWarning("No disk resource Ids provided to retrieve disk optimizations!");
                return new List<DiskOptimizationDto>();
            }

            _logger.LogTrace("Retrieving disk optimizations for date: {dateAt}.", dateAt.ToShortDateString());

            // The date is an argument of a FormattableString built by FormattableStringFactory, so
            // it reaches FromSqlAsync apart from the SQL text. The procedure is not told which
            // disks are wanted, so filtering by disk happens in memory afterwards.
            var rawDiskOptimizations = await _dbContext.FromSqlAsync(_dbContext.DiskOptimization, FormattableStringFactory.Create("Execute dbo.sp_GetDiskOptimizationStateForDay @DateAt = {0}", dateAt));

            if (rawDiskOptimizations.Count == 0)
            {
                _logger.LogWarning("No disk optimizations found for date: {dateAt}.", dateAt.ToShortDateString());
            }
            else
            {
                _logger.LogTrace("Retrieved {Count} disk optimizations.", rawDiskOptimizations.Count);
            }

            _logger.LogTrace("Filtering Disk Optimizations, retrieveing only for {count} disks: {diskIds}", diskResourceIds.Count(), diskResourceIds.LogAzureIdCollection());
            var diskOptimizations = new List<DiskOptimizationDto>();

            foreach (var diskOptimization in rawDiskOptimizations)
            {
                // Filter by the provided disk resource IDs
                if (diskResourceIds.Any(d => d.Equals(diskOptimization.DiskId, StringComparison.OrdinalIgnoreCase)))
                {
                    // Matching is ordinal and ignores case, so a requested id "disk-A" keeps a row
                    // whose DiskId is "DISK-a". Each row scans the whole id list, so the cost
                    // grows with rows times ids.
                    diskOptimizations.Add(_mapper.Map<DiskOptimizationDto>(diskOptimization));
                }
            }

            if (diskOptimizations.Count == 0)
            {
                _logger.LogWarning("No disk optimizations found for disks.");
            }
            else
            {
                _logger.LogTrace("Retrieved {Count} disk optimizations for disks.", diskOptimizations.Count);
            }

            return diskOptimizations;
        }
    }
