using CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;

public class HostPoolDailyActivityConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<HostPoolDailyActivity>
{
    /// <summary>
    /// Configures the HostPoolDailyActivity entity.
    /// </summary>
    /// <param name="builder">The EntityTypeBuilder to configure the entity.</param>
    /// <remarks>
    /// Our database has issues with UInt types. We use a custom converter to convert the UInt types to int types.
    /// This is a workaround for the issue.
    /// </remarks>
    public void Configure(EntityTypeBuilder<HostPoolDailyActivity> builder)
    {
        // Both totals use the shared unchecked cast, so values above int.MaxValue are stored as
        // negatives and read back unchanged.
        builder.Property(e => e.TotalNumOfUsers).HasConversion(UIntConverter);
		builder.Property(e => e.TotalNumOfHosts).HasConversion(UIntConverter);
    }
}
