using System;
using System.Threading;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// Context lock
    /// </summary>
    public class ContextLock : IDisposable
    {
        /// <summary>
        /// Internal lock.
        /// </summary>
        internal ReaderWriterLockSlim m_lock;

        /// <summary>
        /// Initializes a new instance of the ContextLock class.
        /// </summary>
        public ContextLock()
        {           
            // SupportsRecursion lets one thread re-enter the read or write lock, and take a read
            // lock while holding the write lock. Every enter needs its own matching exit.
            m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        }

        /// <summary>
        /// Enterlock with a read lock
        /// </summary>
        public virtual void EnterReadLock()
        {
            m_lock.EnterReadLock();
        }

        /// <summary>
        /// Enterlock with a write lock
        /// </summary>
        public virtual void EnterWriteLock()
        {
            m_lock.EnterWriteLock();
        }

        /// <summary>
        /// Exit write lock
        /// </summary>
        internal virtual void ExitWriteLock()
        {
            m_lock.ExitWriteLock();
        }

        /// <summary>
        /// Exit read lock
        /// </summary>
        internal virtual void ExitReadLock()
        {
            m_lock.ExitReadLock();
        }

        /// <summary>
        /// Check if read lock is held 
        /// </summary>
        /// <returns></returns>
        internal virtual bool IsReadLockHeld()
        {
            return m_lock.IsReadLockHeld;
        }

        /// <summary>
        /// Check if write lock is held
        /// </summary>
        /// <returns></returns>
        internal virtual bool IsWriteLockHeld()
        {
            return m_lock.IsWriteLockHeld;
        }

        /// <summary>
        /// Dispose the ContextLock object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the ContextLock object.
        /// </summary>
        /// <param name="disposing">
        /// If true we disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.m_lock != null)
                {
                    //
                    // Exit locks etc.
                    //
                    try
                    {
                        // This sees only the calling thread's locks, and releases one level of
                        // each. If deeper recursion or another thread still holds the lock,
                        // Dispose throws SynchronizationLockException, which the catch below
                        // absorbs.
                        if (this.m_lock.IsWriteLockHeld)
                        {
                            this.m_lock.ExitWriteLock();
                        }

                        if (this.m_lock.IsReadLockHeld)
                        {
                            this.m_lock.ExitReadLock();
                        }

                        this.m_lock.Dispose();
                    }
                    catch (SynchronizationLockException)
                    {
                        // Already disposed - safe to ignore
                    }
                }
            }
        }
    }
}
