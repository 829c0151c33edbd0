/*
 * Maps the cost insights domain entities onto an Entity Framework Core context, exposing each one
 * as a read-only DbSet property backed by Set<T>(). OnModelCreating takes its table and column
 * mapping from separate configuration classes. Two helpers run raw SQL through a given DbSet: one
 * loads the rows into a list asynchronously, and the other returns a deferred sequence.
 */
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate;
using CostInsights.Infrastructure.Interfaces;
using CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;
using Microsoft.EntityFrameworkCore;

namespace CostInsights.Infrastructure.Persistency
{
    /// <summary>
    /// EF context for the cost insights report.
    /// </summary>
    public class CostInsightsContext : DbContext, ICIDbContext
    {
        public CostInsightsContext(DbContextOptions options)
            : base(options)
        {
        }

        public DbSet<Host> Hosts => Set<Host>();

        public DbSet<HostPool> HostPools => Set<HostPool>();

        public DbSet<HostPoolCurrentActivity> HostPoolCurrentActivity => Set<HostPoolCurrentActivity>();

        public DbSet<HostPoolDailyActivity> HostPoolDailyActivity => Set<HostPoolDailyActivity>();

        public DbSet<CostInsightsCache> CostInsightsCache => Set<CostInsightsCache>();

        public DbSet<DiskOptimization> DiskOptimization => Set<DiskOptimization>();

        public DbSet<HostPoolAction> HostPoolActions => Set<HostPoolAction>();

        public DbSet<RDSession> RDSessions => Set<RDSession>();

        public DbSet<Provider> Providers => Set<Provider>();

        public DbSet<Farm> Farms => Set<Farm>();

        public DbSet<HostPoolHosts> HostPoolHosts => Set<HostPoolHosts>();

        public DbSet<DecryptedProviderData> DecryptedProviderData => Set<DecryptedProviderData>();

        /// <summary>
        /// Override the entity configuration method to handle case sensitive entity naming and etc.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Each call applies one configuration class holding the mapping for a single entity.
            // Configurations are not scanned from the assembly, so a new configuration class takes
            // effect only once it is added to this list.
            modelBuilder.ApplyConfiguration(new HostConfiguration());
            modelBuilder.ApplyConfiguration(new HostPoolConfiguration());
            modelBuilder.ApplyConfiguration(new HostPoolCurrentActivityConfiguration());
            modelBuilder.ApplyConfiguration(new HostPoolDailyActivityConfiguration());
            modelBuilder.ApplyConfiguration(new HostPoolActionConfiguration());
            modelBuilder.ApplyConfiguration(new DiskOptimizationConfiguration());
            modelBuilder.ApplyConfiguration(new CostInsightsCacheConfiguration());
            modelBuilder.ApplyConfiguration(new RDSessionConfiguration());
            modelBuilder.ApplyConfiguration(new ProviderConfiguration());
            modelBuilder.ApplyConfiguration(new FarmConfiguration());
            modelBuilder.ApplyConfiguration(new DecryptedProviderDataConfiguration());
        }

        /// <summary>
        /// The interpolated values in the FormattableString are sent as database parameters, not
        /// pasted into the SQL text. The whole result set is loaded into a list before the method
        /// returns.
        /// </summary>
        public async Task<List<T>> FromSqlAsync<T>(DbSet<T> dbSet, FormattableString sql) where T : class
        {
            return await dbSet.FromSql(sql).ToListAsync();
        }

        /// <summary>
        /// The SQL does not run until the result is enumerated, and each enumeration runs it again
        /// on this context.
        /// </summary>
        public IEnumerable<T> FromSql<T>(DbSet<T> dbSet, FormattableString sql) where T : class
        {
            return dbSet.FromSql(sql).AsEnumerable();
        }
    }
}
