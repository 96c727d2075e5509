/*
 * Runs every save of one entity type on a single background worker, so several threads never write
 * to SQLite at once. A caller on any thread wraps its data and a save delegate in a task and adds
 * it to the shared queue under a lock. The caller then polls every 50 ms until the worker marks
 * that task completed. The worker empties the whole queue in one locked step and runs the tasks
 * outside the lock. Failures are logged and swallowed, so a caller only sees one as a zero result.
 * The worker starts in the constructor, so the saver works as soon as it exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;

namespace SignIn.Presenters.DataSynchronizer.DataDownloaders
{
    /// <summary>
    /// Sqlite 多线程数据保存器。
    /// Sqlite不支持多线程并发，并且多线程并发保存将报错“database schema has changed”。
    /// 因此，本类用于解决多线程中向Sqlite保存数据的问题，原理是全部存放到队列中，然后由一个背景线程逐个保存。
    /// 忽略全部错误，只确保所有数据都保存完毕。
    /// </summary>
    /// <typeparam name="T">需要多线程保存的数据类型</typeparam>
    public class SqliteMulitithreadDataSaver<T> where T : EntityObjectBase, new()
    {
        /// <summary>
        /// Shared by the caller threads and the worker; every access goes through lock or Monitor
        /// on this same object.
        /// </summary>
        private readonly Queue<SaveTask> _waitSaveTasks = new Queue<SaveTask>();
        private readonly BackgroundWorker _saveWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

        /// <summary>
        /// 保存操作类
        /// </summary>
        protected IModelBase<T> Proxy { get; private set; }

        private delegate void SaveAction(SaveTask task);

        /// <summary>
        /// Each task holds its own copy of the data and its own delegate. IsCompleted is the only
        /// signal the waiting caller reads, and SuccessCount carries the result back to it.
        /// </summary>
        private class SaveTask
        {
            public Guid Id { get; private set; }

            public SaveTask()
            {
                Id = Guid.NewGuid();
            }

            public IList<T> Data { get; set; }

            public SaveAction Action { get; set; }

            public bool IsCompleted { get; set; }

            public int SuccessCount { get; set; }
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="proxy">保存操作类</param>
        /// <exception cref="ArgumentNullException">构造函数至少需要不为null的保存操作类</exception>
        public SqliteMulitithreadDataSaver(IModelBase<T> proxy)
        {
            if (proxy == null)
            {
                throw new ArgumentNullException("proxy");
            }
            Proxy = proxy;

            _saveWorker.DoWork += _saveWorker_DoWork;
            // Starting the worker here means tasks queued right after construction are picked up
            // without any further call.
            _saveWorker.RunWorkerAsync();
        }

        private void _saveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!e.Cancel)
            {
                List<SaveTask> waitTasks;
                // When the lock cannot be taken within 100 ms, or the queue is empty, the worker
                // sleeps 50 ms before trying again, so the loop does not spin.
                if (TryGetWaitTasks(out waitTasks) && waitTasks.Any())
                {
                    foreach (var task in waitTasks.Where(t => t.Action != null))
                    {
                        DoTask(task);
                    }
                }
                else
                {
                    Thread.Sleep(50);
                }
            }

            //运行到这里已经被退出了，通知所有线程不需要再等待了，但是在大批量的情况下似乎会导致线程忙死，采取先取出所有后再操作的方式，避免在lock的时候不放掉.
            lock (_waitSaveTasks)
            {
                // Runs whatever is still queued once the loop ends, so callers waiting on those
                // tasks see them marked completed.
                foreach (var task in _waitSaveTasks.ToList())
                {
                    DoTask(task);
                }
            }
        }

        private bool TryGetWaitTasks(out List<SaveTask> tasks)
        {
            tasks = null;
            // The snapshot is taken and the queue cleared under the lock, and the saves run
            // outside it, so producers are not blocked while slow saves run.
            if (Monitor.TryEnter(_waitSaveTasks, TimeSpan.FromMilliseconds(100)))
            {
                try
                {
                    tasks = _waitSaveTasks.ToList();
                    _waitSaveTasks.Clear();
                    return true;
                }
                finally
                {
                    Monitor.Exit(_waitSaveTasks);
                }
            }
            return false;
        }

        private void DoTask(SaveTask task)
        {
            try
            {
                task.Action(task);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            // Set even after a failure so that the caller's wait loop ends; a failed
            // AddOrUpdateBatch then returns the default SuccessCount of 0.
            task.IsCompleted = true;
        }

        /// <summary>
        /// 添加或更新多条数据
        /// </summary>
        /// <param name="entities">数据集合</param>
        /// <returns>成功的多条数据数量</returns>
        public int AddOrUpdateBatch(IList<T> entities)
        {
            if (entities == null || entities.Count <= 0)
            {
                return 0;
            }

            // The data is copied with ToList, so later changes to the caller's list do not reach
            // the queued task. The delegate stores the proxy's count in the task for the caller to
            // read.
            var task = new SaveTask
            {
                Data = entities.ToList(),
                Action = t =>
                    t.SuccessCount = Proxy.AddOrUpdateBatch(t.Data)
            };

            lock (_waitSaveTasks)
            {
                _waitSaveTasks.Enqueue(task);
            }

            // Blocks the calling thread until the worker has run this task, so this must not be
            // called from inside a queued save action, which runs on the worker itself.
            while (!task.IsCompleted)
            {
                Thread.Sleep(50);
            }
            return task.SuccessCount;
        }

        /// <summary>
        /// 保存所有（全部删除再添加）
        /// </summary>
        /// <param name="entities">数据集合</param>
        public void SaveAll(IList<T> entities)
        {
            // Null or empty input returns at once without queuing, so no delete-and-add pass runs
            // for an empty list.
            if (entities == null || entities.Count <= 0)
            {
                return;
            }

            var task = new SaveTask
            {
                Data = entities.ToList(),
                Action = t =>
                    Proxy.SaveAll(t.Data)
            };

            lock (_waitSaveTasks)
            {
                _waitSaveTasks.Enqueue(task);
            }

            while (!task.IsCompleted)
            {
                Thread.Sleep(50);
            }
        }
    }
}
