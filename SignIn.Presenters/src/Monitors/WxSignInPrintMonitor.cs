/*
 * Watches one sign-in spot for new scan logs and prints a chest card for each attendee scanning
 * there for the first time. Start enables a one-second timer and holds an
 * EventDiffDataSynchronizerSuspender until Stop disposes it. On each tick, when the client is
 * online or in auto mode, it fetches logs newer than a stored update-time watermark and advances
 * the watermark. It then refreshes the matching attendees, filters them by payment and first-scan
 * rules, and waits for photos if the card uses one. Finally it creates, saves and starts one print
 * group per attendee, and NewGroupsPrinted reports the groups, even when there are none.
 */
namespace SignIn.Presenters.Monitors
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Timers;
    using SignIn.Common;
    using SignIn.Core.Interface;
    using SignIn.Entity;
    using SignIn.Entity.ChestCardDesign;
    using SignIn.Framework;
    using SignIn.Framework.Constants;
    using SignIn.Framework.DataSynchronizer;
    using SignIn.Framework.EventArgs;
    using SignIn.Framework.Extensions;
    using SignIn.Framework.Resource;
    using SignIn.Framework.ServiceVisitors;
    using SignIn.Presenters.Print;
    using Timer = System.Timers.Timer;

    /// <summary>
    ///     微信签到打印监视器
    /// </summary>
    public class WxSignInPrintMonitor
    {
        /// <summary>
        /// The constructor sets a 1000 ms interval; the timer is not enabled until Start.
        /// </summary>
        private readonly Timer _monitorTimer = new Timer();

        private readonly IScanLogModel _scanLogModel;

        private readonly IEventJoinModel _eventJoinModel;

        private readonly IPrintGroupModel _printGroupModel;

        private readonly IChestCardDesignModel _cardDesignModel;

        /// <summary>
        /// Non-null only between Start and Stop.
        /// </summary>
        private EventDiffDataSynchronizerSuspender _suspender;

        /// <summary>
        /// When false, GetNeedPrintCardJoins keeps only attendees whose IsPaid is true.
        /// </summary>
        private readonly bool _isPrintUnpaidJoin;

        /// <summary>
        /// 下载单个参会人照片最大超时时间。网络情况差的时候，6-7张照片的设计下载单照片可能要几秒。
        /// </summary>
        private const int DownloadSingleJoinImageMaxSeconds = 20;

        /// <summary>
        ///     获取签到点
        /// </summary>
        public CLSpot CurrentSpot { get; private set; }

        /// <summary>
        ///     同步信息
        /// </summary>
        public DataSyncInfo DataSyncInfo { get; private set; }

        /// <summary>
        /// 打印完成
        /// </summary>
        public event EventHandler<NewGroupsPrintedEventArgs> NewGroupsPrinted;

        /// <summary>
        ///     初始化一个<see cref="WxSignInPrintMonitor"/>的新实例.
        /// </summary>
        /// <param name="spot">签到点</param>
        /// <param name="dataSyncInfo">数据同步信息</param>
        /// <param name="isPrintUnpaidJoin">是否需要打印未缴费参会者</param>
        /// <exception cref="System.ArgumentNullException">spot</exception>
        public WxSignInPrintMonitor(CLSpot spot, DataSyncInfo dataSyncInfo, bool isPrintUnpaidJoin = true)
        {
            if (spot == null)
            {
                throw new ArgumentNullException(@"spot");
            }
            _isPrintUnpaidJoin = isPrintUnpaidJoin;
            CurrentSpot = spot;

            // Without supplied sync info, the watermark starts at the current event's CreateTime,
            // so the first poll fetches every log since the event was created. This path needs
            // ApplicationFramework.CurrentEvent to be non-null.
            DataSyncInfo = dataSyncInfo ?? new DataSyncInfo
            {
                EventId = spot.EventId,
                LastSyncScanLogUpdateTime = ApplicationFramework.CurrentEvent.CreateTime
            };

            _scanLogModel = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            _eventJoinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _printGroupModel = BusinessInterfaceVisitor.GetInterface<IPrintGroupModel>();
            _cardDesignModel = BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>();

            _monitorTimer.Interval = 1000;
            _monitorTimer.Elapsed += _monitorTimer_Elapsed;
        }

        private void _monitorTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A tick that arrives while the previous one is still working, for example while it
            // waits on photos, is dropped because TryEnter fails. Exceptions are logged, so the
            // timer keeps running.
            if (Monitor.TryEnter(_monitorTimer))
            {
                try
                {
                    GetNewScanLogAndPrint();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                finally
                {
                    Monitor.Exit(_monitorTimer);
                }
            }
        }

        /// <summary>
        /// 打印完成
        /// </summary>
        protected virtual void OnNewGroupsPrinted(NewGroupsPrintedEventArgs args)
        {
            if (NewGroupsPrinted != null)
            {
                NewGroupsPrinted(this, args);
            }
        }

        private void GetNewScanLogAndPrint()
        {

            if (ApplicationFramework.CurrentParameter.IsOnline || ApplicationFramework.CurrentParameter.IsAuto)
            {
                IList<CLScanLog> scanLogs = _scanLogModel.GetNewLogs(DataSyncInfo.EventId, CurrentSpot.SpotId, DataSyncInfo.LastSyncScanLogUpdateTime);
                if (scanLogs != null && scanLogs.Any())
                {
                    var printGroups = new List<CLPrintGroup>();
                    // The watermark only moves forward. It takes the newest UpdateTime in the
                    // batch and keeps the old value if that is not later.
                    DateTime maxLogUpdateTime = scanLogs.Select(t => t.UpdateTime).Max();
                    if (maxLogUpdateTime > DataSyncInfo.LastSyncScanLogUpdateTime)
                    {
                        DataSyncInfo.LastSyncScanLogUpdateTime = maxLogUpdateTime;
                    }
                    DataSyncInfo.LastSyncLogCount = scanLogs.Count;

                    // Attendees are refreshed once per distinct JoinId, even if they scanned
                    // several times in the batch.
                    IList<CLEventUserJoin> joins = _eventJoinModel.RefreshEventJoinsByIds(DataSyncInfo.EventId, scanLogs.Select(t => t.JoinId.ToString()).Distinct().ToList());

                    if (joins != null && joins.Any())
                    {
                        // Logs are narrowed to this spot, and attendees to those with a log here,
                        // before printing.
                        var curSpotLogs = scanLogs.Where(t => t.SpotId == CurrentSpot.SpotId).ToList();
                        IEnumerable<long> jids = curSpotLogs.Select(t => t.JoinId);
                        var curEventJoins = joins.Where(t => jids.Contains(t.JoinId)).ToList();
                        if (curSpotLogs.Any() && curEventJoins.Any())
                        {
                            printGroups = ProcessPrint(curSpotLogs, curEventJoins);
                        }
                    }
                    // Raised whenever the batch had logs, with an empty list if nothing was
                    // printed.
                    OnNewGroupsPrinted(new NewGroupsPrintedEventArgs(printGroups));
                }
            }
        }

        private List<CLPrintGroup> ProcessPrint(IList<CLScanLog> logs, IList<CLEventUserJoin> joins)
        {
            var printGroups = new List<CLPrintGroup>();
            IList<CLEventUserJoin> needPrintCardJoins = GetNeedPrintCardJoins(joins);
            if (needPrintCardJoins.Any())
            {
                // Blocks until photos are ready or the timeout passes, before the design is loaded
                // and groups are queued.
                CheckAndDoDownloadPhoto(needPrintCardJoins);
                ChestCardDesign chestCardDesign = null;
                // A missing or non-positive DesignId leaves chestCardDesign null.
                if (CurrentSpot.DesignId.HasValue)
                {
                    if (CurrentSpot.DesignId.Value > 0)
                    {
                        chestCardDesign = _cardDesignModel.GetModelByBusinessId(CurrentSpot.DesignId.Value);
                    }
                }
                foreach (CLEventUserJoin join in needPrintCardJoins)
                {
                    // Each attendee gets a group with exactly one user, and both are marked as
                    // waiting to print. The group is saved before its print task starts.
                    var group = new CLPrintGroup
                    {
                        Name = SR.GetResource(@"微信签到") + join.RealName,
                        SpotId = CurrentSpot.SpotId,
                        SpotName = CurrentSpot.Title,
                        EventId = CurrentSpot.EventId,
                        PrintSetting = CurrentSpot.PrintSetting,
                        PrintStatu = (int)PrintCardStatus.等待打印,
                        ChestCardDesign = chestCardDesign
                    };
                    group.UserList = new List<CLPrintUser> { CLPrintUser.CreateNewFromEventJoin(join, group.UUId) };
                    group.UserList[0].PrintStatus = (int)PrintCardStatus.等待打印;
                    _printGroupModel.AddOrUpdate(group);
                    printGroups.Add(group);
                    PrintTaskManager.Instance.StartPrintNewTaskGroup(group, ApplicationFramework.CurrentUser.UserName, PrintTypes.SignInPrint, PrintTypeRemarks.WxSignInPrint);
                }
            }
            return printGroups;
        }

        private IList<CLEventUserJoin> GetNeedPrintCardJoins(IList<CLEventUserJoin> joins)
        {
            var needJoins = new List<CLEventUserJoin>();
            foreach (CLEventUserJoin join in joins)
            {
                if (_isPrintUnpaidJoin || join.IsPaid)
                {
                    // Only a scan count of exactly 1 at this spot qualifies, so an attendee prints
                    // on the first scan here. A second scan gives 2 and is skipped.
                    if (_scanLogModel.GetSpotJoinScanCount(CurrentSpot.SpotId, join.JoinId) == 1)
                    {
                        needJoins.Add(join);
                    }
                }
            }
            return needJoins;
        }

        private void CheckAndDoDownloadPhoto(IList<CLEventUserJoin> needPrintJoins)
        {
            ChestCardStyle chestCardStyle = CurrentSpot.ParseStyle();
            if (chestCardStyle == null) { return; }
            // Returns without waiting unless the front or the side style contains an
            // EventUserJoinImage field.
            if (chestCardStyle.Fields.Count(t => t.Name == @"EventUserJoinImage") <= 0)
            {
                if (chestCardStyle.Side == null || chestCardStyle.Side.Fields.Count(t => t.Name == @"EventUserJoinImage") <= 0)
                {
                    return;
                }

            }
            if (needPrintJoins != null && needPrintJoins.Any())
            {
                // The count is taken once and fixes the timeout. For example, 3 attendees needing
                // photos give 3 × 20 × 1000 = 60000 ms.
                int joinCount = needPrintJoins.Count(t => t.NeedDownloadPhoto());
                if (joinCount > 0)
                {
                    var stopwatch = Stopwatch.StartNew();
                    // The loop only sleeps 1 s and rechecks NeedDownloadPhoto. It stops when no
                    // attendee needs a photo or the timeout passes, and printing goes ahead either
                    // way.
                    while (true)
                    {
                        if (needPrintJoins.Count(t => t.NeedDownloadPhoto()) <= 0 || stopwatch.ElapsedMilliseconds > joinCount * DownloadSingleJoinImageMaxSeconds * 1000)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        ///     开启监控
        /// </summary>
        public void Start()
        {
            // A second Start while running has no effect, and a suspender is created only if none
            // exists.
            if (!_monitorTimer.Enabled)
            {
                if (_suspender == null)
                {
                    _suspender = new EventDiffDataSynchronizerSuspender();
                }
                _monitorTimer.Enabled = true;
            }
        }

        /// <summary>
        ///     停止监控
        /// </summary>
        public void Stop()
        {
            // Disposing the suspender and nulling it lets a later Start create a fresh one.
            if (_monitorTimer.Enabled)
            {
                if (_suspender != null)
                {
                    _suspender.Dispose();
                    _suspender = null;
                }
                _monitorTimer.Enabled = false;
            }
        }
    }
}
