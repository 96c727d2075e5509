/*
 * Keeps one process-wide set of attendance counts for the current event and active spot, plus
 * counts of records still waiting to upload, and refreshes them in the background. A 30-second
 * refresh timer calls Refresh, which starts a BackgroundWorker. The worker snapshots the current
 * event id and active spot, then fills the count properties from server statistics when it gets
 * them and from the local database otherwise. A second timer recounts pending-upload records only
 * when the client is server-backed, offline and not a LAN client. Both ticks do nothing while
 * suspended, and most database helpers return 0 until a refresh has stored a positive LastEventId.
 */
namespace SignIn.Presenters.Monitors
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Timers;
    using SignIn.Common;
    using SignIn.Common.Enums;
    using SignIn.Common.Filters;
    using SignIn.Core.Interface;
    using SignIn.Entity;
    using SignIn.Framework;
    using SignIn.Framework.EventArgs;
    using SignIn.Framework.ServiceVisitors;
    using Timer = System.Timers.Timer;

    /// <summary>
    ///     签到事务监视器
    /// </summary>
    public sealed class EventJoinCountMonitor
    {
        #region fields & consts

        /// <summary>
        ///     默认签到数量监视器
        /// </summary>
        public static readonly EventJoinCountMonitor DefaultMonitor = new EventJoinCountMonitor();

        /// <summary>
        /// 30 × 1000 = 30000 ms between automatic count refreshes. The constructor enables it, so
        /// the timer runs as soon as DefaultMonitor is created.
        /// </summary>
        private readonly Timer _refreshTimer = new Timer { Interval = IntervalSeconds * 1000 };

        /// <summary>
        /// Runs the count refresh off the timer thread. Refresh only starts it when IsBusy is
        /// false, so a new run never overlaps one still in progress.
        /// </summary>
        private readonly BackgroundWorker _refreshWorker = new BackgroundWorker();

        /// <summary>
        /// Normally 30000 ms. RefreshNeedUpload shortens it to 100 ms to force a quick recount, and
        /// the tick handler sets it back to 30000 ms.
        /// </summary>
        private readonly Timer _refreshNeedUploadDataTimer = new Timer { Interval = IntervalSeconds * 1000 };

        private readonly IScanLogModel _scanLogInterface;

        private readonly IEventJoinModel _eventJoinInterface;

        private readonly IPrintCardLogModel _printCardLogModel;

        private readonly IJoinModifyLogModel _joinModifyLogModel;

        private readonly IJoinOfflinePayLogModel _joinOfflinePayLogModel;

        /// <summary>
        /// Set by Suspend and cleared by Restart. The timers keep firing, but both tick handlers
        /// return at once while it is true. A refresh already running in the worker is not
        /// interrupted.
        /// </summary>
        private bool _suspended;

        /// <summary>
        /// The worker body takes this with TryEnter, so a DoWork that finds it held skips the
        /// refresh instead of waiting.
        /// </summary>
        private readonly object _locker = new object();

        /// <summary>
        ///     默认签到数量监视器时间间隔(单位：秒)
        /// </summary>
        private const int IntervalSeconds = 30;

        /// <summary>
        /// Copied from ApplicationFramework.ActivedSpot at the start of each worker run, so the
        /// spot-based queries in one refresh use the same spot.
        /// </summary>
        private CLSpot _lastActiveSpot;

        #endregion

        #region ctors

        /// <summary>
        ///     初始化监视器的新实例
        /// </summary>
        private EventJoinCountMonitor()
        {
            // Handlers and model interfaces are all set up before both timers are enabled at the
            // end, so a tick never sees an unassigned interface field.
            _refreshTimer.Elapsed += _refreshTimer_Tick;
            _refreshWorker.DoWork += _refreshWorker_DoWork;
            _refreshNeedUploadDataTimer.Elapsed += _refreshNeedUploadDataTimer_Tick;

            _scanLogInterface = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            _eventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _printCardLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
            _joinModifyLogModel = BusinessInterfaceVisitor.GetInterface<IJoinModifyLogModel>();
            _joinOfflinePayLogModel = BusinessInterfaceVisitor.GetInterface<IJoinOfflinePayLogModel>();

            _refreshTimer.Enabled = true;
            _refreshNeedUploadDataTimer.Enabled = true;
        }

        /// <summary>
        /// When the current event becomes null, the counts are zeroed through ResetCount. Other
        /// event changes wait for the next timed refresh.
        /// </summary>
        private void ApplicationFramework_CurrentEventChanged(object sender, CurrentEventChangedEventArgs e)
        {
            if (ApplicationFramework.CurrentEvent == null)
            {
                ResetCount();
            }
        }

        #endregion

        #region event implements

        private void _refreshTimer_Tick(object sender, EventArgs e)
        {
            if (_suspended)
            {
                return;
            }
            // System.Timers.Timer raises Elapsed on thread-pool threads, so ticks can overlap.
            // TryEnter on the timer object drops a tick that arrives while the previous one is
            // still inside Refresh.
            if (Monitor.TryEnter(_refreshTimer))
            {
                try
                {
                    Refresh();
                }
                finally
                {
                    Monitor.Exit(_refreshTimer);
                }
            }
        }

        private void _refreshWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Monitor.TryEnter(_locker))
            {
                try
                {
                    // A temporary event, or no event at all, is stored as 0. InnerRefreshCount
                    // then resets the counts, and every LastEventId-guarded query returns 0.
                    LastEventId = ApplicationFramework.CurrentEvent != null && !ApplicationFramework.CurrentEvent.IsTemp ? ApplicationFramework.CurrentEvent.EventId : 0;
                    _lastActiveSpot = ApplicationFramework.ActivedSpot;

                    // LastRefreshTime and the RefreshEventJoinCountCompleted notification are
                    // reached only if the refresh does not throw. On an exception the error is
                    // logged and neither is updated.
                    InnerRefreshCount();
                    LastRefreshTime = DateTime.Now;
                    ApplicationFramework.Notify(@"RefreshEventJoinCountCompleted", new EventArgs());
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                finally
                {
                    Monitor.Exit(_locker);
                }
            }
        }

        #endregion

        #region private functions

        /// <summary>
        /// Returns true when any of six counts differs from its value before this call.
        /// TodayCurrentSpotSignInJoinCount and CurrentSpotShouldSignInJoinCount are updated but not
        /// compared.
        /// </summary>
        private bool InnerRefreshCount()
        {
            if (LastEventId > 0)
            {
                // Previous values are captured before they are overwritten, for the change check
                // at the end.
                long eventJoinCount = EventJoinCount;
                long eventSignInCount = EventSignInJoinCount;
                long spotScanLogCount = CurrentSpotScanLogCount;
                long spotSignInCount = CurrentSpotSignInJoinCount;
                long spotUnsignCount = CurrentSpotUnsignInJoinCount;
                long pickUpCount = EventPickUpJoinCount;

                EventJoinScanSpotStatistics statisticsInfo = null;
                long spotId = _lastActiveSpot != null ? _lastActiveSpot.SpotId : 0;
                // Server statistics are requested only outside local mode. A failing call is
                // logged and leaves statisticsInfo null, which selects the local values below.
                if (!ApplicationFramework.IsLocalModel)
                {
                    try
                    {
                        PagerDto<EventJoinScanSpotStatistics> data;
                        // With an active spot, the server is asked for that spot over today only:
                        // 00:00:00 to 23:59:59, that is Date plus one day minus one second.
                        // Without a spot, it passes spot 0 and no date range.
                        if (spotId > 0)
                        {
                            DateTime stDate = DateTime.Now.Date;
                            data = _scanLogInterface.GetSpotSignInCountInfo(LastEventId, spotId, "", stDate, stDate.AddDays(1).AddSeconds(-1));
                        }
                        else
                        {
                            data = _scanLogInterface.GetSpotSignInCountInfo(LastEventId, 0, "", null, null);
                        }

                        if (data != null && data.Data != null && data.Data.Any())
                        {
                            // Only the first row of the returned page is used.
                            statisticsInfo = data.Data[0];
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                }

                // Local counts are read on every refresh, even when server statistics win, so the
                // Local* properties and IsServerLocalJoinCountDiff stay current.
                LocalEventJoinCount = GetLocalEventJoinCount();
                LocalEventSignInJoinCount = GetLocalSignInEventJoinCount();
                LocalCurrentSpotScanLogCount = GetLocalSpotScanLogCount();
                LocalCurrentSpotShouldSignInJoinCount = GetLocalSpotShouldSignInJoinCount();
                LocalCurrentSpotUnsignInJoinCount = GetLocalSpotUnsigninJoinCount();
                LocalEventPickUpJoinCount = GetLocalPickUpEventJoinCount();
                LocalCurrentSpotSignInJoinCount = GetLocalSpotSignJoinCount();
                LocalTodayCurrentSpotSignInJoinCount = GetTodayLocalSpotSignInJoinCount();

                if (statisticsInfo != null)
                {
                    EventJoinCount = statisticsInfo.EventJoinUserCount;
                    EventSignInJoinCount = statisticsInfo.EventSignInUserCount;
                    EventPickUpJoinCount = statisticsInfo.EventJoinReceiveCount;
                    CurrentSpotScanLogCount = statisticsInfo.ScanLogCount;
                    CurrentSpotShouldSignInJoinCount = statisticsInfo.ShouldSignInUserCount;
                    CurrentSpotSignInJoinCount = statisticsInfo.SignInUserCount;
                    // The unsigned count comes from the local value even when server data is
                    // present. GetLocalSpotUnsigninJoinCount sets that local value to 0.
                    CurrentSpotUnsignInJoinCount = LocalCurrentSpotUnsignInJoinCount;
                    TodayCurrentSpotSignInJoinCount = statisticsInfo.DateTimeSignInUserCount;
                }
                else
                {
                    // 对网络读取不到数据的情况，使用本地数据
                    EventJoinCount = LocalEventJoinCount;
                    EventSignInJoinCount = LocalEventSignInJoinCount;
                    CurrentSpotScanLogCount = LocalCurrentSpotScanLogCount;
                    CurrentSpotSignInJoinCount = LocalCurrentSpotSignInJoinCount;
                    CurrentSpotShouldSignInJoinCount = LocalCurrentSpotShouldSignInJoinCount;
                    CurrentSpotUnsignInJoinCount = LocalCurrentSpotUnsignInJoinCount;
                    EventPickUpJoinCount = LocalEventPickUpJoinCount;
                    TodayCurrentSpotSignInJoinCount = LocalTodayCurrentSpotSignInJoinCount;
                }

                return eventJoinCount != EventJoinCount ||
                       eventSignInCount != EventSignInJoinCount
                       || pickUpCount != EventPickUpJoinCount
                       || spotScanLogCount != CurrentSpotScanLogCount
                       || spotSignInCount != CurrentSpotSignInJoinCount
                       || spotUnsignCount != CurrentSpotUnsignInJoinCount;
            }
            // No valid event. The counts are zeroed, and the result is true only if one of the six
            // counts is still non-zero after ResetCount.
            ResetCount();

            return EventJoinCount != 0 ||
                   EventSignInJoinCount != 0
                   || EventPickUpJoinCount != 0
                   || CurrentSpotScanLogCount != 0
                   || CurrentSpotSignInJoinCount != 0
                   || CurrentSpotUnsignInJoinCount != 0;
        }

        /// <summary>
        /// Zeroes the event join, event sign-in, spot scan-log and spot sign-in counts, both server
        /// and local. Pick-up, should-sign-in, unsigned, today and pending-upload counts keep their
        /// values.
        /// </summary>
        private void ResetCount()
        {
            EventJoinCount = 0;
            EventSignInJoinCount = 0;
            CurrentSpotScanLogCount = 0;
            CurrentSpotSignInJoinCount = 0;

            LocalEventJoinCount = 0;
            LocalEventSignInJoinCount = 0;
            LocalCurrentSpotScanLogCount = 0;
            LocalCurrentSpotSignInJoinCount = 0;
        }

        /// <summary>
        /// Re-reads the four pending-upload counts from the local models and returns true if any
        /// changed. Callers use the result to decide whether to raise NeedUploadDataCountChanged.
        /// </summary>
        private bool InnerRefreshNeedUploadCount()
        {
            long joinCount = NeedUploadJoinCount;
            long scanCount = NeedUploadScanLogCount;
            long printCount = NeedUploadPrintLogCount;
            long offlinePayCount = NeedUploadJoinOfflinePayLogCount;
            NeedUploadJoinCount = GetNeedUploadJoinCount();
            NeedUploadScanLogCount = GetNeedUploadScanLogCount();
            NeedUploadPrintLogCount = GetNeedUploadPrintLogCount();
            NeedUploadJoinOfflinePayLogCount = GetNeedUploadJoinOfflinePayLogCount();
            return joinCount != NeedUploadJoinCount || scanCount != NeedUploadScanLogCount || printCount != NeedUploadPrintLogCount || offlinePayCount != NeedUploadJoinOfflinePayLogCount;
        }

        #endregion

        #region api

        /// <summary>
        ///     获取最后一次刷新的Event
        /// </summary>
        public long LastEventId { get; private set; }

        /// <summary>
        ///     获取当前Event的签到人数
        ///     刷新以后的值
        /// </summary>
        public long EventJoinCount { get; private set; }

        /// <summary>
        /// 刷新以后的值
        /// </summary>
        public long EventSignInJoinCount { get; private set; }

        /// <summary>
        /// 刷新以后的值
        /// </summary>
        public long EventPickUpJoinCount { get; private set; }

        /// <summary>
        ///     获取当前签到点的统计数
        ///     刷新以后的值
        /// </summary>
        public long CurrentSpotScanLogCount { get; private set; }

        /// <summary>
        ///     获取当前签到点的签到人数
        ///     刷新以后的值
        /// </summary>
        public long CurrentSpotSignInJoinCount { get; private set; }

        /// <summary>
        /// 刷新以后的值
        /// </summary>
        public long CurrentSpotShouldSignInJoinCount { get; private set; }

        /// <summary>
        /// 刷新以后的值
        /// </summary>
        protected long CurrentSpotUnsignInJoinCount { get; private set; }

        /// <summary>
        ///     获取当前签到点的今日签到人数
        ///     刷新以后的值
        /// </summary>
        public long TodayCurrentSpotSignInJoinCount { get; private set; }

        /// <summary>
        ///     获取当前Event的签到人数
        ///     数据库中获取的实时值
        /// </summary>
        public long LocalEventJoinCount { get; private set; }

        /// <summary>
        /// 数据库中的实时值
        /// </summary>
        public long LocalEventSignInJoinCount { get; private set; }

        /// <summary>
        /// 数据库中的实时值
        /// </summary>
        public long LocalEventPickUpJoinCount { get; private set; }

        /// <summary>
        ///     获取当前签到点的签到量
        ///     数据库中获取的实时值
        /// </summary>
        public long LocalCurrentSpotScanLogCount { get; private set; }

        /// <summary>
        ///     获取当前签到点的签到人数
        ///     数据库中获取的实时值
        /// </summary>
        public long LocalCurrentSpotSignInJoinCount { get; private set; }

        /// <summary>
        /// 数据库中的实时值
        /// </summary>
        public long LocalCurrentSpotShouldSignInJoinCount { get; private set; }

        /// <summary>
        /// 未实时读取
        /// </summary>
        [Obsolete(@"不要使用这个数据，因为影响签到效率，这里没有真实读取数据")]
        public long LocalCurrentSpotUnsignInJoinCount { get; private set; }

        /// <summary>
        ///     获取当前签到点的今日签到人数
        ///     数据库中获取的实时值
        /// </summary>
        public long LocalTodayCurrentSpotSignInJoinCount { get; private set; }

        /// <summary>
        ///     获取服务器与本地参加人数是否有差异
        /// </summary>
        public bool IsServerLocalJoinCountDiff
        {
            get
            {
                // Compares the last refreshed value with the local database value. When server
                // statistics were unavailable, the first was copied from the second, so this is
                // false.
                return EventJoinCount != LocalEventJoinCount;
            }
        }

        /// <summary>
        ///     获取最后刷新时间
        /// </summary>
        public DateTime LastRefreshTime { get; private set; }

        public long NeedUploadJoinCount { get; private set; }

        public long NeedUploadScanLogCount { get; private set; }

        public long NeedUploadPrintLogCount { get; private set; }

        public long NeedUploadJoinOfflinePayLogCount { get; private set; }

        /// <summary>
        ///     刷新签到情况
        /// </summary>
        public void Refresh()
        {
            // If a refresh is already running, no second one is queued. The upload recount below
            // is still requested.
            if (!_refreshWorker.IsBusy)
            {
                _refreshWorker.RunWorkerAsync();
            }

            RefreshNeedUpload(false);
        }

        /// <summary>
        ///     刷新未上传数据量
        /// </summary>
        public void RefreshNeedUpload(bool mustDo = false)
        {
            // In offline mode, or when forced, the upload timer is started at 100 ms so the
            // recount happens almost at once instead of after up to 30 s. The tick itself still
            // counts only when offline.
            if (!ApplicationFramework.CurrentParameter.IsOnline | mustDo)
            {
                _refreshNeedUploadDataTimer.Interval = 100;
                _refreshNeedUploadDataTimer.Start();
            }
        }

        /// <summary>
        ///     是否有需要上传的数据
        /// </summary>
        /// <param name="readDb">读取数据库</param>
        /// <returns></returns>
        public bool HasNeedUploadData(bool readDb = false)
        {
            // With readDb true, the counts are re-read first and NeedUploadDataCountChanged is
            // raised if they changed. Otherwise the cached counts are used, and they may be up to
            // 30 s old.
            if (readDb)
            {
                if (InnerRefreshNeedUploadCount())
                {
                    ApplicationFramework.Notify(@"NeedUploadDataCountChanged", new EventArgs());
                }
            }
            // True if any of the four pending counts is positive.
            return NeedUploadJoinCount > 0 || NeedUploadPrintLogCount > 0 || NeedUploadScanLogCount > 0 || NeedUploadJoinOfflinePayLogCount > 0;
        }

        /// <summary>
        /// Makes both timers' ticks return early. The timers themselves stay enabled and resume
        /// work after Restart.
        /// </summary>
        public void Suspend()
        {
            _suspended = true;
        }

        public void Restart()
        {
            _suspended = false;
        }

        #endregion

        #region refresh need uuplad data

        private void _refreshNeedUploadDataTimer_Tick(object sender, EventArgs e)
        {
            if (_suspended)
            {
                return;
            }
            if (Monitor.TryEnter(_refreshNeedUploadDataTimer))
            {
                // Every tick that gets the lock restores the interval to 30 s. This undoes the 100
                // ms set by RefreshNeedUpload, so the fast tick happens only once.
                _refreshNeedUploadDataTimer.Interval = IntervalSeconds * 1000;
                try
                {
                    // Pending uploads are counted only for a server-backed client that is offline
                    // and not a LAN client. In other modes the previous counts are kept.
                    if (!ApplicationFramework.IsLocalModel && !ApplicationFramework.CurrentParameter.IsOnline && !ApplicationFramework.CurrentParameter.IsLanClient)
                    {
                        if (InnerRefreshNeedUploadCount())
                        {
                            ApplicationFramework.Notify(@"NeedUploadDataCountChanged", new EventArgs());
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                finally
                {
                    Monitor.Exit(_refreshNeedUploadDataTimer);
                }
            }
        }

        #endregion

        #region 数据库操作

        /// <summary>
        /// These helpers return 0 without touching the database while LastEventId is 0. The
        /// pending-upload counts therefore stay 0 until the worker has stored a real event id.
        /// </summary>
        private long GetLocalEventJoinCount()
        {
            if (LastEventId > 0)
            {
                return _eventJoinInterface.GetCurrentEventJoinCount(LastEventId);
            }
            return 0;
        }

        private long GetLocalSignInEventJoinCount()
        {
            if (LastEventId > 0)
            {
                return _eventJoinInterface.GetCurrentSignInEventJoinCount(LastEventId);
            }
            return 0;
        }

        private long GetLocalPickUpEventJoinCount()
        {
            // The pick-up count is read only when the snapshot spot is a pick-up spot; otherwise
            // it is 0.
            if (LastEventId > 0 && _lastActiveSpot != null && _lastActiveSpot.SpotType == HYEnum.ScanSpotType.PickUp)
            {
                // Counts attendees of the last event whose GetPickUp equals "True"; the second
                // condition is joined with And.
                var filters = new[]
                {
                    FilterCondition.CreateFilterCondition("EventId", LastEventId),
                    FilterCondition.CreateFilterCondition("GetPickUp", @"True", FilterCompareType.Equal, FilterLogicType.And, true, null)
                };
                return _eventJoinInterface.GetListCountByFilters(filters);
            }
            return 0;
        }

        private long GetLocalSpotScanLogCount()
        {
            if (LastEventId > 0 && _lastActiveSpot != null)
            {
                return _scanLogInterface.GetEventScanLogCount(LastEventId, _lastActiveSpot.SpotId);
            }
            return 0;
        }

        private long GetLocalSpotSignJoinCount()
        {
            if (LastEventId > 0 && _lastActiveSpot != null)
            {
                return _scanLogInterface.GetSpotSignInCount(LastEventId, _lastActiveSpot.SpotId, "");
            }
            return 0;
        }

        private long GetTodayLocalSpotSignInJoinCount()
        {
            if (LastEventId > 0 && _lastActiveSpot != null)
            {
                // The today window runs from midnight to 23:59:59, the same range sent to the
                // server.
                return _scanLogInterface.GetSpotSignInCount(LastEventId, _lastActiveSpot.SpotId, "", DateTime.Now.Date, DateTime.Now.Date.AddDays(1).AddSeconds(-1));
            }
            return 0;
        }

        /// <summary>
        /// Reads ApplicationFramework.ActivedSpot live rather than the _lastActiveSpot snapshot,
        /// and does not check LastEventId.
        /// </summary>
        private long GetLocalSpotShouldSignInJoinCount()
        {
            if (ApplicationFramework.ActivedSpot != null)
            {
                return _scanLogInterface.GetSpotShouldSignInJoinCount(ApplicationFramework.ActivedSpot.SpotId);
            }
            return 0;
        }

        /// <summary>
        /// Always 0; no database query is made for unsigned attendees.
        /// </summary>
        private long GetLocalSpotUnsigninJoinCount()
        {
            return 0;
        }

        private long GetNeedUploadJoinCount()
        {
            if (LastEventId > 0)
            {
                return _joinModifyLogModel.GetWaitUploadLogsCount(LastEventId);
            }
            return 0;
        }

        private long GetNeedUploadScanLogCount()
        {
            if (LastEventId > 0)
            {
                return _scanLogInterface.GetNeedUploadDataCount(LastEventId);
            }
            return 0;
        }

        private long GetNeedUploadPrintLogCount()
        {
            if (LastEventId > 0)
            {
                return _printCardLogModel.GetNeedUploadDataCount(LastEventId);
            }
            return 0;
        }

        private long GetNeedUploadJoinOfflinePayLogCount()
        {
            if (LastEventId > 0)
            {
                return _joinOfflinePayLogModel.GetNeedUploadDataCount(LastEventId);
            }
            return 0;
        }

        #endregion
    }
}
