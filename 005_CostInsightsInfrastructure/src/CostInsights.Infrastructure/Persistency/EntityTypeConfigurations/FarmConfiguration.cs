using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;

public class FarmConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<Farm>
{
	/// <summary>
	/// Configures the Farm entity.
	/// </summary>
	/// <param name="builder">The EntityTypeBuilder for the Farm entity.</param>
	/// <remarks>
	/// Our database has issues with UInt types. We use a custom converter to convert the UInt types to int types.
	/// This is a workaround for the issue.
	/// </remarks>
	public void Configure(EntityTypeBuilder<Farm> builder)
	{
		// Id, TuxFarmId and Mode all go through the shared uint-to-int converter, so each must be
		// a uint property.
		builder.Property(p => p.Id).HasConversion(UIntConverter);
        builder.Property(p => p.TuxFarmId).HasConversion(UIntConverter);
        builder.Property(p => p.Mode).HasConversion(UIntConverter);
    }
}
