/*
 * Takes a ReaderWriterLock reader lock when constructed and releases it in Dispose, so a using
 * block pairs the two.
 */
using System;
using System.Threading;

namespace SignIn.Framework.BusinessResourceLock
{
    public class ReaderLockScope : IDisposable
    {
        private ReaderWriterLock _locker;

        private ReaderLockScope(ReaderWriterLock locker)
        {
            _locker = locker;
        }

        public ReaderLockScope(ReaderWriterLock locker, int millisecondsTimeout) : this(locker)
        {
            // If the timeout passes, AcquireReaderLock throws, so no object exists and nothing is
            // released.
            _locker.AcquireReaderLock(millisecondsTimeout);
        }

        public ReaderLockScope(ReaderWriterLock locker, TimeSpan timeout)
            : this(locker)
        {
            _locker.AcquireReaderLock(timeout);
        }

        public void Dispose()
        {
            _locker.ReleaseReaderLock();
        }
    }
}
