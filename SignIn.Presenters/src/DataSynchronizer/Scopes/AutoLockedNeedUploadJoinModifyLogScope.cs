/*
 * Adds resource locking to the modify-log snapshot scope, holding every snapshotted log for the
 * life of the scope. The constructor locks the distinct LogGuids under the "JoinModifyLog"
 * resource name and throws LockResourceFailedException when another operation holds any of them.
 * Dispose releases them once, and the base finalizer's Dispose call releases them if the scope is
 * never disposed.
 */
using System;
using System.Linq;
using System.Net.Mime;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SignIn.Framework;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Exceptions;

namespace SignIn.Presenters.DataSynchronizer.Scopes
{
    /// <summary>
    /// 自动锁定资源的需要上传的成员信息修改记录范围
    /// </summary>
    public class AutoLockedNeedUploadJoinModifyLogScope : NeedUploadJoinModifyLogScope
    {
        private readonly IList<string> _needLockLogIds;
        
        public AutoLockedNeedUploadJoinModifyLogScope(CLEvent e, string fromOperate)
            : base(e, fromOperate)
        {
            
            var logs = this.NeedUploadJoinModifyLogs ?? new List<JoinModifyLog>();
            // Duplicate LogGuids are removed first; an empty snapshot locks nothing and cannot
            // fail.
            _needLockLogIds = new ReadOnlyCollection<string>(logs
               .Select(t => t.LogGuid)
               .Distinct()
               .ToList());
            string curOperation;
            if (_needLockLogIds.Any()
                && !ApplicationFramework.ResourceLocker.TryLock("JoinModifyLog", _needLockLogIds, FromOperate,
                    out curOperation))
            {
                // Marked disposed before throwing so the finalizer's Dispose call never releases
                // locks that belong to the other operation.
                _disposed = true;
                throw new LockResourceFailedException("JoinModifyLog", String.Join(",", _needLockLogIds.ToArray()), curOperation);
            }
        }
        /// <summary>
        /// 资源已释放
        /// </summary>
        private bool _disposed = false;

        public override void Dispose()
        {
            if(_disposed)
            {
                return;
            }
            _disposed = true;

            if(_needLockLogIds!=null && _needLockLogIds.Any())
            {
                ApplicationFramework.ResourceLocker.Release("JoinModifyLog", _needLockLogIds);
            }
        }


        /// <summary>
        /// Factory for callers that only need the INeedUploadJoinModifyLogScope interface.
        /// </summary>
        public static INeedUploadJoinModifyLogScope CreateNew(CLEvent e, string fromOperate)
        {
            return new AutoLockedNeedUploadJoinModifyLogScope(e, fromOperate);
        }
    }
}
