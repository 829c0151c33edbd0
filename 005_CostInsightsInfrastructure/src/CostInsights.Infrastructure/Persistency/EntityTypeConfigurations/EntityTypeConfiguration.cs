using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace CostInsights.Infrastructure.Persistency.EntityTypeConfigurations;

/// <summary>
/// Represents an base EntityTypeConfiguration class that is used by derived classes to configure the entity type.
/// </summary>
public class EntityTypeConfiguration
{
    /// <summary>
    /// Custom Converter that converts a uint to int and vice versa. 
    /// </summary>
    internal ValueConverter UIntConverter { get; private set; }

    /// <summary>
    /// Initializes a new instance of the EntityTypeConfiguration class.
    /// </summary>
    public EntityTypeConfiguration()
    {
        // These are unchecked casts, so values above int.MaxValue are stored as negatives and read
        // back unchanged. For example, 3000000000 stores as -1294967296, and database ordering and
        // comparisons see the negative value.
        UIntConverter = new ValueConverter<uint, int>(
            v => (int)v,
            v => (uint)v);
    }
}
