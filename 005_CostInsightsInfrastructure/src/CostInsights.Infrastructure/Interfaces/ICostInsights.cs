/*
 * Database context contract exposing Entity Framework Core sets for hosts, host pools and their
 * activity, the cost cache, disk optimization, actions, sessions, providers, farms and decrypted
 * provider data.
 */
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate;
using Microsoft.EntityFrameworkCore;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface ICIDbContext
    {
        DbSet<Host> Hosts { get; }
        DbSet<HostPool> HostPools { get; }
        DbSet<HostPoolCurrentActivity> HostPoolCurrentActivity { get; }
        DbSet<HostPoolDailyActivity> HostPoolDailyActivity { get; }
        DbSet<CostInsightsCache> CostInsightsCache { get; }
        DbSet<DiskOptimization> DiskOptimization { get; }
        DbSet<HostPoolAction> HostPoolActions { get; }
        DbSet<RDSession> RDSessions { get; }
        DbSet<Provider> Providers { get; }
        DbSet<Farm> Farms { get; }
        DbSet<HostPoolHosts> HostPoolHosts { get; }
        DbSet<DecryptedProviderData> DecryptedProviderData { get; }
        /// <summary>
        /// Takes a FormattableString rather than a string, so an implementation sees interpolated
        /// arguments apart from the SQL text; T must be a class, as DbSet&lt;T&gt; requires.
        /// </summary>
        Task<List<T>> FromSqlAsync<T>(DbSet<T> dbSet, FormattableString sql) where T : class;
        IEnumerable<T> FromSql<T>(DbSet<T> dbSet, FormattableString sql) where T : class;
    }
}
