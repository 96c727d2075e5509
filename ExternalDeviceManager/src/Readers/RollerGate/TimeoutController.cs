/*
 * Raises a Timeout event once a set time has passed after Start, unless Stop comes first. A
 * BackgroundWorker counts 10 ms sleeps and calls OnTimeout when the count reaches the limit. Both
 * _stopped and the worker's cancellation flag end the count early. The completed handler restarts
 * the worker when Start was called again while an earlier run was still finishing.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace ExternalDeviceManager.Readers.RollerGate
{
    /// <summary>
    /// 超时控制
    /// </summary>
    public class TimeoutController
    {
        private readonly BackgroundWorker _clacTimeWorker = new BackgroundWorker { WorkerSupportsCancellation = true };

        private readonly int _timeoutMillSeconds;

        private bool _stopped = true;

        /// <summary>
        /// 超时控制器
        /// </summary>
        /// <param name="timeoutMillSeconds"></param>
        public TimeoutController(int timeoutMillSeconds)
        {
            // Values below 50 ms are rejected with ArgumentOutOfRangeException.
            if (timeoutMillSeconds < 50)
            {
                throw new ArgumentOutOfRangeException("timeoutMillSeconds", SignIn.Framework.Resource.SR.GetResource("超时时间不能小于50毫秒"));
            }
            _timeoutMillSeconds = timeoutMillSeconds;
            _clacTimeWorker.DoWork += _clacTimeWorker_DoWork;
            _clacTimeWorker.RunWorkerCompleted += _clacTimeWorker_RunWorkerCompleted;
        }

        private void _clacTimeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Covers a Stop followed by a Start while the old run is still busy. Start cannot
            // launch a second run, the cancelled run ends, and this handler starts a fresh count
            // from zero.
            if (!_stopped && !IsTimeout && !_clacTimeWorker.IsBusy)
            {
                _clacTimeWorker.RunWorkerAsync();
            }
            return;
        }

        private void _clacTimeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var index = 0;
            while (!_stopped && !_clacTimeWorker.CancellationPending)
            {
                index++;
                Thread.Sleep(10);
                // For 300 ms, index reaches 30 after 30 sleeps, so the event fires after at least
                // 300 ms. A limit that is not a multiple of 10 rounds up, so 55 fires at 60.
                if (index * 10 >= _timeoutMillSeconds)
                {
                    OnTimeout(new EventArgs());
                    return;
                }
            }
        }

        public event EventHandler Timeout;
        protected virtual void OnTimeout(EventArgs args)
        {
            // Timeout is raised on the worker's thread. IsTimeout stays true until the next Start.
            IsTimeout = true;
            var handler = Timeout;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// 是否超时
        /// </summary>
        public bool IsTimeout { get; private set; }

        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            // Start only acts while stopped. After a timeout _stopped is still false, so Stop must
            // be called before Start can arm the controller again.
            if (_stopped)
            {
                _stopped = false;
                IsTimeout = false;
                if (!_clacTimeWorker.IsBusy)
                {
                    _clacTimeWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            if (!_stopped)
            {
                _stopped = true;
                if (_clacTimeWorker.IsBusy)
                {
                    _clacTimeWorker.CancelAsync();
                }
            }
        }
    }

}
