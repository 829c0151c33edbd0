/*
 * Lets an implementing object report whether modifying it requires a write lock.
 */
namespace RASAdminEngine.Core.Interfaces
{
    public interface IWriteLock
    {
        bool RequireWriteLock();
    }
}
