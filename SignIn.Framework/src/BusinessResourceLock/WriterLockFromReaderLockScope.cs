/*
 * Upgrades a ReaderWriterLock to a writer lock when constructed, and in Dispose downgrades back to
 * the state saved in the returned LockCookie.
 */
using System;
using System.Threading;

namespace SignIn.Framework.BusinessResourceLock
{
    public class WriterLockFromReaderLockScope : IDisposable
    {
        private ReaderWriterLock _locker;

        private LockCookie _cookie;

        private WriterLockFromReaderLockScope(ReaderWriterLock locker)
        {
            _locker = locker;
        }

        public WriterLockFromReaderLockScope(ReaderWriterLock locker, int millisecondsTimeout) : this(locker)
        {
            // The upgrade can briefly release the reader lock, so other writers may change data
            // read before it; a timeout throws ApplicationException.
            _cookie = _locker.UpgradeToWriterLock(millisecondsTimeout);
        }

        public WriterLockFromReaderLockScope(ReaderWriterLock locker, TimeSpan timeout)
            : this(locker)
        {
            _cookie = _locker.UpgradeToWriterLock(timeout);
        }

        public void Dispose()
        {
            _locker.DowngradeFromWriterLock(ref _cookie);
        }
    }
}
