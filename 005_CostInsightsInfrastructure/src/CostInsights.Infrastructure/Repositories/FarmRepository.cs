/*
 * Reads farm records from CostInsightsContext. GetFarms loads the whole Farms table and maps it to
 * FarmDto. GetPublicKey reads the key stored on the first farm row and turns its escaped text into
 * real backslashes and line breaks.
 */
using CostInsights.Domain.DTOs;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.Extensions;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.EntityFrameworkCore;
using CostInsights.Infrastructure.Persistency;
using Microsoft.Extensions.Logging;
using AutoMapper;

namespace CostInsights.Infrastructure.Repositories;

public class FarmRepository : IFarmRepository
    {
        private readonly CostInsightsContext _dbContext;
        private readonly IMapper _mapper;
        private readonly ILogger<FarmRepository> _logger;

        public FarmRepository(CostInsightsContext dbContext, IMapper mapper, ILogger<FarmRepository> logger)
        {
            _dbContext = dbContext;
            _mapper = mapper;
            _logger = logger;
        }

        public async Task<List<FarmDto>> GetFarms()
        {
            var farms = await _dbContext.Farms.ToListAsync();
            if (farms == null || farms.Count == 0)
            {
                _logger.LogWarning("No farms found!");
            }
            else
            {
                _logger.LogTrace("Farms retrieved!");
            }
            // An empty table still maps to an empty list; the warning above only logs.
            var farmsMapped = _mapper.Map<List<FarmDto>>(farms);

            return farmsMapped;
        }

        public async Task<string?> GetPublicKey()
        {
            _logger.LogTrace("Retrieving the public key for farm");
            //retrieved unparsed public key
            var farmWithKeys = await _dbContext.Farms?.FirstOrDefaultAsync();

            //if no data was found > return
            if (string.IsNullOrEmpty(farmWithKeys?.PublicKey))
            {
                _logger.LogWarning("No farm public key found in the database.");
                // Null or empty key text gives null, so callers must handle a missing key.
                return null;
            }

            //if data was found > continue to unparse the public key
            var farmPublicKey = farmWithKeys.PublicKey?
                .Replace("\\\\", "\\")
                .Replace("\\n", "\n");
            _logger.LogTrace("The farm's public key was wfound.");

            // The order of the replacements matters: doubled backslashes become single ones first,
            // then backslash-n pairs become newlines. For stored text a\\nb, the first step gives
            // a\nb and the second a real line break.
            return farmPublicKey;
        }
    }
