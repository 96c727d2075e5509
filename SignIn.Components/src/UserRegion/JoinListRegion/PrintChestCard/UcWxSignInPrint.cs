/*
 * Runs continuous badge printing for one chosen check-in spot and lists the resulting print groups
 * in a grid. A start click checks the spot and may ask about unpaid joins, then only asks the
 * presenter to refresh the spot's scan logs. The printing actually begins in the refresh-success
 * handler, which builds or reuses a WxSignInPrintMonitor, starts it, locks the spot box and
 * suspends other work under a per-instance key. Groups from the monitor and from framework print
 * events are merged into _printGroups by UUId, and each change ends in RefreshCurrentPage;
 * PageMoveTo then picks which groups become Entites for DoBindEntites to render.
 */
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.Presenters.Monitors;
using SignIn.Presenters.Print;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion.PrintChestCard
{
    public partial class UcWxSignInPrint : TempUcPrintChestCardTaskList
    {
        /// <summary>
        /// Text passed through SR.GetResource in place of any name, mobile or email that the field
        /// authorizer does not allow to be shown.
        /// </summary>
        private static readonly string HideInfoContent = Builtin.HideInfoContent;
        private readonly PrintGroupListPresenter _presenter;
        /// <summary>
        /// Every group seen by this control, in arrival order; a group whose UUId is already
        /// present is replaced at its old index, so positions stay stable.
        /// </summary>
        private readonly List<CLPrintGroup> _printGroups = new List<CLPrintGroup>();
        /// <summary>
        /// Null until the first successful scan-log refresh; it is kept after a stop so the next
        /// start can reuse it.
        /// </summary>
        private WxSignInPrintMonitor _monitor;
        private readonly PrintDocument _printDocument = new PrintDocument();
        List<CLPrintGroup> _displayGroups;
        /// <summary>
        /// One key per control instance, so SuspendOnByMessage and SuspendOff affect only the
        /// suspension this control set.
        /// </summary>
        private readonly string _suspenedKey;
        /// <summary>
        /// Set only after the monitor has started and cleared by the stop button; it limits the
        /// grid to the newest ten groups.
        /// </summary>
        bool _running = false;
        /// <summary>
        /// The latest answer from the unpaid-join dialog; when the spot allows unpaid prints it is
        /// not updated and keeps the last answer.
        /// </summary>
        bool _isPrintUnpaidJoin;
        /// <summary>
        /// The unpaid-join value the current monitor was built with; a mismatch with
        /// _isPrintUnpaidJoin forces a new monitor.
        /// </summary>
        bool _monitorPrintUnpaidJoin;

        /// <summary>
        /// The presenter is created before InitializeComponent, and the framework handlers are
        /// registered by event name with this control as owner.
        /// </summary>
        public UcWxSignInPrint()
        {
            _presenter = new PrintGroupListPresenter(this);
            _suspenedKey = Guid.NewGuid().ToString();
            InitializeComponent();
            ApplicationFramework.RegisteHandler<OnPrintEventJoinCompletedEventArgs>(this, "PrintSingleEventJoinCompleted", OnPrintEventJoinCompleted);
            ApplicationFramework.RegisteHandler<OnStartedPrintGroupEventArgs>(this, "StartPrintTaskGroup", OnStartedPrintGroup);
            ApplicationFramework.RegisteHandler(this, "SystemShutdown", OnSystemShutdown);
            tableJoinList.CellClick += tableJoinList_CellClick;
            _presenter.RefreshSpotScanLogsSuccessed += _presenter_RefreshSpotScanLogsSuccessed;
        }

        /// <summary>
        /// pageIndex is not used. For example, with 25 groups while running, Skip(15).Take(10)
        /// keeps indices 15 to 24; after Reverse the newest arrival comes first. When stopped, or
        /// with 10 or fewer groups, a copy of all groups is reversed instead, leaving _printGroups
        /// itself in its original order.
        /// </summary>
        public override void PageMoveTo(int pageIndex)
        {
            if (_running && _printGroups.Count > 10)
            {
                _displayGroups = _printGroups.Skip(_printGroups.Count - 10).Take(10).ToList();
            }
            else
            {
                _displayGroups = new List<CLPrintGroup>(_printGroups);
            }
            _displayGroups.Reverse();
            this.SafeRunMethod(() =>
            {
                this.Entites = _displayGroups;
            });
        }

        /// <summary>
        /// Stops the monitor and releases the suspension when the application shuts down.
        /// </summary>
        private void OnSystemShutdown(object sender, EventArgs e)
        {
            this.SafeRunMethod(StopPrint);
        }

        private void OnPrintEventJoinCompleted(object sender, OnPrintEventJoinCompletedEventArgs e)
        {
            RefreshPrintGroupStatus(e.PrintGroup.UUId);
        }

        private void OnStartedPrintGroup(object sender, OnStartedPrintGroupEventArgs e)
        {
            RefreshPrintGroupStatus(e.Group.UUId);
        }

        private void OnGroupPrintCompleted(object sender, OnPrintGroupCompltedEventArgs e)
        {
            RefreshPrintGroupStatus(e.Group.UUId);
        }

        /// <summary>
        /// Only groups already in the list are refreshed. A fresh copy is fetched from the
        /// presenter and put at the same index; if the presenter returns null, the old entry stays
        /// and the grid is not refreshed.
        /// </summary>
        private void RefreshPrintGroupStatus(string groupUuid)
        {
            if (_printGroups.Exists(t => t.UUId == groupUuid))
            {
                var newGroup = _presenter.GetPrintGroup(groupUuid);
                if (newGroup != null)
                {
                    var oldGroup = _printGroups.FirstOrDefault(t => t.UUId == groupUuid);
                    var index = _printGroups.IndexOf(oldGroup);
                    _printGroups.RemoveAt(index);
                    _printGroups.Insert(index, newGroup);
                    RefreshCurrentPage();
                }
            }
        }

        /// <summary>
        /// Rows are rebuilt from scratch, ordered by PrintTime descending, so groups without a
        /// PrintTime come last. Groups with no users are skipped, and only the first user of each
        /// group is shown. The values follow the designer's column order, which puts the operation
        /// link at index 7.
        /// </summary>
        protected override void DoBindEntites(IList<CLPrintGroup> entites)
        {
            tableJoinList.Rows.Clear();
            if (entites != null && entites.Any())
            {
                foreach (var item in entites.OrderByDescending(t => t.PrintTime))
                {
                    if (item.UserList != null && item.UserList.Any())
                    {
                        // The mobile is masked when the current user may not see full numbers, or
                        // when a partial client runs at a spot set to hide the middle four digits.
                        var phone = (ApplicationFramework.CurrentUser.InvisibleFullMobile ||
                             (ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4))
                             ? Security.SpecHandleMobile(item.UserList[0].JoinMobile) : item.UserList[0].JoinMobile;
                        var rowData = new object[]
                        {
                            false,
                            ApplicationFramework.EventFieldAuthorizer.FieldCanShow("RealName")?item.UserList[0].JoinName:SR.GetResource(HideInfoContent),
                            ApplicationFramework.EventFieldAuthorizer.FieldCanShow("Mobile")? phone:SR.GetResource(HideInfoContent),
                            ApplicationFramework.EventFieldAuthorizer.FieldCanShow("Email")?item.UserList[0].JoinEmail:SR.GetResource(HideInfoContent),
                            item.AllPrintedCount>0?SR.GetResource("已打印"):SR.GetResource("未打印"),
                            item.AllPrintedCount,
                            item.PrintTime.HasValue?item.PrintTime.Value.ToString("yyyy/MM/dd HH:mm"):"",
                            item.AllPrintedCount>0?SR.GetResource("再次打印"):SR.GetResource("打印")
                        };
                        tableJoinList.Rows.Add(rowData);
                        var row = tableJoinList.Rows[tableJoinList.Rows.Count - 1];
                        row.Tag = item;
                        // The status cell turns the skin's warning colour based on the first
                        // user's JoinPrintCount, not on the group's AllPrintedCount.
                        if (item.UserList[0].JoinPrintCount <= 0)
                        {
                            row.Cells[4].Style.ForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultWarnForeColor;
                            row.Cells[4].Style.SelectionForeColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultWarnForeColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges a batch by UUId: a known group is replaced where it stands and a new one is
        /// appended. A null or empty batch changes nothing and skips the refresh.
        /// </summary>
        private void ShowNewPrintGroups(IList<CLPrintGroup> groups)
        {
            if (groups != null && groups.Any())
            {
                foreach (var item in groups)
                {
                    var oldGroup = _printGroups.FirstOrDefault(t => t.UUId == item.UUId);
                    if (oldGroup != null)
                    {
                        var index = _printGroups.IndexOf(oldGroup);
                        _printGroups.RemoveAt(index);
                        _printGroups.Insert(index, item);
                    }
                    else
                    {
                        _printGroups.Add(item);
                    }
                }
                RefreshCurrentPage();
            }
        }

        /// <summary>
        /// Reacts only to data rows (header clicks give RowIndex -1) in the Operation link column;
        /// the row's Tag holds the group set in DoBindEntites.
        /// </summary>
        void tableJoinList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex == 7)
            {
                var group = tableJoinList.Rows[e.RowIndex].Tag as CLPrintGroup;
                if (group != null)
                {
                    _presenter.StartPrintTask(group.UUId, true);
                }
            }
        }

        /// <summary>
        /// The navigation text is built with the current event's title, and the spot list is filled
        /// when the control loads.
        /// </summary>
        private void UcPrintTaskDetails_Load(object sender, EventArgs e)
        {
            lblNavInfo.Text = string.Format(SR.GetResource("主页 > {0} > 微信签到打印胸牌管理"), ApplicationFramework.CurrentEvent.Title);
            BindSpots();
        }

        /// <summary>
        /// Spots are ordered by SpotId, and each gets a new DataSyncInfo in Tag carrying its
        /// EventId; StartPrint and the monitor later read Tag as that type.
        /// </summary>
        private void BindSpots()
        {
            var spots = _presenter.GetEventAllSpots().OrderBy(t => t.SpotId).ToList();
            cbSpots.DisplayMember = "Title";
            cbSpots.ValueMember = "SpotId";
            foreach (var spot in spots)
            {
                spot.Tag = new DataSyncInfo { EventId = spot.EventId };
            }
            cbSpots.DataSource = spots;
        }

        /// <summary>
        /// The button's localized text works as the running flag, so leaving is refused while it
        /// shows the stop label.
        /// </summary>
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            if (btnStartOrStop.Text == SR.GetResource("停止打印"))
            {
                ShowWarning(SR.GetResource("请先停止打印再退出！"), "警告");
                return;
            }
            Dispose();
        }

        /// <summary>
        /// The stop path clears _running and refreshes so the grid goes back to showing every
        /// group.
        /// </summary>
        private void btnStartOrStop_Click(object sender, EventArgs e)
        {
            if (btnStartOrStop.Text == SR.GetResource("开始打印"))
            {
                StartPrint();
            }
            else
            {
                StopPrint();
                _running = false;
                RefreshCurrentPage();
            }
        }

        /// <summary>
        /// Nothing prints here: after the checks, the start continues only once the presenter
        /// raises RefreshSpotScanLogsSuccessed.
        /// </summary>
        private void StartPrint()
        {
            var spot = cbSpots.SelectedItem as CLSpot;
            if (spot == null)
            {
                ShowError(SR.GetResource("请选择一个有效的签到点"), "错误");
                return;
            }
            // A spot without a design id must have a parsed, non-empty badge style.
            if (!spot.DesignId.HasValue)
            {
                var style = spot.ParseStyle();
                if (style==null||style.IsEmpty())
                {
                    ShowError(SR.GetResource("当前签到点的胸卡样式没有设置，请先设置胸卡样式！"), "错误");
                    return;
                }
            }
            //是否允许打印未支付的签到用户
            if (!spot.IsAllowPrintUnpaidJoinTicket)
            {
                var frm = new FrmSpotNotAllowPrintUnpaidJoinTiecketNotify(true);
                var result = FrmProgress.ShowAnyForm(this.ParentForm, frm, DialogResult.None);
                if (result == DialogResult.Abort)//退出
                {
                    return;
                }
                // OK means unpaid joins are printed; any other result except Abort means they are
                // not.
                _isPrintUnpaidJoin = result == DialogResult.OK;
            }
            _presenter.RefreshEventSpotAllScanLogs(spot, (DataSyncInfo)spot.Tag);
        }

        /// <summary>
        /// Re-enables spot choice, stops any monitor, restores the start label and releases this
        /// control's suspension; _running is left for the caller to clear.
        /// </summary>
        private void StopPrint()
        {
            cbSpots.Enabled = true;
            if (_monitor != null)
            {
                _monitor.Stop();
            }
            btnStartOrStop.Text = SR.GetResource("开始打印");
            ApplicationFramework.SuspendOff(_suspenedKey);
        }

        private void _presenter_RefreshSpotScanLogsSuccessed(object sender, EventArgs e)
        {
            // The spot is read again from the combo box, which stays enabled until the monitor has
            // started.
            var spot = cbSpots.SelectedItem as CLSpot;
            if (spot != null)
            {
                // The monitor is rebuilt only when the spot or the unpaid-print choice changes.
                // Otherwise the existing one is reused with the spot's current print setting and design.
                if (_monitor == null || _monitor.CurrentSpot.SpotId != spot.SpotId || _monitorPrintUnpaidJoin != _isPrintUnpaidJoin)
                {
                    if (_monitor != null)
                    {
                        _monitor.Stop();
                    }
                    _monitor = new WxSignInPrintMonitor(spot,spot.Tag as DataSyncInfo,_isPrintUnpaidJoin);
                    _monitorPrintUnpaidJoin = _isPrintUnpaidJoin;
                    // Removing the handler before adding it keeps the subscription single.
                    _monitor.NewGroupsPrinted -= _monitor_NewGroupsPrinted;
                    _monitor.NewGroupsPrinted += _monitor_NewGroupsPrinted;
                }
                else
                {
                    _monitor.CurrentSpot.PrintSetting = spot.PrintSetting;
                    _monitor.CurrentSpot.DesignId = spot.DesignId;
                }
                _monitor.Start();
                cbSpots.Enabled = false;
                btnStartOrStop.Text = SR.GetResource("停止打印");
                // Blocks other operations under this control's key until StopPrint calls
                // SuspendOff.
                ApplicationFramework.SuspendOnByMessage(_suspenedKey, SR.GetResource("当前正在进行微信签到打印处理，请先停止处理再进行其它操作！"));
                _running = true;
                RefreshCurrentPage();
            }
        }

        private void _monitor_NewGroupsPrinted(object sender, SignIn.Framework.EventArgs.NewGroupsPrintedEventArgs e)
        {
            // Copies the monitor's groups into a list and merges them into the grid.
            ShowNewPrintGroups(e.Groups.ToList());
        }
    }
}
