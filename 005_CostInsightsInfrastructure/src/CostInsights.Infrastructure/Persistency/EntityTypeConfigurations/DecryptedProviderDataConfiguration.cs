/*
 * Registers DecryptedProviderData with EF Core as a keyless entity type, so it can be read through
 * queries but is never tracked for inserts, updates or deletes.
 */
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations
{
    public class DecryptedProviderDataConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<DecryptedProviderData>
    {
        public void Configure(EntityTypeBuilder<DecryptedProviderData> builder)
        {
            builder.HasNoKey();
        }
    }
}
