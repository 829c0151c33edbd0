using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;

public class RDSessionConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<RDSession>
{
	/// <summary>
	/// Configures the RDSession entity for Entity Framework.
	/// </summary>
	/// <param name="builder">The EntityTypeBuilder for the RDSession entity.</param>
	/// <remarks>
	/// Our database has issues with UInt types. We use a custom converter to convert the UInt types to int types.
	/// This is a workaround for the issue.
	/// </remarks>
	public void Configure(EntityTypeBuilder<RDSession> builder)
	{
		// All four ids use the shared unchecked uint-to-int cast, so values above int.MaxValue are
		// stored as negatives.
		builder.Property(p => p.Id).HasConversion(UIntConverter);
		builder.Property(p => p.RDPSessionId).HasConversion(UIntConverter);
		builder.Property(p => p.ProtocolId).HasConversion(UIntConverter);
		builder.Property(p => p.SessionTypeId).HasConversion(UIntConverter);
	}

}
