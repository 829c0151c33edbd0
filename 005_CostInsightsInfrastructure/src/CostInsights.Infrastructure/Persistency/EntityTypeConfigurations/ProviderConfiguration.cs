using CostInsights.Domain.Aggregates.Enums;
using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;

/// <summary>
/// Configuration for the Provider entity.
/// </summary>
public class ProviderConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<Provider>
{
	/// <summary>
	/// Configures the Provider entity.
	/// </summary>
	/// <param name="builder">The EntityTypeBuilder for the Provider entity.</param>
	/// <remarks>
	/// Our database has issues with UInt types. We use a custom converter to convert the UInt types to int types.
	/// This is a workaround for the issue.
	/// </remarks>
	public void Configure(EntityTypeBuilder<Provider> builder)
	{
		// Since we are unable to decorate our Domain classes with the correct data type, we need to convert the data type in the configuration.
		// Setup converter for uint to int conversion.
		var providerTypeConverter = new ValueConverter<ProviderType, int>(
            v => Convert.ToInt32((uint)v),
            v => (ProviderType)Convert.ToUInt32(v));

        // Only Type is converted. Convert.ToInt32 throws OverflowException for enum values above
        // int.MaxValue.
        builder.Property(p => p.Type).HasConversion(providerTypeConverter);
	}
}
