/*
 * Caches how many more joins may still be signed in for the current event, and refreshes that
 * count on a System.Timers.Timer. Start makes the first refresh run after about 100 ms, and every
 * tick after that sets a 10-second interval. Subclasses supply RefreshEventCanSignInJoinCount, and
 * the shown ones end by passing the new info, or null, to RefreshCurrentEventCountInfo. Readers
 * see the snapshot under Locker through CanSignInNewJoin and GetEventCanSignInJoinCount. The timer
 * object also serves as a monitor, so a tick and RefreshAndGetEventCanSignInJoinCount never
 * refresh at the same time.
 */
using System;
using System.Threading;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventAuth;
using SignIn.Framework.ServiceVisitors;
using System.Timers;

namespace SignIn.Presenters.Counters
{
    public abstract class AbstractEventCanSignInJoinCounter : IEventCanSignInJoinCounter
    {
        /// <summary>
        /// Per-event count store resolved through BusinessInterfaceVisitor; subclasses load and
        /// save through it.
        /// </summary>
        protected readonly
            IEventCanSignInJoinCountInfoDataModel DataAccesss;

        /// <summary>
        /// Null means no event or no refresh yet; readers then allow sign-in and report
        /// UninitializedCount.
        /// </summary>
        protected EventCanSignInJoinCountInfo CurrentEventCountInfo { get; private set; }

        public long LastEventId { get; protected set; }

        private readonly System.Timers.Timer _refreshCanSignInJoinCountTimer = new System.Timers.Timer();
        /// <summary>
        /// Guards CurrentEventCountInfo and LastRefreshTime; subclasses take it too when changing
        /// the count.
        /// </summary>
        protected readonly object Locker = new object();
        protected AbstractEventCanSignInJoinCounter()
        {
            _refreshCanSignInJoinCountTimer.Elapsed +=
                new ElapsedEventHandler(_refreshCanSignInJoinCountTimer_Elapsed);
            DataAccesss = BusinessInterfaceVisitor.GetInterface<IEventCanSignInJoinCountInfoDataModel>();
        }

        private void _refreshCanSignInJoinCountTimer_Elapsed(object sender, ElapsedEventArgs args)
        {
            // TryEnter rather than lock: if a previous tick or a manual refresh still holds the
            // timer's monitor, this tick is skipped instead of waiting.
            if (Monitor.TryEnter(_refreshCanSignInJoinCountTimer))
            {
                _refreshCanSignInJoinCountTimer.Interval = 10000; //10秒请求一次
                try
                {
                    RefreshEventCanSignInJoinCount();
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed so the timer keeps ticking and the next tick
                    // tries again.
                    Logger.Error<AbstractEventCanSignInJoinCounter>(ex);
                }
                finally
                {
                    Monitor.Exit(_refreshCanSignInJoinCountTimer);
                }
            }
        }

        protected abstract void RefreshEventCanSignInJoinCount();

        /// <summary>
        /// A non-null info stamps LastRefreshTime with the local time; null resets it to the
        /// framework's minimum date.
        /// </summary>
        protected void RefreshCurrentEventCountInfo(EventCanSignInJoinCountInfo info)
        {
            lock (Locker)
            {
                CurrentEventCountInfo = info;
                if (info != null)
                {
                    LastRefreshTime = DateTime.Now;
                }
                else
                {
                    LastRefreshTime = Builtin.DefaultValueConstants.DefaultMinDateTime;
                }
            }
        }

        public virtual void Start()
        {
            // Calling Start again while running sets the interval back to 100 ms.
            _refreshCanSignInJoinCountTimer.Interval = 100; 
            if (!_refreshCanSignInJoinCountTimer.Enabled)
            {
                _refreshCanSignInJoinCountTimer.Enabled = true;
            }
        }

        public virtual void Stop()
        {
            if (_refreshCanSignInJoinCountTimer.Enabled)
            {
                _refreshCanSignInJoinCountTimer.Enabled = false;
            }
        }

        public virtual bool CanSignInNewJoin()
        {
            lock (Locker)
            {
                // Count 1 gives true, 0 or below gives false; with no snapshot sign-in is not
                // blocked.
                return CurrentEventCountInfo == null || CurrentEventCountInfo.CanSignInJoinCount > 0;
            }
        }

        public virtual long GetEventCanSignInJoinCount()
        {
            lock (Locker)
            {
                return CurrentEventCountInfo == null ? UninitializedCount : CurrentEventCountInfo.CanSignInJoinCount;
            }
        }

        public abstract long Decrement();

        public abstract long Increment();

        public virtual long UninitializedCount
        {
            // Sentinel that the offline subclass compares against to tell whether it has a cached
            // count.
            get { return -999; }
        }

        /// <summary>
        /// Unlike a timer tick, exceptions here reach the caller; the count is read under Locker
        /// after the monitor is released.
        /// </summary>
        public long RefreshAndGetEventCanSignInJoinCount()
        {
            lock (_refreshCanSignInJoinCountTimer)
            {
                RefreshEventCanSignInJoinCount();
            }
            return GetEventCanSignInJoinCount();
        }

        public DateTime LastRefreshTime { get; private set; }
    }
}
