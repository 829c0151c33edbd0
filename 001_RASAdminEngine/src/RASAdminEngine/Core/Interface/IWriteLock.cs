/*
 * Reports whether an operation needs the write lock.
 */
namespace RASAdminEngine.Core.Interface
{
    public interface IWriteLock
    {
        bool RequireWriteLock();
    }
}
