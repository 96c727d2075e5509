/*
 * Shows the scan logs of one event in a paged grid: each row pairs a log with its cached attendee
 * and adds spot, scan count, time, device and remark columns. The constructor checks the event id
 * and loads the event and its spots through ScanLogListPresenter. On Load the spot or device
 * selector is built, and then the presenter is asked to cache the event's attendees. When that
 * finishes, RefreshPage builds one FilterCondition from the event id, the quick-search text, the
 * selector and the recycled spots, and assigns it to CurrentCondition. DoBindEntites then fills
 * the grid, and the bottom buttons export logs or open the statistics page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Exceptions;
using SignIn.Presenters;
using SignIn.Entity;
using SignIn.Common.Filters;
using SignIn.Framework;
using SignIn.Components.BaseControls;
using SignIn.ViewInterfaces;
using SignIn.Common;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Components.V6.SignInRegion;
namespace SignIn.Components.UserRegion.SignInRegion
{
	/// <summary>
	/// Joins, CurrentCondition and the DoBindEntites hook come from TempUcScanLogList; this class
	/// builds the filter for them and lays out the rows.
	/// </summary>
	public class UcScanLogList : TempUcScanLogList
	{
        #region 对象和变量
        //标识符，当前的会议编号
        private readonly long _currentEventId;
        //初始化会议列表的时候的筛选条件，就是获取关于这个会议的条件
        private readonly FilterCondition _currentCondition;
        //获取数据的对象
        private readonly ScanLogListPresenter _presenter;
        //会议的签到点
        private readonly IList<CLSpot> _eventSpots;
        //当前的会议信息
        private readonly CLEvent _currentEvent;
        #endregion

        #region 界面控件
        /// <summary>
        /// Designer-created controls, all assigned in InitializeComponent; components owns the
        /// ToolTip, so Dispose(bool) releases it with the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private TableLayoutPanel tableLayoutPanelAll;
        private Panel panelNavigation;
        private TableLayoutPanel tableLayoutPanelTop;
        private Label lblNavInfo;
        private Panel panelTopRight;
        private TableLayoutPanel tableLayoutPanelBackButton;
        private MouseEnterStyleExButton btnGoBack;
        private TableLayoutPanel tableLayoutPanelUserRegion;
        private Panel panelSearchResult;
        private Panel panelTableRegion;
        private DataGridViewHScrollBar dataGridViewHScrollBar1;
        private DataGridView tableJoinList;
        private Panel panelPageControl;
        private Panel panelTop;
        private AutoDrawBorderTableLayoutPanel tableLayoutPanelButton;
        private MouseEnterStyleExButton btnExport;
        private MouseEnterStyleExButton btnExportNotRepeatLog;
        private MouseEnterStyleExButton btnCreateReport;
        private MouseEnterStyleExButton btnCancel;
        private Label lbl;
        private RadioButton rbSpot;
        private RadioButton rbDevice;
        private Label lblSearchTitle;
        private ComboBoxEx cbSearchType;
        private Label label2;
        private Panel panelSearchInput;
        private Label label3;
        private TipTextBox tbSearchInput;
        private Label lblSearch;
        private Panel panelSearchType;
        private SaveFileDialog saveFileDialog;
        private MouseEnterStyleExLabel lblRefresh;
        private TableLayoutPanel tableLayoutPanel;
        private UcPageMove ucPageMove;
        private DataGridViewCheckBoxColumn colSelecte;
        private DataGridViewLinkColumn delCol;
        private DataGridViewTextBoxColumn SpotName;
        private DataGridViewTextBoxColumn ScanCount;
        private DataGridViewTextBoxColumn ScanTime;
        private DataGridViewTextBoxColumn DeviceName;
        private DataGridViewTextBoxColumn Remark;
        #endregion

        /// <summary>
        /// 初始化记录列表界面
        /// </summary>
        /// <param name="eventId">会议编号</param>
        public UcScanLogList(long eventId)
        {
            // Non-positive ids are rejected before any database call.
            if (eventId <= 0) throw new InvalidEventException(eventId);
            // Kept for the device query in BuildSearchRegion.
            _currentEventId = eventId;
            // The fixed EventId Equal condition that GetSearchFilterCondition puts first in every
            // filter it builds.
            _currentCondition = FilterCondition.CreateFilterCondition("EventId", eventId,
                Common.Enums.FilterCompareType.Equal,
                Common.Enums.FilterLogicType.And);
            // Must run before ucPageMove is used below, since the designer code creates it.
            InitializeComponent();
            
            //初始化该控制的数据操作的对象
            _presenter = new ScanLogListPresenter(this);
            // Both handlers are attached before Load starts caching, so the cache-completed event
            // can reach RefreshPage.
            _presenter.OnExportScanLogCompleted += _presenter_OnExportScanLogCompleted;
            _presenter.OnCacheJoinDataCompleted += _presenter_OnCacheJoinDataCompleted;
            // Binds the pager to this view; DoBindEntites calls RefreshPageMove on every bind.
            ucPageMove.CurrentView = this;
            //database 获取数据，获取当前会议的签到点信息
            _eventSpots = _presenter.GetEventSpots(_currentEventId);
            // A null result is treated as no spots, so the LINQ queries over _eventSpots need no
            // null checks.
            if (_eventSpots == null)
            {
                _eventSpots = new List<CLSpot>();
            }
            //database 获取数据，获取当前的会议信息
            _currentEvent = _presenter.GetEvent(eventId);
            // An id with no stored event is rejected too, since Load reads the event title.
            if (_currentEvent == null) throw new InvalidEventException(eventId);
        }
        /// <summary>
        /// The order matters: the selector must exist before DoCacheAllJoins, because the cache
        /// completion leads to GetSearchFilterCondition, which reads the selector.
        /// </summary>
        private void UcScanLogList_Load(object sender, EventArgs e)
        { 
            // _currentEvent cannot be null here, since the constructor throws for an event that is
            // not found.
            lblNavInfo.Text = string.Format("主页 > {0} > 签到记录", _currentEvent.Title);
            // The selector is built before caching starts, so GetSearchFilterCondition can read it
            // when the cache completes.
            BuildSearchRegion();//数据加载完成后创建搜索区域
            //加载当前的会议的参会者信息，签到点能知道是在哪个签到点进行签到
            _presenter.DoCacheAllJoins(_eventSpots);//缓存参会者信息
        }

        /// <summary>
        /// Records are loaded only once the attendee cache is filled, because both the quick search
        /// and the row binding look attendees up in Joins.
        /// </summary>
        void _presenter_OnCacheJoinDataCompleted(object sender, EventArgs e)
        {
            RefreshPage();//参会人信息加载完成后加载签到记录
        }

        /// <summary>
        /// Called after the attendee cache fills, after a view switch, after a search and after a
        /// selector change; lblRefresh goes to the presenter instead.
        /// </summary>
        private void RefreshPage()
        {
            // The condition is rebuilt from the current controls every time, so no earlier search
            // state carries over.
            CurrentCondition = GetSearchFilterCondition();
        }

        /// <summary>
        /// Rebuilds the selector for whichever radio button is checked, either from the cached spot
        /// list or from a fresh device query.
        /// </summary>
        private void BuildSearchRegion()
        {
            if (rbSpot.Checked)
            {
                // The label text and x position change with the view, so the shorter and longer
                // titles both line up with the combo box.
                lblSearchTitle.Text = "签到点";
                lblSearchTitle.Location = new System.Drawing.Point(32, 18);
                // Recycled spots are left out of the choices; GetSearchFilterCondition excludes
                // their logs anyway.
                var spots = _eventSpots.Where(t => !t.IsRecycled).ToList();
                // With fewer than two active spots there is nothing to choose between, so the
                // selector is hidden, and GetSearchFilterCondition then ignores it.
                if (spots.Count < 2)
                {
                    // A hidden panel makes GetSearchFilterCondition skip the selector, so any
                    // earlier choice stops filtering.
                    panelSearchType.Visible = false;
                    return;
                }
                panelSearchType.Visible = true;
                // The placeholder goes into the copy made by ToList, never into _eventSpots.
                spots.Insert(0, new CLSpot { Title = "--请选择--", SpotId = -1 });
                // The source is cleared before DisplayMember and ValueMember change, because
                // setting ValueMember to a property the current items lack (SpotId on devices,
                // DeviceId on spots) throws.
                cbSearchType.DataSource = null;
                cbSearchType.DisplayMember = "Title";
                cbSearchType.ValueMember = "SpotId";
                cbSearchType.DataSource = spots;
            }
            else
            {
                lblSearchTitle.Text = "签到设备";
                lblSearchTitle.Location = new System.Drawing.Point(20, 18);
                // The device list is queried each time the device view is built; the placeholder
                // below is inserted into the returned list itself, not into a copy.
                var devices = _presenter.GetEventSignInDevices(_currentEventId);
                // A null list is treated like an empty one, and a single device hides the selector
                // just as a single spot does.
                if (devices == null || devices.Count < 2)
                {
                    panelSearchType.Visible = false;
                    return;
                }
                panelSearchType.Visible = true;
                devices.Insert(0, new CLSignInDevice { DeviceName = "--请选择--", DeviceId = -1 });
                cbSearchType.DataSource = null;
                cbSearchType.DisplayMember = "DeviceName";
                cbSearchType.ValueMember = "DeviceId";
                cbSearchType.DataSource = devices;
            }
        }

        /// <summary>
        /// Example: search text matching two attendees, spot 7 chosen, spot 3 recycled gives four
        /// parts: EventId, a group of two per-attendee groups, SpotId = 7, and a group holding
        /// SpotId != 3.
        /// </summary>
        private FilterCondition GetSearchFilterCondition()
        {
            // The event condition is always the first part. Quick search, spot or device, and
            // recycled-spot exclusions follow when present.
            var flc = new FilterCondition();
            flc.SubFilterConditions.Add(_currentCondition);
            // Null only for blank text or an empty cache; a search with no matches still returns a
            // condition.
            var fc = BuildQuickSearchFilterCondition();
            if (fc != null)
            {
                flc.SubFilterConditions.Add(fc);
            }
            // Filled by TryParse; read only when the parse succeeds.
            long selectedId;
            // Only a positive id filters. The "--请选择--" entry (id -1), an empty selector or a
            // hidden panel all mean every spot or device.
            if (panelSearchType.Visible &&
                cbSearchType.SelectedIndex > -1 &&
                cbSearchType.SelectedValue != null &&
                long.TryParse(cbSearchType.SelectedValue.ToString(), out selectedId) &&
                selectedId > 0)
            {
                // The checked radio button picks the column, so the same id compares with SpotId
                // in the spot view and with DeviceId in the device view.
                if (rbSpot.Checked)
                {
                    flc.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId", selectedId,
                            Common.Enums.FilterCompareType.Equal,
                            Common.Enums.FilterLogicType.And));
                }
                else
                {
                    flc.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("DeviceId", selectedId,
                            Common.Enums.FilterCompareType.Equal,
                            Common.Enums.FilterLogicType.And));
                }
            }
            // Logs from recycled spots are always excluded, whatever the view and search: one
            // SpotId NotEqual condition per recycled spot, all joined with And.
            var removedSpots = _eventSpots.Where(t => t.IsRecycled).ToList();
            // With no recycled spots this part is left out entirely rather than added as an empty
            // group.
            if (removedSpots.Any())
            {
                var removedFilter = new FilterCondition { LogicType = Common.Enums.FilterLogicType.And };
                foreach (var spot in removedSpots)
                {
                    removedFilter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId", spot.SpotId,
                            Common.Enums.FilterCompareType.NotEqual,
                            Common.Enums.FilterLogicType.And));
                }
                flc.SubFilterConditions.Add(removedFilter);
            }
            return flc;

        }

        /// <summary>
        /// Matches the text against the cached attendees in memory, then turns each match into
        /// conditions on the ids a log may carry.
        /// </summary>
        private FilterCondition BuildQuickSearchFilterCondition()
        {
            // Surrounding spaces are dropped, so "  Lei " searches for "Lei"; text that is all
            // spaces counts as blank.
            string searchInput = tbSearchInput.Text.Trim();
            // Blank text, or attendees not cached yet, means no quick-search condition at all.
            if (string.IsNullOrEmpty(searchInput) || Joins == null || !Joins.Any())
            {
                return null;
            }
            //database 获取数据，获取当前活动的参会者信息
            var joins = Joins.Where(t => Like(t.RealName, searchInput)
                || Like(t.Mobile, searchInput) || Like(t.Company, searchInput)
                || Like(t.TrackingCode, searchInput) || Like(t.IdCardNo, searchInput)
                || Like(t.FullPY, searchInput) || Like(t.Email, searchInput)
                || Like(t.SignInCode, searchInput))
                .Select(t => new { t.uuid, t.JoinId, t.LocalId }).ToList();
            // Each matching attendee adds one group, so the condition grows with the number of
            // matches.
            if (joins.Any())
            {
                // The outer group's logic type is And; the per-attendee groups inside it use Or.
                var flc = new FilterCondition { LogicType = Common.Enums.FilterLogicType.And };
                foreach (var j in joins)
                {
                    // Each matching attendee gets one group, and a log belongs to that attendee if
                    // any of UUId, JoinId or CLJoinId agrees.
                    var fc = new FilterCondition { LogicType = Common.Enums.FilterLogicType.Or };
                    fc.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("UUId", j.uuid,
                        Common.Enums.FilterCompareType.Equal,
                        Common.Enums.FilterLogicType.Or));
                    fc.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("JoinId", j.JoinId,
                        Common.Enums.FilterCompareType.Equal,
                        Common.Enums.FilterLogicType.Or));
                    // CLJoinId is only added for a positive local id, so attendees without one
                    // don't match logs whose CLJoinId is 0.
                    if (j.LocalId > 0)
                    {
                        fc.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("CLJoinId", j.LocalId,
                        Common.Enums.FilterCompareType.Equal,
                        Common.Enums.FilterLogicType.Or));
                    }
                    // One group per attendee, in cache order.
                    flc.SubFilterConditions.Add(fc);
                }
                return flc;
            }
            // No attendee matches the text, so the condition asks for a freshly generated GUID as
            // UUId, which leaves the list empty. Returning null here would drop the search instead
            // and show every record (see the null check in GetSearchFilterCondition).
            return FilterCondition.CreateFilterCondition("UUId", Guid.NewGuid().ToString(),
                Common.Enums.FilterCompareType.Equal,
                Common.Enums.FilterLogicType.And);
        }

        /// <summary>
        /// A null or empty source never matches a non-empty term. Contains compares ordinally, so
        /// the search is case-sensitive; for example "li" does not match "Li Lei".
        /// </summary>
        private bool Like(string source, string keyword)
        {
            // The keyword is never empty here, since BuildQuickSearchFilterCondition returns
            // before calling Like; so a field matches only when it is non-empty and contains the
            // text, as Like("Li Lei", "Lei") does.
            return (string.IsNullOrEmpty(source) && string.IsNullOrEmpty(keyword))
                || (!string.IsNullOrEmpty(source) && source.Contains(keyword));
        }


        /// <summary>
        /// Gets one page of logs and builds two parallel lists, joins and logs, so that bound row i
        /// and logs[i] describe the same record.
        /// </summary>
        protected override void DoBindEntites(IList<CLScanLog> entites)
        {
            // The pager is refreshed and the old rows are cleared first, so an empty page leaves
            // an empty grid.
            ucPageMove.RefreshPageMove();
            tableJoinList.Rows.Clear();
            if (entites != null && entites.Count > 0)
            {
                // Same length and order as logs; an attendee who has several logs appears once for
                // each of them.
                var joins = new List<CLEventUserJoin>();
                var logs = new List<CLScanLog>();
                for (int i = 0; i < entites.Count; i++)
                {
                    // With an empty cache no log finds an attendee, so the grid stays empty even
                    // if the page has logs.
                    if (Joins != null && Joins.Any())
                    {
                        // A log is tied to its attendee by uuid first, then JoinId, then local id;
                        // the last two are only tried when positive. Logs with no matching
                        // attendee add no row.
                        var join = Joins.FirstOrDefault(t => t.uuid == entites[i].UUId);
                        if (join == null && entites[i].JoinId > 0)
                        {
                            join = Joins.FirstOrDefault(t => t.JoinId == entites[i].JoinId);
                        }
                        if (join == null && entites[i].CLJoinId > 0)
                        {
                            join = Joins.FirstOrDefault(t => t.LocalId == entites[i].CLJoinId);
                        }
                        if (join != null)
                        {
                            joins.Add(join);
                            logs.Add(entites[i]);
                        }
                    }
                }
                // Attendee columns follow the event's fields in SortId order; the spec columns
                // added next carry the log data.
                var binder = new EventJoinDataGridViewDataBinder(tableJoinList, joins,
                    ApplicationFramework.CurrentEvent.Fields.OrderBy(t => t.SortId).ToList());
                // Spec columns take indexes 0 to 5 in this order. The loop below writes cells by
                // the same indexes, so both must change together.
                int tmpCol = 0;
                // The values given here are column defaults: unchecked for the selector and "--"
                // for the count; the loop below sets each row's real values.
                binder.AddSpecColumn(tmpCol++, colSelecte, false);
                binder.AddSpecColumn(tmpCol++, SpotName, "");
                binder.AddSpecColumn(tmpCol++, ScanCount, "--");
                binder.AddSpecColumn(tmpCol++, ScanTime, "");
                binder.AddSpecColumn(tmpCol++, DeviceName, "");
                binder.AddSpecColumn(tmpCol, Remark, "");
                // After Bind the rows exist, and the loop below overwrites the spec cells by
                // position.
                binder.Bind(true);
                for (int i = 0; i < logs.Count; i++)
                {
                    var log = logs[i];
                    // Searches all spots, recycled ones included; an unknown SpotId leaves the
                    // spot title empty.
                    var spot = _eventSpots.FirstOrDefault(t => t.SpotId == log.SpotId);
                    // Rows are filled by position, and a log beyond the last bound row is only
                    // logged.
                    if (tableJoinList.Rows.Count > i)
                    {
                        tmpCol = 0;
                        // The selection checkbox starts unchecked on every rebind.
                        tableJoinList.Rows[i].Cells[tmpCol++].Value = false;
                        tableJoinList.Rows[i].Cells[tmpCol++].Value = spot == null ? "" : spot.Title;
                        // A positive ScanCounting is shown as it is. Otherwise an in/out spot
                        // shows "--" and any other spot shows "1".
                        tableJoinList.Rows[i].Cells[tmpCol++].Value = log.ScanCounting > 0 ? log.ScanCounting.ToString() : (spot != null && spot.SpotType == Common.Enums.HYEnum.ScanSpotType.InOut ? "--" : "1");
                        // 24-hour time with slashes in the date; for example, 9:05:07 pm is
                        // written as 21:05:07.
                        tableJoinList.Rows[i].Cells[tmpCol++].Value = log.AddTime.ToString("yyyy/MM/dd HH:mm:ss");
                        // The device column shows the log's DeviceCode value as it is.
                        tableJoinList.Rows[i].Cells[tmpCol++].Value = log.DeviceCode;
                        tableJoinList.Rows[i].Cells[tmpCol].Value = log.Remark;
                        // The row's Tag holds its log, so code that starts from a row can get the
                        // log back.
                        tableJoinList.Rows[i].Tag = log;
                    }
                    else
                    {
                        // The extra log gets no row; binding goes on with the remaining logs.
                        Logger.Error(new SignInBaseException("签到记录数和显示的表格行数不同！"));
                    }
                }
            }
        }
        #region 控件事件
        /// <summary>
        /// 返回的按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            // Both back buttons end here, and disposing the control removes this screen from its
            // parent.
            Dispose();
        }
        /// <summary>
        /// 查看数据是按照签到点查看还是按照签到设备查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbSpot_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when rbSpot is unchecked, so switching to the device view
            // comes here as well.
            BuildSearchRegion();
            // The filter is rebuilt after the selector, so switching views drops the old spot or
            // device choice.
            RefreshPage();
        }
        /// <summary>
        /// 查看数据页面进行搜索，搜索的时候进行模糊搜索。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSearch_Click(object sender, EventArgs e)
        {
            // The same path runs for Enter in the search box.
            RefreshPage();
        }

        /// <summary>
        /// 查看数据之后可以进行数据的导出，这里选择导出的路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Both export buttons share saveFileDialog, so the file name chosen last is offered
            // again the next time.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The success message comes later, from _presenter_OnExportScanLogCompleted, when
                // the presenter raises that event.
                _presenter.DoExportScanLogs(saveFileDialog.FileName, false);
            }
        }

        void _presenter_OnExportScanLogCompleted(object sender, EventArgs e)
        {
            // Only shown when the export-completed event is raised.
            ShowMessage("导出成功！", "提示");
        }
        /// <summary>
        /// 导出不重复的记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportNotRepeatLog_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // This export writes to the file chosen in the shared dialog.
                _presenter.DoExportNotRepeatScanLogs(saveFileDialog.FileName);
            }
        }
        /// <summary>
        /// 生成统计报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateReport_Click(object sender, EventArgs e)
        {
            // The report address is built from the current event's id, then passed with the user
            // and event ids to Get31ValidPath.
            string url = HttpHelper.Get31ValidPath(ApplicationFramework.CurrentUser.UserId,
                ApplicationFramework.CurrentEvent.EventId, string.Format("http://event.example/{0}/manage/signinStatistics",ApplicationFramework.CurrentEvent.EventId));
            // The statistics page opens through HttpHelper.OpenUrl; this view itself stays as it
            // is.
            HttpHelper.OpenUrl(url);
        }

        private void cbSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips while the selector is hidden or has no selection, as after its DataSource is
            // set to null.
            if (cbSearchType.Visible && cbSearchType.SelectedIndex > -1)
            {
                // A selection set while the panel is hidden does not trigger a reload.
                RefreshPage();
            }
        }

        private void tbSearchInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is Enter, which runs the same search as clicking 搜索.
            if (e.KeyChar == '\r')
            {
                // Reuses the click handler, so Enter and the label click always search the same
                // way.
                lblSearch_Click(sender, e);
            }
        }

        private void lblRefresh_Click(object sender, EventArgs e)
        {
            // Asks the presenter to refresh its data; the filter is left as it is.
            _presenter.RefreshData();
        }

        private void tableJoinList_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion 控件事件

        /// <summary>
        /// components is null only if InitializeComponent never ran; base.Dispose runs in every
        /// case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 48-pixel title bar, a user region that fills the rest of the height,
        /// and a 78-pixel button row. rbDevice is created hidden, and rbSpot starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.toolTip = new ToolTip(this.components);
            this.tableLayoutPanelAll = new TableLayoutPanel();
            this.tableLayoutPanelButton = new AutoDrawBorderTableLayoutPanel();
            this.btnExport = new MouseEnterStyleExButton();
            this.btnExportNotRepeatLog = new MouseEnterStyleExButton();
            this.btnCreateReport = new MouseEnterStyleExButton();
            this.btnCancel = new MouseEnterStyleExButton();
            this.tableLayoutPanelUserRegion = new TableLayoutPanel();
            this.panelSearchResult = new Panel();
            this.panelPageControl = new Panel();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.ucPageMove = new UcPageMove();
            this.panelTableRegion = new Panel();
            this.dataGridViewHScrollBar1 = new DataGridViewHScrollBar();
            this.tableJoinList = new DataGridView();
            this.colSelecte = new DataGridViewCheckBoxColumn();
            this.delCol = new DataGridViewLinkColumn();
            this.SpotName = new DataGridViewTextBoxColumn();
            this.ScanCount = new DataGridViewTextBoxColumn();
            this.ScanTime = new DataGridViewTextBoxColumn();
            this.DeviceName = new DataGridViewTextBoxColumn();
            this.Remark = new DataGridViewTextBoxColumn();
            this.panelTop = new Panel();
            this.lblRefresh = new MouseEnterStyleExLabel();
            this.panelSearchType = new Panel();
            this.lblSearchTitle = new Label();
            this.cbSearchType = new ComboBoxEx();
            this.label2 = new Label();
            this.lblSearch = new Label();
            this.panelSearchInput = new Panel();
            this.label3 = new Label();
            this.tbSearchInput = new TipTextBox();
            this.rbDevice = new RadioButton();
            this.rbSpot = new RadioButton();
            this.lbl = new Label();
            this.panelNavigation = new Panel();
            this.tableLayoutPanelTop = new TableLayoutPanel();
            this.lblNavInfo = new Label();
            this.panelTopRight = new Panel();
            this.tableLayoutPanelBackButton = new TableLayoutPanel();
            this.btnGoBack = new MouseEnterStyleExButton();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.saveFileDialog = new SaveFileDialog();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelButton.SuspendLayout();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.panelPageControl.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.panelTableRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelSearchType.SuspendLayout();
            this.panelSearchInput.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.tableLayoutPanelBackButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelButton, 0, 2);
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelUserRegion, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelNavigation, 0, 0);
            this.tableLayoutPanelAll.Dock = DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 78F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // tableLayoutPanelButton
            // 
            this.tableLayoutPanelButton.BorderType = Common.Enums.BorderType.Top;
            this.tableLayoutPanelButton.ColumnCount = 9;
            this.tableLayoutPanelButton.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelButton.Controls.Add(this.btnExport, 1, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnExportNotRepeatLog, 3, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnCreateReport, 5, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnCancel, 7, 1);
            this.tableLayoutPanelButton.Dock = DockStyle.Fill;
            this.tableLayoutPanelButton.Location = new System.Drawing.Point(0, 526);
            this.tableLayoutPanelButton.Margin = new Padding(0);
            this.tableLayoutPanelButton.Name = "tableLayoutPanelButton";
            this.tableLayoutPanelButton.RowCount = 3;
            this.tableLayoutPanelButton.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelButton.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelButton.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelButton.Size = new System.Drawing.Size(1024, 78);
            this.tableLayoutPanelButton.TabIndex = 12;
            // 
            // btnExport
            // 
            this.btnExport.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnExport.BackgroundImageLayout = ImageLayout.Center;
            this.btnExport.Cursor = Cursors.Hand;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatStyle = FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.btnExport.Location = new System.Drawing.Point(222, 25);
            this.btnExport.Margin = new Padding(0);
            this.btnExport.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnExport.MouseEnterFont = null;
            this.btnExport.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnExport.Name = "btnExport";
            this.btnExport.NotSupportBackgroundImage = null;
            this.btnExport.NotSupportFont = null;
            this.btnExport.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnExport.NotSupportLanClientModel = false;
            this.btnExport.NotSupportOfflineModel = false;
            this.btnExport.NotSupportPartialClientModel = false;
            this.btnExport.Selectable = false;
            this.btnExport.Size = new System.Drawing.Size(130, 28);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "导出记录";
            this.btnExport.ToolTipText = null;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // btnExportNotRepeatLog
            // 
            this.btnExportNotRepeatLog.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnExportNotRepeatLog.BackgroundImageLayout = ImageLayout.Center;
            this.btnExportNotRepeatLog.Cursor = Cursors.Hand;
            this.btnExportNotRepeatLog.FlatAppearance.BorderSize = 0;
            this.btnExportNotRepeatLog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExportNotRepeatLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExportNotRepeatLog.FlatStyle = FlatStyle.Flat;
            this.btnExportNotRepeatLog.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportNotRepeatLog.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.btnExportNotRepeatLog.Location = new System.Drawing.Point(372, 25);
            this.btnExportNotRepeatLog.Margin = new Padding(0);
            this.btnExportNotRepeatLog.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnExportNotRepeatLog.MouseEnterFont = null;
            this.btnExportNotRepeatLog.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnExportNotRepeatLog.Name = "btnExportNotRepeatLog";
            this.btnExportNotRepeatLog.NotSupportBackgroundImage = Properties.Resources.bg_btn2_disable;
            this.btnExportNotRepeatLog.NotSupportFont = null;
            this.btnExportNotRepeatLog.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.btnExportNotRepeatLog.NotSupportLanClientModel = true;
            this.btnExportNotRepeatLog.NotSupportOfflineModel = true;
            this.btnExportNotRepeatLog.NotSupportPartialClientModel = true;
            this.btnExportNotRepeatLog.Selectable = false;
            this.btnExportNotRepeatLog.Size = new System.Drawing.Size(130, 28);
            this.btnExportNotRepeatLog.TabIndex = 2;
            this.btnExportNotRepeatLog.Text = "导出不重复的记录";
            this.btnExportNotRepeatLog.ToolTipText = null;
            this.btnExportNotRepeatLog.UseVisualStyleBackColor = true;
            this.btnExportNotRepeatLog.Click += new EventHandler(this.btnExportNotRepeatLog_Click);
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnCreateReport.BackgroundImageLayout = ImageLayout.Center;
            this.btnCreateReport.Cursor = Cursors.Hand;
            this.btnCreateReport.FlatAppearance.BorderSize = 0;
            this.btnCreateReport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCreateReport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCreateReport.FlatStyle = FlatStyle.Flat;
            this.btnCreateReport.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCreateReport.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.btnCreateReport.Location = new System.Drawing.Point(522, 25);
            this.btnCreateReport.Margin = new Padding(0);
            this.btnCreateReport.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnCreateReport.MouseEnterFont = null;
            this.btnCreateReport.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.NotSupportBackgroundImage = null;
            this.btnCreateReport.NotSupportFont = null;
            this.btnCreateReport.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.btnCreateReport.NotSupportLanClientModel = true;
            this.btnCreateReport.NotSupportOfflineModel = true;
            this.btnCreateReport.NotSupportPartialClientModel = true;
            this.btnCreateReport.Selectable = false;
            this.btnCreateReport.Size = new System.Drawing.Size(130, 28);
            this.btnCreateReport.TabIndex = 3;
            this.btnCreateReport.Text = "生成统计报表";
            this.btnCreateReport.ToolTipText = null;
            this.btnCreateReport.UseVisualStyleBackColor = true;
            this.btnCreateReport.Click += new EventHandler(this.btnCreateReport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.btnCancel.Location = new System.Drawing.Point(672, 25);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = null;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = false;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new System.Drawing.Size(130, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "返回";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnGoBack_Click);
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelSearchResult, 0, 0);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelPageControl, 0, 3);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTableRegion, 0, 2);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTop, 0, 1);
            this.tableLayoutPanelUserRegion.Dock = DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 48);
            this.tableLayoutPanelUserRegion.Margin = new Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 4;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(1024, 478);
            this.tableLayoutPanelUserRegion.TabIndex = 5;
            // 
            // panelSearchResult
            // 
            this.panelSearchResult.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelSearchResult.Dock = DockStyle.Fill;
            this.panelSearchResult.Location = new System.Drawing.Point(0, 0);
            this.panelSearchResult.Margin = new Padding(0);
            this.panelSearchResult.Name = "panelSearchResult";
            this.panelSearchResult.Size = new System.Drawing.Size(1024, 1);
            this.panelSearchResult.TabIndex = 7;
            // 
            // panelPageControl
            // 
            this.panelPageControl.Controls.Add(this.tableLayoutPanel);
            this.panelPageControl.Dock = DockStyle.Fill;
            this.panelPageControl.Location = new System.Drawing.Point(0, 428);
            this.panelPageControl.Margin = new Padding(0);
            this.panelPageControl.Name = "panelPageControl";
            this.panelPageControl.Size = new System.Drawing.Size(1024, 50);
            this.panelPageControl.TabIndex = 8;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 600F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.ucPageMove, 1, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(1024, 50);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // ucPageMove
            // 
            this.ucPageMove.BackColor = System.Drawing.Color.Transparent;
            this.ucPageMove.Location = new System.Drawing.Point(212, 0);
            this.ucPageMove.Margin = new Padding(0);
            this.ucPageMove.Name = "ucPageMove";
            this.ucPageMove.Size = new System.Drawing.Size(600, 30);
            this.ucPageMove.TabIndex = 1;
            // 
            // panelTableRegion
            // 
            this.panelTableRegion.Controls.Add(this.dataGridViewHScrollBar1);
            this.panelTableRegion.Controls.Add(this.tableJoinList);
            this.panelTableRegion.Dock = DockStyle.Fill;
            this.panelTableRegion.Location = new System.Drawing.Point(0, 55);
            this.panelTableRegion.Margin = new Padding(0);
            this.panelTableRegion.Name = "panelTableRegion";
            this.panelTableRegion.Size = new System.Drawing.Size(1024, 373);
            this.panelTableRegion.TabIndex = 9;
            // 
            // dataGridViewHScrollBar1
            // 
            this.dataGridViewHScrollBar1.ArrawBackColor = System.Drawing.SystemColors.Control;
            this.dataGridViewHScrollBar1.ArrawForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.dataGridViewHScrollBar1.ArrowSize = new System.Drawing.Size(15, 15);
            this.dataGridViewHScrollBar1.BorderColor = System.Drawing.Color.White;
            this.dataGridViewHScrollBar1.BorderSize = 1;
            this.dataGridViewHScrollBar1.ChannelBackColor = System.Drawing.SystemColors.Control;
            this.dataGridViewHScrollBar1.LargeChange = 1025;
            this.dataGridViewHScrollBar1.Location = new System.Drawing.Point(0, 383);
            this.dataGridViewHScrollBar1.Maximum = 1035;
            this.dataGridViewHScrollBar1.Name = "dataGridViewHScrollBar1";
            this.dataGridViewHScrollBar1.Size = new System.Drawing.Size(1024, 15);
            this.dataGridViewHScrollBar1.TabIndex = 8;
            this.dataGridViewHScrollBar1.TabStop = false;
            this.dataGridViewHScrollBar1.TargetDataGridView = null;
            this.dataGridViewHScrollBar1.ThumbBackColor = System.Drawing.Color.FromArgb(232, 232, 236);
            this.dataGridViewHScrollBar1.ThumbMouseEnterBackColor = System.Drawing.Color.FromArgb(208, 209, 215);
            this.dataGridViewHScrollBar1.Visible = false;
            // 
            // tableJoinList
            // 
            this.tableJoinList.AllowUserToAddRows = false;
            this.tableJoinList.AllowUserToDeleteRows = false;
            this.tableJoinList.BackgroundColor = System.Drawing.Color.White;
            this.tableJoinList.BorderStyle = BorderStyle.None;
            this.tableJoinList.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.tableJoinList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.tableJoinList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableJoinList.ColumnHeadersHeight = 36;
            this.tableJoinList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableJoinList.Columns.AddRange(new DataGridViewColumn[] {
            this.colSelecte,
            this.delCol,
            this.SpotName,
            this.ScanCount,
            this.ScanTime,
            this.DeviceName,
            this.Remark});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.tableJoinList.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableJoinList.Dock = DockStyle.Fill;
            this.tableJoinList.EnableHeadersVisualStyles = false;
            this.tableJoinList.GridColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.tableJoinList.Location = new System.Drawing.Point(0, 0);
            this.tableJoinList.Margin = new Padding(0);
            this.tableJoinList.MultiSelect = false;
            this.tableJoinList.Name = "tableJoinList";
            this.tableJoinList.RowHeadersVisible = false;
            this.tableJoinList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableJoinList.RowTemplate.Height = 36;
            this.tableJoinList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.tableJoinList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.tableJoinList.Size = new System.Drawing.Size(1024, 373);
            this.tableJoinList.TabIndex = 7;
            this.tableJoinList.CellClick += new DataGridViewCellEventHandler(this.tableJoinList_CellClick);
            // 
            // colSelecte
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            dataGridViewCellStyle3.NullValue = false;
            this.colSelecte.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSelecte.FlatStyle = FlatStyle.Popup;
            this.colSelecte.Frozen = true;
            this.colSelecte.HeaderText = "";
            this.colSelecte.Name = "colSelecte";
            this.colSelecte.Width = 50;
            // 
            // delCol
            // 
            this.delCol.ActiveLinkColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.delCol.Frozen = true;
            this.delCol.HeaderText = "";
            this.delCol.LinkBehavior = LinkBehavior.NeverUnderline;
            this.delCol.LinkColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.delCol.Name = "delCol";
            this.delCol.ReadOnly = true;
            this.delCol.Text = "删除";
            this.delCol.ToolTipText = "点击删除此记录";
            this.delCol.VisitedLinkColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.delCol.Width = 50;
            // 
            // SpotName
            // 
            this.SpotName.HeaderText = "签到点";
            this.SpotName.Name = "SpotName";
            this.SpotName.ReadOnly = true;
            this.SpotName.Width = 150;
            // 
            // ScanCount
            // 
            this.ScanCount.HeaderText = "签到次数";
            this.ScanCount.Name = "ScanCount";
            this.ScanCount.ReadOnly = true;
            // 
            // ScanTime
            // 
            this.ScanTime.HeaderText = "签到时间";
            this.ScanTime.Name = "ScanTime";
            this.ScanTime.ReadOnly = true;
            this.ScanTime.Width = 150;
            // 
            // DeviceName
            // 
            this.DeviceName.HeaderText = "签到设备";
            this.DeviceName.Name = "DeviceName";
            this.DeviceName.ReadOnly = true;
            this.DeviceName.Width = 150;
            // 
            // Remark
            // 
            this.Remark.HeaderText = "签到备注";
            this.Remark.Name = "Remark";
            this.Remark.ReadOnly = true;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelTop.Controls.Add(this.lblRefresh);
            this.panelTop.Controls.Add(this.panelSearchType);
            this.panelTop.Controls.Add(this.lblSearch);
            this.panelTop.Controls.Add(this.panelSearchInput);
            this.panelTop.Controls.Add(this.rbDevice);
            this.panelTop.Controls.Add(this.rbSpot);
            this.panelTop.Controls.Add(this.lbl);
            this.panelTop.Dock = DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 1);
            this.panelTop.Margin = new Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1024, 54);
            this.panelTop.TabIndex = 10;
            // 
            // lblRefresh
            // 
            this.lblRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblRefresh.AutoSize = true;
            this.lblRefresh.Cursor = Cursors.Default;
            this.lblRefresh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRefresh.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblRefresh.Location = new System.Drawing.Point(956, 19);
            this.lblRefresh.Margin = new Padding(0);
            this.lblRefresh.MouseEnterBackgroundImage = null;
            this.lblRefresh.MouseEnterFont = null;
            this.lblRefresh.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.NotSupportBackgroundImage = null;
            this.lblRefresh.NotSupportFont = null;
            this.lblRefresh.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.lblRefresh.NotSupportLanClientModel = true;
            this.lblRefresh.NotSupportOfflineModel = true;
            this.lblRefresh.NotSupportPartialClientModel = true;
            this.lblRefresh.Size = new System.Drawing.Size(56, 17);
            this.lblRefresh.TabIndex = 29;
            this.lblRefresh.Text = "同步数据";
            this.lblRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRefresh.ToolTipText = null;
            this.lblRefresh.Click += new EventHandler(this.lblRefresh_Click);
            // 
            // panelSearchType
            // 
            this.panelSearchType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelSearchType.Controls.Add(this.lblSearchTitle);
            this.panelSearchType.Controls.Add(this.cbSearchType);
            this.panelSearchType.Controls.Add(this.label2);
            this.panelSearchType.Location = new System.Drawing.Point(478, 0);
            this.panelSearchType.Margin = new Padding(0);
            this.panelSearchType.Name = "panelSearchType";
            this.panelSearchType.Size = new System.Drawing.Size(249, 54);
            this.panelSearchType.TabIndex = 28;
            // 
            // lblSearchTitle
            // 
            this.lblSearchTitle.AutoSize = true;
            this.lblSearchTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSearchTitle.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.lblSearchTitle.Location = new System.Drawing.Point(34, 19);
            this.lblSearchTitle.Margin = new Padding(0);
            this.lblSearchTitle.Name = "lblSearchTitle";
            this.lblSearchTitle.Size = new System.Drawing.Size(44, 17);
            this.lblSearchTitle.TabIndex = 23;
            this.lblSearchTitle.Text = "签到点";
            // 
            // cbSearchType
            // 
            this.cbSearchType.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbSearchType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbSearchType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSearchType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSearchType.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.cbSearchType.FormattingEnabled = true;
            this.cbSearchType.ItemHeight = 17;
            this.cbSearchType.Items.AddRange(new object[] {
            "通道1",
            "通道2"});
            this.cbSearchType.Location = new System.Drawing.Point(78, 15);
            this.cbSearchType.Margin = new Padding(0);
            this.cbSearchType.Name = "cbSearchType";
            this.cbSearchType.Size = new System.Drawing.Size(147, 23);
            this.cbSearchType.TabIndex = 24;
            this.cbSearchType.SelectedIndexChanged += new EventHandler(this.cbSearchType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Image = Properties.Resources.EventHome_SplitLine1;
            this.label2.Location = new System.Drawing.Point(228, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 20);
            this.label2.TabIndex = 25;
            // 
            // lblSearch
            // 
            this.lblSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblSearch.AutoSize = true;
            this.lblSearch.Cursor = Cursors.Hand;
            this.lblSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSearch.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblSearch.Location = new System.Drawing.Point(914, 19);
            this.lblSearch.Margin = new Padding(0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(32, 17);
            this.lblSearch.TabIndex = 27;
            this.lblSearch.Text = "搜索";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSearch.Click += new EventHandler(this.lblSearch_Click);
            // 
            // panelSearchInput
            // 
            this.panelSearchInput.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panelSearchInput.BackgroundImage = Properties.Resources.JoinList_Search;
            this.panelSearchInput.BackgroundImageLayout = ImageLayout.Center;
            this.panelSearchInput.Controls.Add(this.label3);
            this.panelSearchInput.Controls.Add(this.tbSearchInput);
            this.panelSearchInput.Location = new System.Drawing.Point(724, 0);
            this.panelSearchInput.Margin = new Padding(0);
            this.panelSearchInput.Name = "panelSearchInput";
            this.panelSearchInput.Size = new System.Drawing.Size(190, 54);
            this.panelSearchInput.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Image = Properties.Resources.JoinList_SearchIcon;
            this.label3.Location = new System.Drawing.Point(11, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 20);
            this.label3.TabIndex = 6;
            // 
            // tbSearchInput
            // 
            this.tbSearchInput.BorderStyle = BorderStyle.None;
            this.tbSearchInput.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.tbSearchInput.Location = new System.Drawing.Point(32, 18);
            this.tbSearchInput.Margin = new Padding(0);
            this.tbSearchInput.Name = "tbSearchInput";
            this.tbSearchInput.ShowBorder = false;
            this.tbSearchInput.Size = new System.Drawing.Size(144, 19);
            this.tbSearchInput.TabIndex = 9;
            this.tbSearchInput.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.tbSearchInput.TipFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.TipText = "请输入搜索内容";
            this.tbSearchInput.KeyPress += new KeyPressEventHandler(this.tbSearchInput_KeyPress);
            // 
            // rbDevice
            // 
            this.rbDevice.AutoSize = true;
            this.rbDevice.FlatStyle = FlatStyle.Flat;
            this.rbDevice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbDevice.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.rbDevice.Location = new System.Drawing.Point(190, 17);
            this.rbDevice.Name = "rbDevice";
            this.rbDevice.Size = new System.Drawing.Size(109, 21);
            this.rbDevice.TabIndex = 22;
            this.rbDevice.Text = "按签到设备显示";
            this.rbDevice.UseVisualStyleBackColor = true;
            this.rbDevice.Visible = false;
            // 
            // rbSpot
            // 
            this.rbSpot.AutoSize = true;
            this.rbSpot.Checked = true;
            this.rbSpot.FlatStyle = FlatStyle.Flat;
            this.rbSpot.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbSpot.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.rbSpot.Location = new System.Drawing.Point(87, 17);
            this.rbSpot.Name = "rbSpot";
            this.rbSpot.Size = new System.Drawing.Size(97, 21);
            this.rbSpot.TabIndex = 21;
            this.rbSpot.TabStop = true;
            this.rbSpot.Text = "按签到点显示";
            this.rbSpot.UseVisualStyleBackColor = true;
            this.rbSpot.CheckedChanged += new EventHandler(this.rbSpot_CheckedChanged);
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.lbl.Location = new System.Drawing.Point(16, 19);
            this.lbl.Margin = new Padding(0);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(68, 17);
            this.lbl.TabIndex = 20;
            this.lbl.Text = "查看方式：";
            // 
            // panelNavigation
            // 
            this.panelNavigation.BackColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.panelNavigation.Controls.Add(this.tableLayoutPanelTop);
            this.panelNavigation.Dock = DockStyle.Fill;
            this.panelNavigation.Location = new System.Drawing.Point(0, 0);
            this.panelNavigation.Margin = new Padding(0);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(1024, 48);
            this.panelNavigation.TabIndex = 4;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.ColumnCount = 3;
            this.tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelTop.Controls.Add(this.lblNavInfo, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.panelTopRight, 2, 0);
            this.tableLayoutPanelTop.Dock = DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Margin = new Padding(0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(1024, 48);
            this.tableLayoutPanelTop.TabIndex = 0;
            // 
            // lblNavInfo
            // 
            this.lblNavInfo.Dock = DockStyle.Fill;
            this.lblNavInfo.FlatStyle = FlatStyle.Flat;
            this.lblNavInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNavInfo.ForeColor = System.Drawing.Color.White;
            this.lblNavInfo.Location = new System.Drawing.Point(15, 0);
            this.lblNavInfo.Margin = new Padding(0);
            this.lblNavInfo.Name = "lblNavInfo";
            this.lblNavInfo.Size = new System.Drawing.Size(504, 48);
            this.lblNavInfo.TabIndex = 0;
            this.lblNavInfo.Text = "签到点A > 签到记录";
            this.lblNavInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTopRight
            // 
            this.panelTopRight.Controls.Add(this.tableLayoutPanelBackButton);
            this.panelTopRight.Dock = DockStyle.Fill;
            this.panelTopRight.Location = new System.Drawing.Point(519, 0);
            this.panelTopRight.Margin = new Padding(0);
            this.panelTopRight.Name = "panelTopRight";
            this.panelTopRight.Size = new System.Drawing.Size(505, 48);
            this.panelTopRight.TabIndex = 1;
            // 
            // tableLayoutPanelBackButton
            // 
            this.tableLayoutPanelBackButton.ColumnCount = 3;
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
            this.tableLayoutPanelBackButton.Controls.Add(this.btnGoBack, 1, 0);
            this.tableLayoutPanelBackButton.Dock = DockStyle.Fill;
            this.tableLayoutPanelBackButton.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBackButton.Name = "tableLayoutPanelBackButton";
            this.tableLayoutPanelBackButton.RowCount = 1;
            this.tableLayoutPanelBackButton.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.Size = new System.Drawing.Size(505, 48);
            this.tableLayoutPanelBackButton.TabIndex = 0;
            // 
            // btnGoBack
            // 
            this.btnGoBack.BackgroundImage = Properties.Resources.back_notext_90x28;
            this.btnGoBack.BackgroundImageLayout = ImageLayout.Center;
            this.btnGoBack.Cursor = Cursors.Hand;
            this.btnGoBack.Dock = DockStyle.Fill;
            this.btnGoBack.FlatAppearance.BorderSize = 0;
            this.btnGoBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.FlatStyle = FlatStyle.Flat;
            this.btnGoBack.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnGoBack.ForeColor = System.Drawing.Color.White;
            this.btnGoBack.Location = new System.Drawing.Point(382, 0);
            this.btnGoBack.Margin = new Padding(0);
            this.btnGoBack.MouseEnterBackgroundImage = Properties.Resources.bg_btn_mouseover_90x28;
            this.btnGoBack.MouseEnterFont = null;
            this.btnGoBack.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.NotSupportBackgroundImage = null;
            this.btnGoBack.NotSupportFont = null;
            this.btnGoBack.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnGoBack.NotSupportLanClientModel = false;
            this.btnGoBack.NotSupportOfflineModel = false;
            this.btnGoBack.NotSupportPartialClientModel = false;
            this.btnGoBack.Selectable = false;
            this.btnGoBack.Size = new System.Drawing.Size(120, 48);
            this.btnGoBack.TabIndex = 0;
            this.btnGoBack.Text = "返回";
            this.btnGoBack.ToolTipText = null;
            this.btnGoBack.UseVisualStyleBackColor = true;
            this.btnGoBack.Click += new EventHandler(this.btnGoBack_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "编辑";
            this.dataGridViewImageColumn1.Image = Properties.Resources.SignIn_SpotList_EditSpot;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = DataGridViewTriState.True;
            this.dataGridViewImageColumn1.ToolTipText = "点击编辑签到点";
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = "扫描记录.xls";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            // 
            // UcScanLogList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new Padding(0);
            this.Name = "UcScanLogList";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new EventHandler(this.UcScanLogList_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelButton.ResumeLayout(false);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.panelPageControl.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panelTableRegion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelSearchType.ResumeLayout(false);
            this.panelSearchType.PerformLayout();
            this.panelSearchInput.ResumeLayout(false);
            this.panelSearchInput.PerformLayout();
            this.panelNavigation.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.panelTopRight.ResumeLayout(false);
            this.tableLayoutPanelBackButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
