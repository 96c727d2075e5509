using System;
using System.Collections.Generic;
using System.Threading;

namespace SignIn.Common
{
    /// <summary>
    /// Runs queued tasks in the order added, on at most the given number of pool threads at once.
    /// A task that throws is logged and the queue goes on.
    /// </summary>
    public class QueueAsyncWorker
    {
        private readonly Queue<QueueTask> _tasks = new Queue<QueueTask>();
        private readonly int _maxWorkers;
        private int _runningWorkers;

        public QueueAsyncWorker(int maxWorkers)
        {
            _maxWorkers = Math.Max(1, maxWorkers);
        }

        public void Add(QueueTask task)
        {
            lock (_tasks)
            {
                _tasks.Enqueue(task);
                if (_runningWorkers >= _maxWorkers) return;
                _runningWorkers++;
            }
            ThreadPool.QueueUserWorkItem(_ => Work());
        }

        private void Work()
        {
            while (true)
            {
                QueueTask task;
                lock (_tasks)
                {
                    if (_tasks.Count == 0)
                    {
                        _runningWorkers--;
                        return;
                    }
                    task = _tasks.Dequeue();
                }
                try
                {
                    if (task.CurrentTask != null) task.CurrentTask(task.Param);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }
    }
}
