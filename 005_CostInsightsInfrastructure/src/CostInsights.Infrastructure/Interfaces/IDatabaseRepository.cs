/*
 * Synchronous check that reports whether a database connection is available.
 */
namespace CostInsights.Infrastructure.Interfaces
{
    public interface IDatabaseRepository
    {
        bool IsDatabaseConnected();
    }
}
