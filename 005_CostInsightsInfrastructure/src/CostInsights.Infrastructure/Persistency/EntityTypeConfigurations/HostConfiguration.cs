using CostInsights.Domain.Aggregates.HistoricDBAggregate;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;

/// <summary>
/// Configure adds nothing, so Host is mapped by EF Core conventions alone. A uint property on Host
/// would need a conversion added here.
/// </summary>
public class HostConfiguration : EntityTypeConfiguration, IEntityTypeConfiguration<Host>
{
	/// <summary>
	/// Configures the Host entity.
	/// </summary>
	/// <param name="builder">The EntityTypeBuilder for the Host entity.</param>
	/// <remarks>
	/// Our database has issues with UInt types. We use a custom converter to convert the UInt types to int types.
	/// This is a workaround for the issue.
	/// For Hosts we currently don't have any UInt types, so no conversion is necessary for this entity type.
	/// </remarks>
	public void Configure(EntityTypeBuilder<Host> builder){
	}
}
