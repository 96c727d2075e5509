/*
 * Holds a ReaderWriterLockSlim write lock for the life of a using block: the constructors enter it
 * or throw TimeoutException, and Dispose exits it.
 */
using System;
using System.Threading;

namespace SignIn.Framework.BusinessResourceLock
{
    public class WriterLockSlimScope : IDisposable
    {
        private ReaderWriterLockSlim _locker;

        private WriterLockSlimScope(ReaderWriterLockSlim locker)
        {
            this._locker = locker;
        }
        public WriterLockSlimScope(ReaderWriterLockSlim locker, int millisecondsTimeout)
            : this(locker)
        {
            if (!this._locker.TryEnterWriteLock(millisecondsTimeout))
                throw new TimeoutException("Could not enter the write lock within the timeout.");
        }

        public WriterLockSlimScope(ReaderWriterLockSlim locker, TimeSpan timeout)
            : this(locker)
        {
            if (!this._locker.TryEnterWriteLock(timeout))
                throw new TimeoutException("Could not enter the write lock within the timeout.");
        }
        public void Dispose()
        {
            // Must run on the thread that entered the lock; otherwise ExitWriteLock throws
            // SynchronizationLockException, and so does a second Dispose once the lock is no
            // longer held.
            this._locker.ExitWriteLock();
        }
    }
}
