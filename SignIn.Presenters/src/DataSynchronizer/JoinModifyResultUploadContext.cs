/*
 * Runs one upload pass for modified attendee logs, letting only one pass run at a time through a
 * static lock taken in the constructor and held until Dispose. The constructor gets a scope
 * holding the logs that need upload and combines them into grouped logs. Callers then call
 * BeginProcess to mark those logs Processing, read the copy from GetCombinedModifyLogs, and finish
 * with EndProcess on success or ProcessFailed on failure. Both finishers stamp every scoped log
 * with this context's Id, time and status, then dispose the scope and release the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SignIn.Framework;
using SignIn.Framework.DataSynchronizer;
using SignIn.Core.Interface;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Framework.DataSynchronizer.JoinMoidifiedResultCombiners;
using SignIn.Presenters.DataSynchronizer.Scopes;
using SignIn.Framework.ServiceVisitors;
using SR = SignIn.Framework.Resource.SR;

namespace SignIn.Presenters.DataSynchronizer
{
    /// <summary>
    /// 参会者差量上传处理的上下文
    /// </summary>
    public class JoinModifyResultUploadContext : IDisposable
    {
        #region Field

        /// <summary>
        /// Static, so the one-at-a-time rule holds across every instance in the process.
        /// </summary>
        private static readonly object Locker = new object();

        private readonly IJoinModifyLogModel _dataAccess;
        private readonly ICombiner _modifiedResult2JoinCombiner;
        private readonly INeedUploadJoinModifyLogScope _lockScope;
        private Exception _lastError;

        private readonly IList<JoinModifyLog> _groupAndCombinedLogs;

        /// <summary>
        /// Set whenever the constructor gives up or releases the lock itself, so Dispose, which the
        /// finalizer also runs on an instance whose constructor threw, does not try to exit it
        /// again.
        /// </summary>
        private bool _lockReleased = default(bool);

        private bool _committed = default(bool);
        private bool _rollbacked = default(bool);
        private bool _disposed = default(bool);
        #endregion

        #region Property

        /// <summary>
        /// 唯一性标识，一次上传处理过程只使用一个
        /// </summary>
        public string Id { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// 初始化参会者差量上传处理的上下文
        /// </summary>
        public JoinModifyResultUploadContext()
        {
            this.Id = Guid.NewGuid().ToString();

            // Waits at most 100 ms; a second pass started while one is active fails fast with the
            // exception below.
            if (Monitor.TryEnter(Locker, 100))
            {
                try
                {
                    if (NeedUploadJoinModifyLogScopeFactory.DefaultScopeCreater == null)
                    {
                        // The default scope creator is filled in only if none is set, so a creator
                        // set earlier is kept.
                        NeedUploadJoinModifyLogScopeFactory.DefaultScopeCreater = AutoLockedNeedUploadJoinModifyLogScope.CreateNew;

                    }

                    _lockScope = NeedUploadJoinModifyLogScopeFactory.GetCurrentEventNewScope(SR.GetResource("差量上传操作"));
                    if (_lockScope == null)
                    {
                        throw new InvalidOperationException(SR.GetResource("差量上传锁定待上传数据失败！"));
                    }

                    _dataAccess = BusinessInterfaceVisitor.GetInterface<IJoinModifyLogModel>();

                    _modifiedResult2JoinCombiner = CombinerFactory.GetCurrentEventCombiner();

                    // A null result from the combiner becomes an empty list, so
                    // GetCombinedModifyLogs never returns null.
                    _groupAndCombinedLogs = _modifiedResult2JoinCombiner.GetGroupAndCombinedLogs(_lockScope.NeedUploadJoinModifyLogs) ?? new List<JoinModifyLog>();
                }
                catch (Exception ex)
                {
                    Common.Logger.Error(ex);

                    // The scope may still be null if the failure came before or from its creation,
                    // hence the null-conditional call.
                    _lockScope?.Dispose();

                    Monitor.Exit(Locker);
                    _lockReleased = true;

                    throw;
                }
            }
            else
            {
                _lockReleased = true;
                throw new InvalidOperationException((SR.GetResource("参会者修改信息上传任务只允许同时存在一个！")));
            }
        }
        #endregion

        #region public

        /// <summary>
        /// 规约并处理上传操作，将写入由上传线程写入的上传记录表
        /// </summary>
        public void BeginProcess()
        {
            // Only logs not already Processing are written back, so a repeat call with nothing
            // changed makes no data access call.
            if (_lockScope?.NeedUploadJoinModifyLogs != null && _lockScope.NeedUploadJoinModifyLogs.Any())
            {
                var needUpdateLogs = new List<JoinModifyLog>();
                foreach (var log in _lockScope.NeedUploadJoinModifyLogs)
                {
                    if (log.Status != UploadStatus.Processing)
                    {
                        log.Status = UploadStatus.Processing;
                        needUpdateLogs.Add(log);
                    }
                }

                if (needUpdateLogs.Any())
                {
                    _dataAccess.AddOrUpdateBatch(needUpdateLogs);
                }
            }
        }

        /// <summary>
        /// 获取处理后的日志
        /// </summary>
        /// <returns></returns>
        public IList<JoinModifyLog> GetCombinedModifyLogs()
        {
            // Returns a new list each call, so callers can change it without touching the stored
            // result.
            return _groupAndCombinedLogs.ToList();
        }

        /// <summary>
        /// 上传提交后的结束处理
        /// </summary>
        public void EndProcess()
        {
            // Committing twice is a no-op, but committing after a rollback throws; ProcessFailed
            // mirrors this the other way round.
            if(_committed)
                return;

            if (_rollbacked)
            {
                throw new InvalidOperationException(SR.GetResource("当前数据已经回滚！"));
            }
            _committed = true;

            this.UpdateStatus(UploadStatus.Uploaded);
            Dispose();
        }

        /// <summary>
        /// 上传失败后处理
        /// </summary>
        /// <param name="ex"></param>
        public void ProcessFailed(Exception ex = null)
        {
            if (_rollbacked)
                return;
            if (_committed)
            {
                throw new InvalidOperationException(SR.GetResource("当前数据已经提交！"));
            }
            _rollbacked = true;
            this.UpdateStatus(UploadStatus.Failed, ex);
            Dispose();
        }

        private void UpdateStatus(UploadStatus status, Exception ex = null)
        {
            if (_lockScope?.NeedUploadJoinModifyLogs != null && _lockScope.NeedUploadJoinModifyLogs.Any())
            {
                try
                {
                    // All logs share one batch Id and one timestamp; on success FailedMessage is
                    // the empty string.
                    _lastError = ex;

                    var newStatus = status;
                    var now = DateTime.Now;
                    foreach (var log in _lockScope.NeedUploadJoinModifyLogs)
                    {
                        log.Status = newStatus;
                        log.UploadBatchNo = Id;
                        log.UploadTime = now;
                        log.FailedMessage = _lastError != null ? _lastError.ToString() : "";
                    }

                    _dataAccess.AddOrUpdateBatch(_lockScope.NeedUploadJoinModifyLogs);

                }
                catch (Exception e)
                {
                    // Save errors are logged and not rethrown, so EndProcess, ProcessFailed and
                    // Dispose still go on to release the scope and lock.
                    Common.Logger.Error<JoinModifyResultUploadContext>(e);
                }


            }
        }

        /// <summary>
        /// 释放上下文
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;

            // Set before ProcessFailed runs, because ProcessFailed calls Dispose again and that
            // call must return at once.
            _disposed = true;

            // A context disposed without EndProcess or ProcessFailed records its logs as Failed
            // with no message.
            if (!_committed && !_rollbacked)
            {
                try
                {
                    this.ProcessFailed();
                }
                catch (Exception ex)
                {
                    Common.Logger.Error<JoinModifyResultUploadContext>(ex);
                }

            }

            _lockScope?.Dispose();

            // Monitor.IsEntered is true only on the thread that took the lock, so the lock is
            // released here only when Dispose runs on that thread.
            if (!_lockReleased && Monitor.IsEntered(Locker))
            {
                Monitor.Exit(Locker);
                _lockReleased = true;
            }
        }

        /// <summary>
        /// 回收释放
        /// </summary>
        ~JoinModifyResultUploadContext()
        {
            Dispose();
        }

        #endregion
    }
}
