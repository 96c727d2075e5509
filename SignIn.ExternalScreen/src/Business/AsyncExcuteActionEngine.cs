/*
 * Runs queued refresh actions on one background worker and collapses bursts so that only the
 * newest queued action runs. Callers enqueue with AddNew. The DoWork loop drains the queue through
 * GetAndResetWaitActions, runs the last drained item, and sleeps 50 ms when there is nothing to
 * run. Stop and Suspend gate that drain: actions drained while stopped or suspended are discarded
 * rather than run later. The queue object serves as the lock for the queue and is also held while
 * Start and Stop change the stopped flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SignIn.ExternalScreen.Business
{
    /// <summary>
    /// 大屏异步操作刷新引擎
    /// </summary>
    public class AsyncExcuteActionEngine
    {
        #region 构造函数
        public AsyncExcuteActionEngine()
        {
            // The worker begins here, before anything is queued; DoWork only polls, so it needs no
            // queued action to start.
            _workTask = Task.Factory.StartNew(DoWork);
            Start();
        }
        #endregion

        #region 一些属性

        /// <summary>
        /// 分组编码
        /// </summary>
        public string GroupId { get; private set; }

        #endregion

        #region
        private readonly Task _workTask;
        private readonly Queue<Action> _waitTaskQueue = new Queue<Action>();
        /// <summary>
        /// Set by Stop and cleared by Start; while it is true, AddNew ignores new actions and
        /// drained actions are not returned.
        /// </summary>
        bool _stopped = false;
        /// <summary>
        /// Suspension lasts until this time; because it starts at the current time, the engine is
        /// not suspended when created.
        /// </summary>
        DateTime _suspendoffTime = DateTime.Now;

        /// <summary>
        /// 执行
        /// </summary>
        protected virtual void DoWork()
        {
            // Stop does not end this loop; it keeps polling for the life of the process, and an
            // exception from an action is caught so the loop carries on.
            while (true)
            {
                try
                {
                    // Earlier actions drained in the same pass are dropped; for example, three
                    // queued refreshes result in only the third one running.
                    Action lastAction = GetAndResetWaitActions().LastOrDefault();//获取待执行的动作
                    if (lastAction != null)
                    {
                        lastAction();//执行动作
                    }
                    else
                    {
                        Thread.Sleep(50);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// 获取并重置待执行任务队列
        /// </summary>
        /// <returns></returns>
        protected virtual List<Action> GetAndResetWaitActions()
        {
            List<Action> toExcute = new List<Action>();
            // Waits up to 100 ms for the lock; if it stays busy, an empty list is returned and the
            // queue is left for the next pass.
            if (Monitor.TryEnter(_waitTaskQueue, 100))
            {
                try
                {
                    if (!_stopped && !IsSuspended && _waitTaskQueue.Any())
                    {
                        toExcute.AddRange(_waitTaskQueue.ToList());
                    }
                    // Cleared even when stopped or suspended, so actions queued in those states
                    // are discarded, not deferred.
                    _waitTaskQueue.Clear();
                }
                finally
                {
                    Monitor.Exit(_waitTaskQueue);
                }
            }
            return toExcute;
        }


        /// <summary>
        /// 启动
        /// </summary>
        public virtual void Start()
        {
            if (!_stopped)
            {
                // Because _stopped starts false, this returns at once unless Stop was called
                // earlier.
                return;//已启动就直接返回了
            }
            lock (_waitTaskQueue)
            {
                _stopped = false;
                if ((_workTask.Status == TaskStatus.Created)
                    || _workTask.IsFaulted
                    || _workTask.IsCanceled
                    || _workTask.IsCompleted)
                {
                    _workTask.Start();
                }
            }
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public virtual void Suspend(double seconds)
        {
            // A zero or negative value puts the end time at or before now, so IsSuspended reads
            // false.
            _suspendoffTime = DateTime.Now.AddSeconds(seconds);
        }

        /// <summary>
        /// 是否暂停中
        /// </summary>
        public virtual bool IsSuspended
        {
            get { return _suspendoffTime > DateTime.Now; }
        }


        /// <summary>
        /// 停止
        /// </summary>
        public virtual void Stop()
        {
            lock (_waitTaskQueue)
            {
                _waitTaskQueue.Clear();
                _stopped = true;
            }
        }

        /// <summary>
        /// 添加新工作动作
        /// </summary>
        /// <param name="action"></param>
        public virtual void AddNew(Action action)
        {
            if (_stopped)
            {
                return;//启动已停止
            }
            if (action != null)
            {
                // If the lock cannot be taken within 50 ms, the action is not queued and no error
                // is reported.
                if (Monitor.TryEnter(_waitTaskQueue, 50))
                {
                    try
                    {
                        _waitTaskQueue.Enqueue(action);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        Monitor.Exit(_waitTaskQueue);
                    }
                }
            }
        }
        #endregion
    }
}
