/*
 * Wraps a ReaderWriterLock writer lock in IDisposable: a using block acquires the lock in the
 * constructor and releases it in Dispose.
 */
using System;
using System.Threading;

namespace SignIn.Framework.BusinessResourceLock
{
    public class WriterLockScope : IDisposable
    {
        private ReaderWriterLock _locker;

        private WriterLockScope(ReaderWriterLock locker)
        {
            this._locker = locker;
        }
        public WriterLockScope(ReaderWriterLock locker, int millisecondsTimeout)
            : this(locker)
        {
            // AcquireWriterLock throws on timeout, so a failed constructor leaves no object to
            // dispose and nothing to release.
            this._locker.AcquireWriterLock(millisecondsTimeout);
        }

        public WriterLockScope(ReaderWriterLock locker, TimeSpan timeout)
            : this(locker)
        {
            this._locker.AcquireWriterLock(timeout);
        }
        public void Dispose()
        {
            this._locker.ReleaseWriterLock();
        }
    }
}
