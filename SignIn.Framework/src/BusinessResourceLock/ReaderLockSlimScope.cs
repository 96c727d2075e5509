/*
 * The same read-lock scope for ReaderWriterLockSlim: construction enters read mode or throws
 * TimeoutException, and Dispose exits it.
 */
using System;
using System.Threading;

namespace SignIn.Framework.BusinessResourceLock
{
    public class ReaderLockSlimScope : IDisposable
    {
        private ReaderWriterLockSlim _locker;

        private ReaderLockSlimScope(ReaderWriterLockSlim locker)
        {
            _locker = locker;
        }

        public ReaderLockSlimScope(ReaderWriterLockSlim locker, int millisecondsTimeout) : this(locker)
        {
            // Throwing here, rather than returning, keeps Dispose from calling ExitReadLock on a
            // lock this thread never entered; a timeout of -1 waits with no limit.
            if (!_locker.TryEnterReadLock(millisecondsTimeout))
                throw new TimeoutException("Timed out waiting for the read lock.");
        }

        public ReaderLockSlimScope(ReaderWriterLockSlim locker, TimeSpan timeout)
            : this(locker)
        {
            if (!_locker.TryEnterReadLock(timeout))
                throw new TimeoutException("Timed out waiting for the read lock.");
        }

        public void Dispose()
        {
            _locker.ExitReadLock();
        }
    }
}
