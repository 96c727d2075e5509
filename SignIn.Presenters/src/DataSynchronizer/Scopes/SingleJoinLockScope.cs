/*
 * Holds the "Join" lock for one uid for the life of a using block: the constructor calls
 * ResourceLocker.Lock, and Dispose releases it at most once. The finalizer also calls Dispose, so
 * an undisposed scope releases its lock when collected.
 */
using System;
using static SignIn.Framework.ApplicationFramework;

namespace SignIn.Presenters.DataSynchronizer.Scopes
{
    public sealed class SingleJoinLockScope : IDisposable
    {
        private readonly string _lockedUid;
        private readonly string _lockFromOperate;
        private bool _disposed = false;
        private readonly bool _lockSuccessed;

        //构造单人锁
        public SingleJoinLockScope(string uid, string fromOperate)
        {
            if (String.IsNullOrEmpty(uid))
            {
                throw new ArgumentNullException("uid");
            }

            _lockedUid = uid;
            _lockFromOperate = fromOperate;

            ResourceLocker.Lock("Join", uid, fromOperate);
            _lockSuccessed = true;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            // _lockSuccessed is set only after Lock returns, so if Lock throws, the finalizer
            // still runs but releases nothing.
            if (_lockSuccessed)
            {
                ResourceLocker.Release("Join", _lockedUid);
            }
        }

        ~SingleJoinLockScope()
        {
            Dispose();
        }
    }
}
