/*
 * Decrypts provider data by handing the hash id and the encrypted bytes to a database stored
 * procedure. It returns the first row the procedure produces as DecryptedProviderData. Empty input
 * and an empty result both yield a new, empty DecryptedProviderData instead of null.
 */
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Data;
using System.Runtime.CompilerServices;

namespace CostInsights.Infrastructure.Repositories;

public class ProviderDecryptionRepository : IProviderDecryptionRepository
    {
        private readonly ICIDbContext _dbContext;
        private readonly ILogger<ProviderDecryptionRepository> _logger;

        public ProviderDecryptionRepository(ICIDbContext dbContext, ILogger<ProviderDecryptionRepository> logger)
        {
            _dbContext = dbContext;
            _logger = logger;
        }

        public DecryptedProviderData DecryptData(string hashId, byte[] encryptedData)
        {
            _logger.LogTrace("Decrypting data of length {encryptedDataLength} with hashId: {hasId}", encryptedData?.Length ?? 0, hashId);

            if (encryptedData == null || encryptedData.Length == 0)
            {
                _logger.LogWarning("No encrypted data was given!");
                return new DecryptedProviderData();
            }

            // Explicit SqlParameter objects fix the types as NVarChar and VarBinary. They are
            // passed as format arguments, so the values stay out of the SQL text.
            var providerId = new SqlParameter("@Id", SqlDbType.NVarChar)
            {
                Value = hashId
            };

            var data = new SqlParameter("@Data", SqlDbType.VarBinary)
            {
                Value = encryptedData
            };

            // The call is synchronous. Only the first returned row is used, and any others are
            // ignored.
            var result = _dbContext.FromSql(_dbContext.DecryptedProviderData,FormattableStringFactory.Create("Execute dbo.DecryptProvData @Id = {0}, @Data = {1}", providerId, data))?.FirstOrDefault();
            if (result == null)
            {
                _logger.LogWarning("Decryption returned no data!");
                return new DecryptedProviderData();
            }
            else
            {
                return result;
            }
        }
    }
