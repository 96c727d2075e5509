/*
 * Scope over ReaderWriterLockSlim upgradeable read mode: construction enters it or throws
 * TimeoutException, and Dispose exits it.
 */
using System;
using System.Threading;

namespace SignIn.Framework.BusinessResourceLock
{
    public class UpgradeableReaderLockSlimScope : IDisposable
    {
        private ReaderWriterLockSlim _locker;

        private UpgradeableReaderLockSlimScope(ReaderWriterLockSlim locker)
        {
            _locker = locker;
        }

        public UpgradeableReaderLockSlimScope(ReaderWriterLockSlim locker, int millisecondsTimeout) : this(locker)
        {
            // Only one thread at a time can hold upgradeable mode, though plain readers still
            // share the lock, and the holder may later enter write mode; Dispose must run on the
            // entering thread.
            if (!_locker.TryEnterUpgradeableReadLock(millisecondsTimeout))
                throw new TimeoutException("Timed out waiting for the upgradeable read lock.");
        }

        public UpgradeableReaderLockSlimScope(ReaderWriterLockSlim locker, TimeSpan timeout)
            : this(locker)
        {
            if (!_locker.TryEnterUpgradeableReadLock(timeout))
                throw new TimeoutException("Timed out waiting for the upgradeable read lock.");
        }

        public void Dispose()
        {
            _locker.ExitUpgradeableReadLock();
        }
    }
}
