/*
 * Runs a periodic incremental download of joins and scan logs for the current event while the
 * client is online. A WinForms timer ticks on the UI thread and starts a BackgroundWorker, which
 * fetches joins newer than the stored LastSyncJoinTime and logs above the stored LastSyncMaxLogId.
 * It then updates and persists that per-event sync record. Sync records are cached in a dictionary
 * that also serves as the lock shared by the worker, manual downloads and status refreshes. Start
 * and Stop toggle the timer through the main form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Core;
using SignIn.Core.Interface;
using static SignIn.Core.ServiceVisitors.Visitors;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;

namespace SignIn.Presenters.Monitors
{
    /// <summary>
    /// 【仅网络】会议数据后台同步服务(1、参会者增量下载2、签到记录增量下载3、支持上传新数据)
    /// 在线模式下工作
    /// </summary>
    public class EventDataBackgroundSynchronizer : IBackgroundSynchronizer
    {
        #region Singleton overrides

        /// <summary>
        /// Building this instance also registers it as ApplicationFramework.BackgroundSynchronizer,
        /// because the private constructor makes that assignment.
        /// </summary>
        public static readonly EventDataBackgroundSynchronizer Default = new EventDataBackgroundSynchronizer();

        #endregion

        #region Private Fields

        /// <summary>
        /// 当前已下载的数据记录
        /// </summary>
        private readonly IDictionary<long, DataSyncInfo> _dataSyncLogs = new Dictionary<long, DataSyncInfo>();

        private readonly System.Windows.Forms.Timer _downloadTimer = new System.Windows.Forms.Timer();
        private readonly BackgroundWorker _downloadWorker = new BackgroundWorker();

        /// <summary>
        /// The worker waits at most 10 seconds for the lock; if a manual download or refresh still
        /// holds it, that tick's download is skipped.
        /// </summary>
        private readonly TimeSpan _timeoutSpan = new TimeSpan(0, 0, 10);

        /// <summary>
        /// 参会者自动下载最小时间间隔(单位：秒)
        /// </summary>
        private readonly int _autoDownloadIntervalSeconds = 120, _autoDownloadMinIntervalSeconds = 10;
        private readonly IDataSyncInfoModel _dataSyncInterface;
        private readonly IEventJoinModel _eventJoinModel;
        private readonly IScanLogModel _scanLogModel;
        #endregion

        #region Constructor

        private EventDataBackgroundSynchronizer()
        {
            _dataSyncInterface = new DataSyncInfoModel();
            _eventJoinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _scanLogModel = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            _downloadTimer.Tick += _downloadTimer_Tick;
            _downloadWorker.DoWork += _downloadWorker_DoWork;

            var isAutoDownload = ConfigurationManager.AppSettings["AutoDownload"];
            // Auto download is on when the setting is missing, empty or exactly "1"; any other
            // value leaves it off, and Start and Stop then do nothing.
            if (string.IsNullOrEmpty(isAutoDownload) || isAutoDownload == "1")
            {
                _isAutoDownload = true;
            }

            isAutoDownload = ConfigurationManager.AppSettings["AutoDoanloadIntervalSeconds"];
            int intervalSeconds;
            // The interval is applied only if it parses as an integer of at least 10. For example,
            // "5" or "abc" keeps 120 seconds, while "30" gives a 30000 ms timer interval.
            if (!string.IsNullOrEmpty(isAutoDownload) && int.TryParse(isAutoDownload, out intervalSeconds) && intervalSeconds >= _autoDownloadMinIntervalSeconds)
            {
                _autoDownloadIntervalSeconds = intervalSeconds;
            }
            _downloadTimer.Interval = _autoDownloadIntervalSeconds * 1000;
            //设置应用程序框架中新实例为全局默认的实例
            ApplicationFramework.BackgroundSynchronizer = this;
        }

        /// <summary>
        /// 后台执行查询请求，不阻塞定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _downloadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //当前会议自动更新攻略参会者
            if (ApplicationFramework.CurrentEvent != null && Monitor.TryEnter(_dataSyncLogs, _timeoutSpan))
            {
                try
                {
                    var newJoins = InnerDoDownload(ApplicationFramework.CurrentEvent.EventId);
                    if (newJoins != null && newJoins.Any())
                    {
                        // Listeners are told that join numbers changed only when at least one join
                        // came back.
                        ApplicationFramework.Notify("EventJoinNumChanged", new EventArgs());
                        e.Result = newJoins;
                    }
                    else
                    {
                        e.Result = new List<CLEventUserJoin>();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed, so one failed tick does not stop later
                    // ticks.
                    Logger.Error(ex);
                }
                finally
                {

                    Monitor.Exit(_dataSyncLogs);
                }
            }
        }

        #endregion

        #region Inner Method

        private readonly bool _isAutoDownload;
        void _downloadTimer_Tick(object sender, EventArgs e)
        {
            //自动下载新的参会者数据
            if (!_downloadWorker.IsBusy)
            {
                _downloadWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Returns the refreshed joins, or an empty list when offline or when the join refresh
        /// returns null. The sync record is updated before the cache refresh, even when the list is
        /// empty.
        /// </summary>
        IList<CLEventUserJoin> InnerDoDownload(long eid)
        {
            if (ApplicationFramework.CurrentParameter.IsOnline)
            {
                //使用数据同步状态日志中记录的最后更新时间进行参会者增量下载
                var eventDataSyncInfo = GetEventDataSyncInfo(eid);
                var newJoins = _eventJoinModel.RefreshEventJoinsByLastUpdateTime(eventDataSyncInfo.EventId, eventDataSyncInfo.LastSyncJoinTime);
                //使用数据库中签到记录的LogId进行签到记录增量下载(该接口会移除无参会者记录的签到记录)
                var newLogs = _scanLogModel.GetNewLogs(eventDataSyncInfo.EventId, 0, eventDataSyncInfo.LastSyncMaxLogId);
                //依据下载的参会者和记录的数据信息更新这次下载的同步状态信息
                RefreshJoinDataSyncStatus(eventDataSyncInfo.EventId, newJoins, newLogs);
                //更新到内存缓存中方便签到等快速查询
                if (newJoins != null)
                {
                    _eventJoinModel.RefreshCacheJoins(newJoins);
                    return newJoins;
                }
                
            }
            return new List<CLEventUserJoin>();
            
        }

        /// <summary>
        /// Updates the cached sync record for an event and persists it only when something changed.
        /// A record with LocalId of zero or below is always written, so a record that has only been
        /// created in memory gets stored. An empty join or log list does not move the stored
        /// watermarks.
        /// </summary>
        void InnerRefreshJoinDataSyncInfo(long eid, IList<CLEventUserJoin> joins = null, IList<CLScanLog> logs = null)
        {
            lock (_dataSyncLogs)
            {
                var eds = GetEventDataSyncInfo(eid);
                var isDirty = eds.LocalId <= 0;
                //更新已同步的参会者数据
                if (joins != null)
                {
                    eds.LastSyncJoinCount = joins.Count;
                    if (joins.Any())
                    {
                        //记录已同步的参会者的最后一条更新时间
                        eds.LastSyncJoinTime = joins.Select(t => t.UpdateTime).Max();
                        isDirty = true;
                    }
                }
                //更新已同步的签到日志数据
                if (logs != null)
                {
                    eds.LastSyncJoinCount = logs.Count;
                    if (logs.Any())
                    {
                        var maxId = logs.Select(t => t.LogId).Max();
                        //记录已同步的签到记录的最后一条Id
                        eds.LastSyncMaxLogId = eds.LastSyncMaxLogId < maxId ? maxId : eds.LastSyncMaxLogId;
                        isDirty = true;
                    }
                }
                //更新内存记录的结果
                eds = _dataSyncLogs[eid];
                //记录有更新时更新持久化数据
                if (isDirty)
                {
                    //更新下载时间
                    eds.UpdateTime = DateTime.Now;
                    _dataSyncInterface.AddOrUpdate(eds);
                }
            }
        }

        /// <summary>
        /// Looks in the memory cache first, then in persistent storage, and otherwise creates a
        /// record starting from the minimum date and log id 0, so the first download fetches
        /// everything. A new record is cached here but not persisted.
        /// </summary>
        DataSyncInfo GetEventDataSyncInfo(long eid)
        {
            lock (_dataSyncLogs)
            {
                if (!_dataSyncLogs.ContainsKey(eid))
                {
                    //查询持久化存储的下载记录
                    var eventDataSyncInfo = _dataSyncInterface.GetModelByBusinessId(eid);
                    if (eventDataSyncInfo == null)
                    {
                        //初始下载一条新的下载记录
                        eventDataSyncInfo = new DataSyncInfo
                        {
                            LastSyncJoinTime = DefaultValueConstants.DefaultMinDateTime,
                            LastSyncMaxLogId = 0,
                            EventId = eid
                        };
                    }
                    //添加到内存临时对象集合中
                    _dataSyncLogs.Add(eid, eventDataSyncInfo);
                }
                return _dataSyncLogs[eid];
            }
        }

        #endregion

        #region Public Props & Methods

        public bool Running { get { return _downloadTimer.Enabled; } }

        public void RefreshJoinDataSyncStatus(long eid, IList<CLEventUserJoin> joins, IList<CLScanLog> logs)
        {
            // A null joins list is rejected; null logs are allowed and leave the log watermark
            // alone.
            if (joins == null) throw new ArgumentNullException("joins");
            // A running timer is paused around the update and restarted in finally.
            if (Running)
            {
                Stop();
                try
                {
                    InnerRefreshJoinDataSyncInfo(eid, joins, logs);
                }
                finally
                {
                    Start();
                }
            }
            else
            {
                InnerRefreshJoinDataSyncInfo(eid, joins, logs);
            }
        }

        public IList<CLEventUserJoin> DownloadNewJoins(long eid)
        {
            // The lock is held for the whole download. A background tick during that time waits up
            // to 10 seconds and then gives up, instead of downloading the same data twice.
            lock (_dataSyncLogs)
            {
                if (Running)
                {
                    Stop();
                    try
                    {
                        return InnerDoDownload(eid);
                    }
                    finally
                    {
                        Start();
                    }
                }
                else
                {
                    return InnerDoDownload(eid);
                }
            }
        }

        /// <summary>
        /// Does nothing when auto download is off or the timer is already enabled.
        /// </summary>
        public void Start()
        {
            if (!_isAutoDownload) return;
            if (_downloadTimer.Enabled) return;
            if (ApplicationFramework.CurrentEvent != null)
            {
                var worker = new BackgroundWorker();
                // This fire-and-forget worker passes no joins or logs. It therefore persists the
                // event's record only when it has no LocalId yet, and it reads the current event
                // when it runs, not when it is queued.
                worker.DoWork += (sender, args) => InnerRefreshJoinDataSyncInfo(ApplicationFramework.CurrentEvent.EventId);
                worker.RunWorkerAsync();
            }
            // The timer is enabled through the main form's SafeRunMethod, and Stop disables it the
            // same way.
            ApplicationFramework.FormMain.SafeRunMethod(() => { _downloadTimer.Enabled = true; });
        }

        public void Stop()
        {
            if (!_isAutoDownload) return;
            if (!_downloadTimer.Enabled) return;
            ApplicationFramework.FormMain.SafeRunMethod(() => _downloadTimer.Enabled = false);
        }

        /// <summary>
        /// Stops the timer and deletes both the cached and the persisted sync records under the
        /// lock, without restarting the timer. The next download for any event then starts from
        /// scratch.
        /// </summary>
        public void Clear()
        {
            Stop();
            lock (_dataSyncLogs)
            {
                _dataSyncLogs.Clear();
                _dataSyncInterface.Clear();
            }
        }

        #endregion
    }
}
