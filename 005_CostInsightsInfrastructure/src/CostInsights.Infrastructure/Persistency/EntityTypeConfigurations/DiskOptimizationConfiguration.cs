using CostInsights.Domain.Aggregates.Enums;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;

/// <summary>
/// Represents a custom Entity Framework configuration for the DiskOptimization entity type.
/// </summary>
public class DiskOptimizationConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<DiskOptimization>
{
	/// <summary>
	/// Configures the DiskOptimization entity type.
	/// </summary>
	/// <param name="builder">The EntityTypeBuilder to configure the entity type.</param>
	/// <remarks>
	/// Our database has issues with UInt types. We use a custom converter to convert the UInt types to int types.
	/// This is a workaround for the issue.
	/// </remarks>
	public void Configure(EntityTypeBuilder<DiskOptimization> builder)
	{
		// Since we are unable to decorate our Domain classes with the correct data type, we need to convert the data type in the configuration.
		// Setup converter for bool to int conversion.
		var boolConverter = new ValueConverter<bool, int>(
			v => v ? 1 : 0,
			v => v == 1);

		// Setup converter for uint to int conversion.
		var diskTypeConverter = new ValueConverter<AzureDiskType, int>(
			v => Convert.ToInt32((uint)v),
			v => (AzureDiskType)Convert.ToUInt32(v));

        // Both ids use the shared unchecked uint-to-int cast from the base class.
        builder.Property(p => p.Id).HasConversion(UIntConverter);
        builder.Property(p => p.ProviderId).HasConversion(UIntConverter);
		// Convert.ToInt32 throws OverflowException for enum values above int.MaxValue, unlike the
		// shared cast.
		builder.Property(p => p.DiskOrigType).HasConversion(diskTypeConverter);
		builder.Property(p => p.DiskType).HasConversion(diskTypeConverter);
		// On read only 1 maps to true; any other stored number reads as false.
		builder.Property(p => p.IsCostOpt).HasConversion(boolConverter);
	}

}
