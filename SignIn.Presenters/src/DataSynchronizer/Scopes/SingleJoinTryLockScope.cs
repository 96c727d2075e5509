/*
 * Takes the "Join" lock for one uid through ResourceLocker.TryLock and releases it on Dispose, or
 * in the finalizer if Dispose is never called. If TryLock fails, construction throws
 * LockResourceFailedException, which carries the operation that holds the lock.
 */
using System;
using static SignIn.Framework.ApplicationFramework;
using SignIn.Framework.Exceptions;

namespace SignIn.Presenters.DataSynchronizer.Scopes
{
    public sealed class SingleJoinTryLockScope : IDisposable
    {
        private readonly string _lockedUid;
        private readonly string _lockFromOperate;
        private bool _disposed = false;

        //构造单人锁
        public SingleJoinTryLockScope(string uid, string fromOperate)
        {
            if (String.IsNullOrEmpty(uid))
            {
                throw new ArgumentNullException("uid");
            }

            _lockedUid = uid;
            _lockFromOperate = fromOperate;

            string lockFromOperate;
            if (!ResourceLocker.TryLock("Join", uid, fromOperate, out lockFromOperate))
            {
                // The finalizer still runs on an object whose constructor threw, so marking the
                // scope disposed first keeps it from releasing a lock it never took.
                _disposed = true;
                throw new LockResourceFailedException("Join", uid, lockFromOperate);
            }
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            ResourceLocker.Release("Join", _lockedUid);
        }

        ~SingleJoinTryLockScope()
        {
            Dispose();
        }
    }
}
