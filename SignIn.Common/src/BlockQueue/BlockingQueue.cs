/*
 * Runs queued actions one after another on a background worker started by the constructor. AddNew
 * puts a Task on a shared queue, locked on the queue itself, and bumps a running total. The worker
 * takes the whole queue at once, runs each action and then its success or failure callback,
 * logging any exception, and raises ProgressChanged after each one. CompleteAdding stops further
 * adds and asks the worker to cancel, after which it leaves its loop and runs what is still
 * queued. Callbacks and ProgressChanged handlers run on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SignIn.Common.BlockQueue
{
    public class BlockingQueue
    {
        /// <summary>
        /// Set only by CompleteAdding; once true, AddNew throws.
        /// </summary>
        private bool _completed;
        /// <summary>
        /// Count of every task ever added; it is never decremented and is reported as AllCount.
        /// </summary>
        private int _allCount;
        /// <summary>
        /// Shared by AddNew and the worker, and guarded by locking the queue object itself.
        /// </summary>
        private readonly Queue<Task> _tasks = new Queue<Task>();
        /// <summary>
        /// Cancellation support is required for CancelAsync in CompleteAdding to set
        /// CancellationPending.
        /// </summary>
        private readonly BackgroundWorker _worker = new BackgroundWorker { WorkerSupportsCancellation = true };

        public BlockingQueue()
        {
            // The handler is attached before RunWorkerAsync so the worker runs this loop.
            _worker.DoWork += _worker_DoWork;
            _worker.RunWorkerAsync();
        }

        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!_worker.CancellationPending)
            {
                List<Task> tasks ;
                if (TryGetNewTasks(out tasks) && 
                    tasks.Any())
                {
                    tasks = tasks.Where(t => t.Action != null).ToList();
                    var waittingTaskCount = tasks.Count;
                    foreach (var task in tasks.Where(t => t.Action != null))
                    {
                        DoTask(task);
                        waittingTaskCount--;
                        // Waiting is tasks newly queued plus those left in this batch, e.g. batch
                        // of 3 with 2 added meanwhile gives 2 + 2 = 4 after the first task.
                        OnProgressChanged(new ProgressChangedEventArgs(_allCount, _tasks.Count + waittingTaskCount));
                    }
                }
                else
                {
                    // Lock not obtained or nothing queued: pause 50 ms rather than spin.
                    Thread.Sleep(50);
                }
            }

            //任务取消时：保证任务执行完
            lock (_tasks)
            {
                // Runs while holding the lock, so a concurrent AddNew waits until this finishes.
                foreach (var task in _tasks.ToList())
                {
                    DoTask(task);
                }
            }
        }

        private bool TryGetNewTasks(out List<Task> tasks)
        {
            tasks = null;
            // Waits at most 100 ms for the lock; false makes the loop sleep and retry.
            if (!Monitor.TryEnter(_tasks, TimeSpan.FromMilliseconds(100)))
            {
                return false;
            }
            try
            {
                // Copy and clear in one locked step so each task is taken only once.
                tasks = _tasks.ToList();
                _tasks.Clear();
                return true;
            }
            finally
            {
                Monitor.Exit(_tasks);
            }
        }

        /// <summary>
        /// FailedAction runs only if Action throws; SuccessedAction only if it returns normally.
        /// </summary>
        private void DoTask(Task task)
        {
            try
            {
                task.Action();
                OnSuccessed(task);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                OnFailed(task);
            }
        }

        /// <summary>
        /// Callback exceptions are logged and swallowed so one bad callback cannot stop the worker.
        /// </summary>
        private void OnSuccessed(Task task)
        {
            try
            {
                if (task.SuccessedAction != null)
                {
                    task.SuccessedAction();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private void OnFailed(Task task)
        {
            try
            {
                if (task.FailedAction != null)
                {
                    task.FailedAction();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Throws on a null action or after CompleteAdding; returns the created Task so the caller
        /// keeps its Id and Tag.
        /// </summary>
        public Task AddNew(Action action, 
                                 object tag, 
                                 Action successAction=null, 
                                 Action failedAction=null)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            if (_completed)
            {
                throw new InvalidOperationException("已结束");
            }

            var task = new Task
            {
                Action = action,
                Tag = tag,
                SuccessedAction = successAction,
                FailedAction = failedAction
            };

            lock (_tasks)
            {
                _tasks.Enqueue(task);
                Interlocked.Increment(ref _allCount);
            }
            return task;
        }

        /// <summary>
        /// Safe to call twice; it does not wait for the worker to finish.
        /// </summary>
        public void CompleteAdding()
        {
            if (_completed)
            {
                return;
            }
            _completed = true;
            _worker.CancelAsync();
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        protected virtual void OnProgressChanged(ProgressChangedEventArgs args)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this,args);
            }
        }

        public class ProgressChangedEventArgs:System.EventArgs
        {
            public ProgressChangedEventArgs(int allCount, int waittingCount)
            {
                AllCount = allCount;
                WaittingCount = waittingCount;
            }

            public int AllCount { get; private set; }

            public int WaittingCount { get; private set; }
        }
    }
}
