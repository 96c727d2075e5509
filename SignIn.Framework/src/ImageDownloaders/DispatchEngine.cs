/*
 * Runs a given action on queued items using background threads that start on demand, up to a
 * maximum, and end when idle. AddNewTask queues an item and starts a worker if fewer than the
 * maximum are running. Each worker takes items until none arrives within the idle timeout, then
 * lowers the shared worker count and starts a replacement if items remain. The count changes only
 * through Interlocked operations, so items may be added from any thread.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using SignIn.Common;

namespace SignIn.Framework.ImageDownloaders
{
    /// <summary>
    /// 派发工作引擎：任务排队，由至多 maxWorkerCount 个后台线程逐个处理
    /// </summary>
    public class DispatchEngine<T>
    {
        private readonly Action<T> _work;
        private readonly int _maxWorkerCount;
        private readonly TimeSpan _idleTimeout;
        private readonly BlockingCollection<T> _tasks = new BlockingCollection<T>();
        private int _workerCount;

        /// <summary>
        /// A worker thread that finds no task for idleSeconds ends; new tasks start workers again.
        /// </summary>
        public DispatchEngine(Action<T> work, int maxWorkerCount = 5, int idleSeconds = 10)
        {
            if (work == null) throw new ArgumentNullException("work");
            if (maxWorkerCount <= 0) throw new ArgumentOutOfRangeException("maxWorkerCount");
            _work = work;
            _maxWorkerCount = maxWorkerCount;
            // The idle time is at least one second; zero or negative idleSeconds become 1.
            _idleTimeout = TimeSpan.FromSeconds(Math.Max(1, idleSeconds));
        }

        public int PendingCount { get { return _tasks.Count; } }

        public void AddNewTask(T task)
        {
            _tasks.Add(task);
            StartWorkerIfNeeded();
        }

        private void StartWorkerIfNeeded()
        {
            // Keeps trying while items wait: a failed CompareExchange means another thread changed
            // the count, so it is read again; reaching the maximum ends the attempt, since a
            // running worker will take the item.
            while (_tasks.Count > 0)
            {
                var count = _workerCount;
                if (count >= _maxWorkerCount) return;
                // The count is raised before the thread starts, so two callers cannot both claim
                // the same free slot.
                if (Interlocked.CompareExchange(ref _workerCount, count + 1, count) == count)
                {
                    new Thread(Consume) { IsBackground = true, Name = "DispatchEngine" }.Start();
                    return;
                }
            }
        }

        private void Consume()
        {
            try
            {
                T task;
                // TryTake returns false once the idle timeout passes with no item, which ends the
                // loop and this thread.
                while (_tasks.TryTake(out task, _idleTimeout))
                {
                    try
                    {
                        _work(task);
                    }
                    catch (Exception ex)
                    {
                        // One failing task does not stop the worker.
                        Logger.Error(ex);
                    }
                }
            }
            finally
            {
                Interlocked.Decrement(ref _workerCount);
                // A task added while this worker was timing out is not left behind.
                StartWorkerIfNeeded();
            }
        }
    }
}
