/*
 * Keeps one process-wide synchronizer that periodically uploads local changes for the current
 * event and downloads new remote data. A System.Timers.Timer fires _syncTimer_Elapsed, which takes
 * ApplicationFramework.DataSynchLocker with TryEnter and runs InnerDataSynchronize. In auto mode,
 * pending uploads go first through a per-event EventDataUploader; then a per-event
 * EventDiffDataDownloader fetches joins, scan logs, print logs and contacts. Manual calls
 * (SyncNewEventDatas, RefreshJoinDataSyncStatus, Clear) share the same lock and stop the timer
 * around their work, and Stop waits on the _working flag until a running tick ends. Settings and
 * network-state changes decide whether the timer runs and how often.
 */
using SignIn.Framework.ServiceVisitors;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Threading.Tasks;
using System.Linq.Expressions;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
namespace SignIn.Presenters.DataSynchronizer
{
    public class EventDiffDataSynchronizer : IEventDiffDataSynchronizer
    {
        /// <summary>
        /// The only instance; the constructor is private and registers this object with
        /// ApplicationFramework through Init.
        /// </summary>
        public static readonly EventDiffDataSynchronizer Default = new EventDiffDataSynchronizer();

        //业务首次做同步的最小间隔
        private const int AutoDownloadMinIntervalSeconds = 10;

        /// <summary>
        /// True when periodic sync is allowed; while false, Start and Stop return immediately.
        /// </summary>
        private bool _isAutoDownload = false;
        /// <summary>
        /// Seconds between ticks; the 120 here is replaced by LoadConfig in the constructor.
        /// </summary>
        private int _autoDownloadIntervalSeconds = 120;
        /// <summary>
        /// Uploaders and downloaders are cached per event id and created on first use; both maps
        /// are guarded by DataSynchLocker.
        /// </summary>
        private readonly IDictionary<long, EventDataUploader> _uploaders = new Dictionary<long, EventDataUploader>();
        private readonly IDictionary<long, EventDiffDataDownloader> _downloaders = new Dictionary<long, EventDiffDataDownloader>();
        /// <summary>
        /// AutoReset defaults to true, so once enabled the timer keeps firing; Elapsed runs on a
        /// thread-pool thread, not the UI thread.
        /// </summary>
        private readonly Timer _syncTimer = new Timer();
        private readonly TimeSpan _getDataSynchLockerTimeoutSpan = TimeSpan.FromSeconds(10);

        private readonly Core.Interface.IEventJoinModel _eventJoinModel = new Core.EventJoinModel();


        private EventDiffDataSynchronizer()
        {
            _syncTimer.Elapsed += _syncTimer_Elapsed;
            // LoadConfig sets the interval and enables the timer from the current settings; Init
            // then publishes this instance as ApplicationFramework.EventDiffDataSynchronizer.
            LoadConfig();
            ApplicationFramework.CurrentParameter.OnNetworkStateChanged
                += CurrentParameter_OnNetworkStateChanged;
            Init();
        }

        /// <summary>
        /// Set for the whole of a timer tick's sync; Stop polls it to wait until a tick in progress
        /// has finished.
        /// </summary>
        private bool _working = false;
        private int _pauseCount = 0;
        private int _allCount = 0;

        /// <summary>
        /// Reports the timer state, not whether a sync is executing right now.
        /// </summary>
        public bool Running
        {
            get
            {
                return _syncTimer.Enabled;
            }
        }

        void CurrentParameter_OnNetworkStateChanged(object sender, RunNetworkModeChangedEventArgs e)
        {
            // Going online forces periodic sync on at the 10-second minimum interval and starts
            // the timer, whatever the settings say.
            if (e.NewNetworkState == RunNetworkState.Online)
            {
                if (!_isAutoDownload)
                {
                    _isAutoDownload = true;
                }
                _autoDownloadIntervalSeconds = AutoDownloadMinIntervalSeconds;
                _syncTimer.Interval = _autoDownloadIntervalSeconds * 1000;
                this.Start();
            }

            // Reloading settings here can turn the timer off again and restore the configured
            // interval.
            if (e.NewNetworkState == RunNetworkState.AutoSynZeroSetting) //自动同步模式从设置读取配置
            {
                LoadConfig();
            }
        }

        void _syncTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // TryEnter without a timeout skips this tick instead of queuing behind a manual sync
            // or Clear that holds the lock; with no current event nothing runs.
            if (ApplicationFramework.CurrentEvent != null
                && System.Threading.Monitor.TryEnter(ApplicationFramework.DataSynchLocker))
            {
                // Created before the try so the completion notification still carries a start time
                // and the error when InnerDataSynchronize throws.
                var result = new DataSyncResult() { StartTime = DateTime.Now };
                try
                {
                    _working = true;
                    result = InnerDataSynchronize(ApplicationFramework.CurrentEvent.EventId);
                    // Listeners are told the join count changed only when the download succeeded
                    // and brought at least one join.
                    if (result.DownloadSuccessed
                        && result.DownloadResult.Joins != null
                        && result.DownloadResult.Joins.Any())
                    {
                        ApplicationFramework.Notify("EventJoinNumChanged", new EventArgs());
                    }
                }
                catch (Exception ep)
                {
                    result.LastError = ep;
                    Logger.Error(ep);
                }
                finally
                {
                    result.EndTime = DateTime.Now;
                    result.FromOperation = Framework.Resource.SR.GetResource("自动");
                    // DiffDataSynchronizeCompleted is raised after every tick that took the lock,
                    // whether it succeeded or not; the lock is released and _working cleared only
                    // after Notify returns.
                    ApplicationFramework.Notify("DiffDataSynchronizeCompleted", new DataSynchronizeCompletedEventArgs(result));
                    System.Threading.Monitor.Exit(ApplicationFramework.DataSynchLocker);
                    _working = false;
                }
            }
        }

        private void LoadConfig()
        {
            // && binds tighter than ||, so auto mode alone enables sync, while online mode needs
            // both the setting flag and a live connection.
            _isAutoDownload = ApplicationFramework.CurrentParameter.IsAuto
                              || ApplicationFramework.CurrentParameter.SystemSetting.OnlineModeEanbleDataSynch
                                  && ApplicationFramework.CurrentParameter.IsOnline;
            // The interval comes from the online-mode setting, is replaced by the auto-mode
            // setting in auto mode, and is floored at 10 seconds; for example, a configured 5
            // becomes 10 and the timer interval becomes 10000 ms.
            _autoDownloadIntervalSeconds = ApplicationFramework.CurrentParameter.SystemSetting.OnlineModeDataSynchIntervalSeconds;

            if (ApplicationFramework.CurrentParameter.IsAuto)
            {
                _autoDownloadIntervalSeconds =
                    ApplicationFramework.CurrentParameter.SystemSetting.AutoModeDataSynchIntervalSeconds;
            }
            if (_autoDownloadIntervalSeconds < AutoDownloadMinIntervalSeconds)
            {
                _autoDownloadIntervalSeconds = AutoDownloadMinIntervalSeconds;
            }
            _syncTimer.Interval = _autoDownloadIntervalSeconds * 1000;
            // Unlike Start, this enables the timer even with no current event; ticks then do
            // nothing until an event is set.
            _syncTimer.Enabled = _isAutoDownload;
        }



        /// <summary>
        ///     获取事件下载器
        /// </summary>
        /// <param name="eid">事件Id</param>
        /// <returns></returns>
        private EventDiffDataDownloader GetDownloader(long eid)
        {
            // Monitor locks are reentrant, so callers that already hold DataSynchLocker, such as
            // SyncNewEventDatas, don't block here.
            lock (ApplicationFramework.DataSynchLocker)
            {
                if (!_downloaders.ContainsKey(eid))
                {
                    _downloaders.Add(eid, new EventDiffDataDownloader(eid));
                }
                return _downloaders[eid];
            }
        }

        /// <summary>
        ///     获取事件上传器
        /// </summary>
        /// <param name="eid">事件Id</param>
        /// <returns></returns>
        private EventDataUploader GetUploader(long eid)
        {
            // Same lazy per-event creation as GetDownloader; nothing in this class ever removes an
            // uploader from the map.
            lock (ApplicationFramework.DataSynchLocker)
            {
                if (!_uploaders.ContainsKey(eid))
                {
                    _uploaders.Add(eid, new EventDataUploader(eid));
                }
                return _uploaders[eid];
            }
        }

        /// <summary>
        ///     内部数据同步
        /// </summary>
        /// <param name="eid">事件Id</param>
        /// <returns></returns>
        private DataSyncResult InnerDataSynchronize(long eid)
        {
            var result = new DataSyncResult() { StartTime = DateTime.Now };
            // Outside online and auto mode nothing is uploaded or downloaded, and the result only
            // carries its start time.
            if (ApplicationFramework.CurrentParameter.IsOnline
                || ApplicationFramework.CurrentParameter.IsAuto)
            {
                //上传数据
                if (ApplicationFramework.CurrentParameter.IsAuto)
                {
                    // Uploads run only in auto mode and only when the join-count monitor reports
                    // pending data; the pending counts are copied into the result before
                    // uploading.
                    if (Monitors.EventJoinCountMonitor.DefaultMonitor.HasNeedUploadData(true))
                    {
                        #region 待上传成员信息计数
                        result.NeedUploadJoinModifyLogCount = Monitors.EventJoinCountMonitor.DefaultMonitor.NeedUploadJoinCount;
                        result.NeedUploadOfflinePayLogCount = Monitors.EventJoinCountMonitor.DefaultMonitor.NeedUploadJoinOfflinePayLogCount;
                        result.NeedUploadPrintLogCount = Monitors.EventJoinCountMonitor.DefaultMonitor.NeedUploadPrintLogCount;
                        result.NeedUploadScanLogCount = Monitors.EventJoinCountMonitor.DefaultMonitor.NeedUploadScanLogCount;
                        #endregion

                        var uploader = GetUploader(eid);
                        result.UploadResult = uploader.Upload();
                        // When the upload succeeded, joins whose modify logs touched any of the
                        // three image fields and carry a non-blank JoinUuid are collected once
                        // each and sent to background image upload.
                        if (result.UploadSuccessed)
                        {
                            //后台同步成员信息图片
                            if (result.UploadResult.JoinModifyLogs != null
                                && result.UploadResult.JoinModifyLogs.Any())
                            {
                                //提交修改了成员头像的成员信息
                                var uids = result.UploadResult.JoinModifyLogs
                                    .Where(t => t.FieldList != null
                                        && t.FieldList.Any(x => x.Key == "EventUserJoinImage" || x.Key == "CardImagePath" ||
                                                                x.Key == "SignImagePath"))
                                    .ToList()
                                    .Where(t => !string.IsNullOrWhiteSpace(t.JoinUuid)).Select(t => t.JoinUuid)
                                    .Distinct()
                                    .ToList();
                                if (uids.Any())
                                {
                                    // The returned task is not awaited, so the sync continues
                                    // while image uploads finish on their own.
                                    UploadJoinImageAsync(uids);
                                }
                            }
                        }
                        else
                        {
                            // A failed upload ends the sync here; DownloadResult stays unset, so
                            // no download is attempted this round.
                            return result;
                        }
                    }
                }

                //下载数据
                result.DownloadResult = new DataResult();
                try
                {
                    var downloader = GetDownloader(eid);
                    var joins = downloader.GetNewJoins();
                    // Each downloaded set is stored under its entity type; IsSuccessed is set only
                    // after all four fetches complete, so any exception leaves it unset and fills
                    // LastError instead.
                    result.DownloadResult.SuccessedDatas[typeof(CLEventUserJoin)] = joins.ToList();
                    result.DownloadResult.SuccessedDatas[typeof(CLScanLog)] = downloader.GetNewLogs().ToList();
                    result.DownloadResult.SuccessedDatas[typeof(PrintCardLog)] = downloader.GetNewPrintLogs().ToList();
                    result.DownloadResult.SuccessedDatas[typeof(CLJoinContact)] = downloader.GetNewJoinContacts().ToList();

                    result.DownloadResult.IsSuccessed = true;

                    if (joins != null && joins.Any())   //join 此处返回不可为空，做安全处理
                    {
                        // Fresh joins are pushed into the join model's cache so later lookups see
                        // the downloaded data.
                        _eventJoinModel.RefreshCacheJoins(joins);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    result.DownloadResult.LastError = ex;
                }
                finally
                {
                    // EndTime is set whether or not the download threw.
                    result.DownloadResult.EndTime = DateTime.Now;
                }
            }
            return result;
        }

        /// <summary>
        ///     同步成员头像图片
        /// </summary>
        /// <param name="uids">成员Uuid列表</param>
        /// <returns></returns>
        private Task UploadJoinImageAsync(List<string> uids)
        {
            // Runs on a thread-pool task: each uuid is reloaded, and only joins whose main, card
            // or sign image still needs uploading are passed to a presenter created with a null
            // argument.
            return Task.Factory.StartNew(() =>
                    {
                        var joins = new List<CLEventUserJoin>();
                        foreach (var juid in uids)
                        {
                            var join = this._eventJoinModel.GetEventJoinByUuid(juid, true);
                            if (join != null)
                            {
                                if (join.NeedUploadJoinImage()
                                    || join.NeedUploadJoinCardImage()
                                    || join.NeedUploadJoinSignImage()
                                    )
                                {
                                    joins.Add(join);
                                }
                            }
                        }
                        if (joins.Any())
                        {
                            var presenter = new AddOrUpdateEventJoinPresenter(null);
                            presenter.UploadJoinImages(joins);
                        }
                    }
            );
        }

        #region 同步状态相关方法

        private void InnerRefreshJoinDataSyncInfo(long eid, IList<CLEventUserJoin> joins = null, IList<CLScanLog> logs = null, IList<CLJoinContact> contacts = null)
        {
            // Holds DataSynchLocker so the downloader's sync info is not refreshed while a tick or
            // manual sync is using it.
            lock (ApplicationFramework.DataSynchLocker)
            {
                GetDownloader(eid).RefreshDataSyncInfo(joins, logs, contacts);
            }
        }

        /// <summary>
        ///     刷新成员数据同步状态（）
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="joins"></param>
        /// <param name="logs"></param>
        /// <param name="contacts"></param>
        public void RefreshJoinDataSyncStatus(long eid, IList<CLEventUserJoin> joins, IList<CLScanLog> logs,
            IList<CLJoinContact> contacts)
        {
            // Only joins is required; null logs or contacts are passed through to the downloader
            // as they are.
            if (joins == null)
            {
                throw new ArgumentNullException("joins");
            }

            // A running timer is paused for the refresh and restarted in finally, so it resumes
            // even when the refresh throws.
            if (Running)
            {
                this.Stop();
                try
                {
                    InnerRefreshJoinDataSyncInfo(eid, joins, logs, contacts);
                }
                finally
                {
                    this.Start();
                }
            }
            else
            {
                InnerRefreshJoinDataSyncInfo(eid, joins, logs, contacts);
            }
        }

        /// <summary>
        ///     同步指定事件的新的数据到本地数据库
        /// </summary>
        /// <param name="eid">事件Id</param>
        /// <returns></returns>
        public DataSyncResult SyncNewEventDatas(long eid)
        {
            // The lock is held for the whole manual sync, so a timer tick that fires meanwhile
            // fails TryEnter and is skipped; a timer that was running is restarted in finally.
            lock (ApplicationFramework.DataSynchLocker)
            {
                if (Running)
                {
                    Stop();
                    try
                    {
                        return InnerDataSynchronize(eid);
                    }
                    finally
                    {
                        Start();
                    }
                }
                return InnerDataSynchronize(eid);
            }
        }

        #endregion

        public bool Inited { get; private set; }

        /// <summary>
        ///     初始化
        /// </summary>
        public void Init()
        {
            // Guards against registering twice; the constructor already calls Init once.
            if (Inited)
            {
                return;
            }
            Inited = true;
            ApplicationFramework.EventDiffDataSynchronizer = this;
        }

        /// <summary>
        ///     启动
        /// </summary>
        public void Start()
        {
            // Does nothing while periodic sync is off, and needs a current event before enabling
            // the timer.
            if (!_isAutoDownload)
            {
                return;
            }
            if (ApplicationFramework.CurrentEvent != null)
            {
                _syncTimer.Enabled = true;
            }
        }

        /// <summary>
        ///     停止
        /// </summary>
        public void Stop()
        {
            // Does nothing while periodic sync is off; otherwise it disables the timer and then
            // polls _working every 100 ms until a tick in progress finishes.
            if (!_isAutoDownload)
            {
                return;
            }
            Console.WriteLine("[EventDiffDataSynchronizer]Stopping...");
            _syncTimer.Enabled = false;
            while (_working)
            {
                System.Threading.Thread.Sleep(100);
            }
            Console.WriteLine("[EventDiffDataSynchronizer]Stop successed...");
        }

        /// <summary>
        ///     清除同步状态（一般在关闭事件后）
        /// </summary>
        public void Clear()
        {
            // Waits at most 200 ms for DataSynchLocker and throws DataSynchLockTimeoutException if
            // it can't get it; on success it stops the timer and resets every cached downloader,
            // leaving uploaders as they are.
            if (System.Threading.Monitor.TryEnter(ApplicationFramework.DataSynchLocker, 200))
            {
                try
                {
                    this.Stop();
                    foreach (var downloader in _downloaders)
                    {
                        downloader.Value.Clear();
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(ApplicationFramework.DataSynchLocker);
                }
            }
            else
            {
                throw new DataSynchLockTimeoutException();
            }
        }
    }
}
