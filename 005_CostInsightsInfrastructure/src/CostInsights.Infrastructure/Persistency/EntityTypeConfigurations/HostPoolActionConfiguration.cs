using CostInsights.Domain.Aggregates.Enums;
using CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;

public class HostPoolActionConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<HostPoolAction>
{
    /// <summary>
    /// Configures the HostPoolAction entity type.
    /// </summary>
    /// <param name="builder">The EntityTypeBuilder instance used to configure the entity type.</param>
    /// <remarks>
    /// Our database has issues with UInt types. We use a custom converter to convert the UInt types to int types.
    /// This is a workaround for the issue.
    /// </remarks>
    public void Configure(EntityTypeBuilder<HostPoolAction> builder)
    {
        // setup converter for uint to int conversion
        var hostPoolActionTypeConverter = new ValueConverter<HostPoolActionType, int>(
            v => Convert.ToInt32((uint)v),
            v => (HostPoolActionType)Convert.ToUInt32(v));

        builder.Property(p => p.Id).HasConversion(UIntConverter);
        // The enum is written via uint and Convert.ToInt32, which throws OverflowException for
        // values above int.MaxValue.
        builder.Property(p => p.Action).HasConversion(hostPoolActionTypeConverter);
        // Id and Source use the shared unchecked cast, where large values wrap to negatives.
        builder.Property(p => p.Source).HasConversion(UIntConverter);
    }
}
