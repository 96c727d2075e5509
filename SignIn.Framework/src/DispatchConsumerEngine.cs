/*
 * Keeps up to a fixed number of copies of one action running at once: a 100 ms timer refills any
 * task slot that is empty or finished with a new Task.Factory.StartNew(action). Start and Stop
 * only toggle the timer, so stopping halts refilling while tasks already running finish on their
 * own.
 */
using SignIn.Common;
using System;
using System.Threading;
using System.Threading.Tasks;
using Timer = System.Timers.Timer;

namespace SignIn.Framework
{
    /// <summary>
    /// 派发消费者工作引擎
    /// </summary>
    public class DispatchConsumerEngine
    {
        #region 字段
        private readonly int _maxTaskCount; //最大的并行任务数量

        private readonly Task[] _workers;

        private readonly Timer _dispatchTimer; //派发定时器

        private readonly Action _action;
        #endregion

        #region 属性

        public bool Running
        {
            get { return _dispatchTimer.Enabled; }
        }
        #endregion

        #region 构造函数
        public DispatchConsumerEngine(Action action, int maxTaskCount = 5)
        {
            _action = action ?? throw new ArgumentNullException("action");
            // Zero or negative would leave no task slots.
            if (maxTaskCount <= 0) throw new ArgumentOutOfRangeException("maxTaskCount");
            _maxTaskCount = maxTaskCount;
            _workers = new Task[_maxTaskCount];
            _dispatchTimer = new Timer();
            _dispatchTimer.Interval = 100;
            _dispatchTimer.Elapsed += _dispatchTimer_Elapsed;
        }
        #endregion

        #region 内置方法
        private void _dispatchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer fires on pool threads and ticks can overlap; TryEnter drops a
            // tick while another is still dispatching.
            if (Monitor.TryEnter(_dispatchTimer))
            {
                Exception exception = null;
                try
                {
                    DoDispatch();
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                finally
                {
                    Monitor.Exit(_dispatchTimer);
                }
                if (exception != null)
                {
                    // Logged after Monitor.Exit, so slow logging doesn't hold the dispatch lock.
                    Logger.Error(exception);
                }
            }
        }

        private void DoDispatch()
        {
            for (int i = 0; i < _workers.Length; i++)
            {
                // IsCompleted is also true for faulted or canceled tasks, so a throwing action is
                // simply restarted and its exception stays in the replaced Task.
                if ((_workers[i] == null) || ((_workers[i] != null) && _workers[i].IsCompleted))
                {
                    _workers[i] = DoWork();
                }
            }
        }

        private Task DoWork()
        {
            return Task.Factory.StartNew(_action);
        }
        #endregion

        #region 公开方法

        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            if (!Running)
            {
                _dispatchTimer.Start();
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            if (Running)
            {
                _dispatchTimer.Stop();
            }
        }
        #endregion
    }
}
