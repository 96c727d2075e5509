/*
 * Keeps a registry of business resource locks keyed by type and id, in a static dictionary guarded
 * by a static monitor, so every ResourceLocker instance shares the same table. A lock belongs to
 * the managed thread that took it. That thread may lock the same key again without error, while
 * other threads get an exception from Lock or false plus a message from TryLock. Release removes
 * an entry only when the owning thread calls it. The timed TryLock polls the single-id TryLock
 * every 100 ms, and the list TryLock takes every id or returns the ones it took in that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;

namespace SignIn.Framework.BusinessResourceLock
{
    internal sealed class ResourceLocker : IResourceLocker
    {
        /// <summary>
        /// 锁定资源
        /// </summary>
        /// <param name="resourceType"></param>
        /// <param name="resourceId"></param>
        /// <param name="fromOperate">来源：业务操作</param>
        /// <returns></returns>
        public void Lock(string resourceType, string resourceId, string fromOperate)
        {
            if (string.IsNullOrEmpty(resourceType))
            {
                throw new ArgumentNullException("resourceType");
            }
            if (string.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentNullException("resourceId");
            }
            var resouceKey = new ResourceLockKey(resourceType, resourceId);
            // The existence check and the insert run under one monitor, so two threads cannot both
            // see the key missing and both Add it; a second Add of the same key would throw.
            lock (_syncRoot)
            {
                if (IsExistResouce(resouceKey))
                {
                    // A key the calling thread already holds is accepted silently and keeps its
                    // original time and source; there is no count, so a single Release frees it.
                    if (!IsOwnedResource(resouceKey))
                    {
                        var lockValue = _lockedResources[resouceKey];
                        // Placeholders: {0} seconds since the holder locked it, {1} the holder's
                        // source, {2} this caller's source, {3} type, {4} id; the format text
                        // comes through SR.GetResource.
                        throw new LockResourceFailedException(resourceType, resourceId,
                            string.Format(SR.GetResource("[{3}]资源的[{4}]数据，已于[{0}]秒前被锁定，锁定来源：[{1}]，本次锁定来源：[{2}]"),
                            (DateTime.Now - lockValue.OwnerTime).TotalSeconds, lockValue.FromOperate, fromOperate, resourceType, resourceId));
                    }
                }
                else
                {
                    DoFirstLock(resouceKey, fromOperate);
                }
            }
        }
        /// <summary>
        /// 对资源加锁
        /// </summary>
        /// <param name="key"></param>
        /// <param name="fromOperate">来源：业务操作</param>
        private void DoFirstLock(ResourceLockKey key, string fromOperate)
        {
            // The ResouceLockValue constructor stamps ownership from the current thread and clock,
            // so only this thread can later release the key.
            var lockValue = new ResouceLockValue(fromOperate);
            _lockedResources.Add(key, lockValue);
        }
        /// <summary>
        /// 尝试锁定操作
        /// </summary>
        /// <param name="resourceType"></param>
        /// <param name="resourceId"></param>
        /// <param name="fromOperate"></param>
        /// <param name="failedMessage"></param>
        /// <returns></returns>
        public bool TryLock(string resourceType, string resourceId, string fromOperate, out string failedMessage)
        {
            if (string.IsNullOrEmpty(resourceType))
            {
                throw new ArgumentNullException("resourceType");
            }
            if (string.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentNullException("resourceId");
            }

            // Assigned before the monitor so every return path leaves the out value set; it stays
            // empty on success.
            failedMessage = "";
            var resouceKey = new ResourceLockKey(resourceType, resourceId);
            // ReSharper disable once InconsistentlySynchronizedField
            lock (_syncRoot)
            {
                if (IsExistResouce(resouceKey))
                {
                    if (!IsOwnedResource(resouceKey))
                    {
                        var lockValue = _lockedResources[resouceKey];
                        failedMessage = string.Format(SR.GetResource("[{3}]资源的[{4}]数据，已于[{0}]秒前被锁定，锁定来源：[{1}]，本次锁定来源：[{2}]"),
                            (DateTime.Now - lockValue.OwnerTime).TotalSeconds, lockValue.FromOperate, fromOperate, resourceType, resourceId);
                        return false;
                    }
                }
                else
                {
                    DoFirstLock(resouceKey, fromOperate);
                }
                // Reached both for a fresh lock and when the caller already owned the key.
                return true;
            }
        }
        /// <summary>
        /// 尝试锁定操作
        /// </summary>
        /// <param name="resourceType"></param>
        /// <param name="resourceId"></param>
        /// <param name="fromOperate"></param>
        /// <param name="millisecondsTimeout">尝试加锁多少毫秒；如果为 -1，则一直尝试直到加锁成功</param>
        /// <param name="failedMessage"></param>
        /// <returns></returns>
        public bool TryLock(string resourceType, string resourceId, string fromOperate, int millisecondsTimeout, out string failedMessage)
        {
            if (string.IsNullOrEmpty(resourceType))
            {
                throw new ArgumentNullException("resourceType");
            }
            if (string.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentNullException("resourceId");
            }
            failedMessage = "";
            var resouceKey = new ResourceLockKey(resourceType, resourceId);
            // Counts only the time spent sleeping, not the time spent inside each attempt.
            var countMS = 0;
            var timedOut = false;
            var locked = false;
            while (!timedOut && !locked)
            {
                // Each attempt takes and drops the monitor, so other threads can release in
                // between; failedMessage keeps the text of the latest failure.
                locked = TryLock(resourceType, resourceId, fromOperate, out failedMessage);
                if (!locked)
                {
                    // With a timeout of 250, three failed attempts push countMS to 100, 200 and
                    // then 300, which is at least 250, so the loop stops. A timeout of 0, or any
                    // negative value other than -1, stops after the first failed attempt.
                    countMS += 100;
                    Thread.Sleep(100);

                    // -1 表示一直轮询直到拿到资源
                    // 非 -1 则统计尝试获取资源次数
                    if (-1 != millisecondsTimeout && countMS >= millisecondsTimeout)
                    {
                        timedOut = true;
                    }
                }
            }
            // The loop ends on the first success, before timedOut can be set, so this equals
            // locked.
            return locked && !timedOut;
        }
        /// <summary>
        /// 尝试一次性锁定指定的资源
        /// </summary>
        /// <param name="resourceType"></param>
        /// <param name="resourceIds"></param>
        /// <param name="fromOperate"></param>
        /// <param name="failedMessage"></param>
        /// <returns></returns>
        public bool TryLock(string resourceType, IList<string> resourceIds, string fromOperate, out string failedMessage)
        {
            if (string.IsNullOrEmpty(resourceType))
            {
                throw new ArgumentNullException("resourceType");
            }

            if (resourceIds == null || resourceIds.Count <= 0)
            {
                throw new ArgumentNullException("resouceIds");
            }
            // The monitor is held across the whole list, and re-entered by the nested TryLock and
            // Release calls, so no other thread can take an id midway.
            lock (_syncRoot)
            {
                failedMessage = "";
                var takenIds = new List<string>();
                // Distinct drops repeated ids so each is tried once, in order of first occurrence.
                foreach (var i in resourceIds.Distinct())
                {
                    if (TryLock(resourceType, i, fromOperate, out failedMessage))
                    {
                        takenIds.Add(i);
                    }
                    else
                    {
                        // On the first failure the ids taken earlier in this call are released
                        // before returning false; failedMessage describes the id that failed.
                        if (takenIds.Any())
                        {
                            foreach (var j in takenIds)
                            {
                                Release(resourceType, j);
                            }
                        }
                        return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="resourceType"></param>
        /// <param name="resourceId"></param>
        public void Release(string resourceType, string resourceId)
        {
            if (string.IsNullOrEmpty(resourceType))
            {
                throw new ArgumentNullException("resourceType");
            }
            if (string.IsNullOrEmpty(resourceId))
            {
                throw new ArgumentNullException("resourceId");
            }
            lock (_syncRoot)
            {
                var resouceKey = new ResourceLockKey(resourceType, resourceId);
                // Releasing a key that is not locked, or that another thread holds, is silently
                // ignored.
                if (IsOwnedResource(resouceKey))
                {
                    _lockedResources.Remove(resouceKey);
                }
            }
        }
        /// <summary>
        /// 一次性释放指定的资源
        /// </summary>
        /// <param name="resourceType"></param>
        /// <param name="resourceIds"></param>
        public void Release(string resourceType, IList<string> resourceIds)
        {
            if (string.IsNullOrEmpty(resourceType))
            {
                throw new ArgumentNullException("resourceType");
            }

            if (resourceIds == null || resourceIds.Count <= 0)
            {
                throw new ArgumentNullException("resouceIds");
            }
            // Each id goes through the single-id Release, so ids this thread does not own are
            // skipped; the outer monitor keeps other threads out for the whole batch.
            lock (_syncRoot)
            {
                foreach (var i in resourceIds)
                {
                    Release(resourceType, i);
                }
            }
        }
        /// <summary>
        /// 指定业务资源是否被当前线程所拥有
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool IsOwnedResource(ResourceLockKey key)
        {
            // Existence is checked first because the dictionary indexer throws
            // KeyNotFoundException for a missing key.
            return IsExistResouce(key) && _lockedResources[key].OwnerThreadId == Thread.CurrentThread.ManagedThreadId;
        }
        /// <summary>
        /// 指定业务资源已被锁定
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool IsExistResouce(ResourceLockKey key)
        {
            return _lockedResources.ContainsKey(key);
        }

        /// <summary>
        /// Static, so one lock table and one monitor serve all instances for the whole AppDomain.
        /// </summary>
        private static readonly object _syncRoot = new object();
        private static readonly IDictionary<ResourceLockKey, ResouceLockValue> _lockedResources = new Dictionary<ResourceLockKey, ResouceLockValue>();
    }
}
