using CostInsights.Domain.Aggregates.Enums;
using CostInsights.Domain.Aggregates.HistoricDBAggregate.HostPoolsAggregate;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;

public class HostPoolConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<HostPool>
{
	/// <summary>
	/// Configures the HostPool entity.
	/// </summary>
	/// <param name="builder">The EntityTypeBuilder for the HostPool entity.</param>
	/// <remarks>
	/// Our database has issues with UInt types. We use a custom converter to convert the UInt types to int types.
	/// This is a workaround for the issue.
	/// </remarks>
	public void Configure(EntityTypeBuilder<HostPool> builder)
	{
		// setup converter for bool to int conversion
		var boolConverter = new ValueConverter<bool, int>(
            v => v ? 1 : 0,
            v => v == 1);

		// setup converter for HostPoolType to int conversion
		var hostPoolTypeConverter = new ValueConverter<HostPoolType, int>(
            v => Convert.ToInt32((uint)v),
            v => (HostPoolType)Convert.ToUInt32(v));

        // The enum goes through uint, and Convert.ToInt32 throws OverflowException above
        // int.MaxValue.
        builder.Property(h => h.Type).HasConversion(hostPoolTypeConverter);
		// MaxSess and RASId use the shared unchecked cast from the base class.
		builder.Property(h => h.MaxSess).HasConversion(UIntConverter);
		builder.Property(h => h.RASId).HasConversion(UIntConverter);

		// Map the RemoveHosts and AutoScaleEnabled bool properties to int columns
		builder.Property(h => h.RemoveHosts).HasConversion(boolConverter);
		// On read only 1 becomes true; any other stored value reads as false for both flags.
		builder.Property(h => h.AutoScaleEnabled).HasConversion(boolConverter);
	}
}
