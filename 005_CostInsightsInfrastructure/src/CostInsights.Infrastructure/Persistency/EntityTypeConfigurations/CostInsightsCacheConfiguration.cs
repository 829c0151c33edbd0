/*
 * Maps the Id, TotalNumberOfUsers and TotalNumberOfSessions properties of CostInsightsCache
 * through the UIntConverter inherited from EntityTypeConfiguration, so EF Core reads and writes
 * all three through that one conversion.
 */
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations
{
    public class CostInsightsCacheConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<CostInsightsCache>
    {
        public void Configure(EntityTypeBuilder<CostInsightsCache> builder)
        {
            builder.Property(p => p.Id).HasConversion(UIntConverter);
            builder.Property(p => p.TotalNumberOfUsers).HasConversion(UIntConverter);
            builder.Property(p => p.TotalNumberOfSessions).HasConversion(UIntConverter);
        }
    }
}
