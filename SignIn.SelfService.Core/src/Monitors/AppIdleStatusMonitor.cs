/*
 * Tracks inactivity with a one-second WinForms timer. Each tick compares the time since the last
 * RefreshLastActiveTime call with IdleSeconds, and the _isIdle flag makes EnterIdleState fire once
 * per idle period. The next refresh clears the flag and raises ExitIdleState once.
 */
using System;
using System.Threading;

namespace SignIn.SelfService.Core.Monitors
{
    /// <summary>
    /// 程序空闲状态监视：超过 IdleSeconds 没有操作（RefreshLastActiveTime）时进入空闲，再有操作时退出空闲。
    /// </summary>
    public class AppIdleStatusMonitor
    {
        public static readonly AppIdleStatusMonitor DefaultMonitor = new AppIdleStatusMonitor();

        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 1000 };
        private DateTime _lastActiveTime = DateTime.Now;
        private bool _isIdle;

        public AppIdleStatusMonitor()
        {
            _timer.Tick += (s, e) =>
            {
                // With IdleSeconds 60 and the last activity at 10:00:00, the first tick at or
                // after 10:01:00 enters idle. Later ticks do nothing until a refresh.
                if (!_isIdle && (DateTime.Now - _lastActiveTime).TotalSeconds >= IdleSeconds)
                {
                    _isIdle = true;
                    EnterIdleState?.Invoke(this, System.EventArgs.Empty);
                }
            };
        }

        public int IdleSeconds { get; set; } = 60;

        public event EventHandler EnterIdleState;

        public event EventHandler ExitIdleState;

        public void RefreshLastActiveTime()
        {
            _lastActiveTime = DateTime.Now;
            if (_isIdle)
            {
                _isIdle = false;
                ExitIdleState?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public void StartIdleMonitor()
        {
            // Restarting resets the clock and the flag, so time that passed while stopped does not
            // count as idle.
            _lastActiveTime = DateTime.Now;
            _isIdle = false;
            _timer.Start();
        }

        public void StopIdleMonitor()
        {
            _timer.Stop();
        }
    }
}
