/*
 * Shows a paged grid of scan logs for the current event, with each log joined to its participant
 * record, and lets the user filter by spot, device, time range and free text, then export. The
 * constructor wires a ScanLogListPresenter and the pager to this control. On Load the combo boxes
 * are filled and the presenter caches the event's joins; its completion event triggers the first
 * RefreshPage. RefreshPage composes a FilterCondition and assigns it to the inherited
 * CurrentCondition. DoBindEntites then receives the matching logs, pairs each with a cached join
 * and fills the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using System.ComponentModel;
using System.Drawing;
using SignIn.Common;
using SignIn.Framework.Constants;
using SignIn.Components.Properties;
using SignIn.ViewInterfaces;
using SignIn.Components.V6.SignInRegion;

namespace SignIn.Components.UserRegion.DeviceCenter
{
    public partial class UcDeviceScanLogList : TempUcScanLogList
    {

        /// <summary>
        /// 限制在当前活动下的条件
        /// </summary>
        private readonly FilterCondition _currentCondition;

        /// <summary>
        /// Created in the constructor after InitializeComponent; its completion events drive both
        /// the first refresh and the export message.
        /// </summary>
        private readonly ScanLogListPresenter _presenter;

        /// <summary>
        /// Never null: a null argument becomes an empty list. It feeds the spot combo, the spot
        /// title lookup per row, and the recycled-spot exclusion.
        /// </summary>
        private readonly IList<CLSpot> _eventSpots;

        /// <summary>
        /// Never null for the same reason; it is the source of the device combo's items.
        /// </summary>
        private readonly IList<SignInEventDevice> _devices;

        /// <summary>
        /// Optional; when present, BuildSearchRegion presets spot, device and time range from it.
        /// </summary>
        private readonly SignInDeviceOperationLog _currentLog;  

        public UcDeviceScanLogList(IList<SignInEventDevice> devices, IList<CLSpot> spots, SignInDeviceOperationLog currentLog = null)
        {

            // Built before InitializeComponent, so it already exists when any event handler wired
            // by the designer composes a search condition.
            this._currentCondition = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId, FilterCompareType.Equal);


            InitializeComponent();

            #region 新组件设置

            _presenter = new ScanLogListPresenter(this);
            _presenter.OnExportScanLogCompleted += _presenter_OnExportScanLogCompleted;
            _presenter.OnCacheJoinDataCompleted += _presenter_OnCacheJoinDataCompleted;

            // Points the pager back at this control, so page moves reach this view.
            this.ucPageMove.CurrentView = this;

            this._eventSpots = spots ?? new List<CLSpot>();
            this._devices = devices ?? new List<SignInEventDevice>();
            this._currentLog = currentLog;

            #endregion

        }

        private void UcScanLogList_Load(object sender, EventArgs e)
        {
            lblNavInfo.Text = string.Format(SR.GetResource("主页 > {0} > 签到记录"),
                ApplicationFramework.CurrentEvent.Title);
            BuildSearchRegion();
            // The grid stays empty until the cache finishes, because DoBindEntites drops any log
            // without a cached join; the first RefreshPage waits for OnCacheJoinDataCompleted.
            _presenter.DoCacheAllJoins(this._eventSpots);
        }

        private void _presenter_OnCacheJoinDataCompleted(object sender, EventArgs e) {
            RefreshPage();
        }

        public override long SignInJoinCount {
            get { return base.SignInJoinCount; }
            set {
                base.SignInJoinCount = value;
                // Only the label update runs through SafeRunMethod; the base value is set first,
                // directly.
                this.SafeRunMethod(()=> {
                    this.lblTotal.Text = value.ToString();
                    // Right-aligns the two labels inside panelTotal. For example, with a panel
                    // width of 200, a title width of 56 and a total width of 15, addWidth is 61,
                    // the title moves to x 139 and the total to x 189.
                    int addWidth = this.lblTotalTitle.Width + this.lblTotal.Width - 10;
                    this.lblTotalTitle.Location = new Point(this.panelTotal.Width - addWidth,
                        this.lblTotalTitle.Location.Y);
                    this.lblTotal.Location = new Point(this.lblTotalTitle.Location.X + 50,
                        this.lblTotal.Location.Y);
                });
            }
        }

        private void BuildSearchRegion()
        {
            // Copies the lists so that inserting the placeholder leaves _eventSpots and _devices
            // unchanged.
            List<CLSpot> spots =new List<CLSpot>(_eventSpots);
            // The placeholder id of -1 is what GetSearchFilterCondition rejects with its spotId >
            // 0 test, so choosing it means "any spot".
            spots.Insert(0, new CLSpot() {Title = SR.GetResource("--请选择签到点--"), SpotId = -1});
            cbSpots.DisplayMember = "Title";
            cbSpots.ValueMember = "SpotId";
            // Assigning DataSource, and SelectedValue below, can raise SelectedIndexChanged, which
            // calls RefreshPage.
            cbSpots.DataSource = spots;

            List<SignInEventDevice> devices = new List<SignInEventDevice>(_devices);
            devices.Insert(0, new SignInEventDevice() {EventDeviceName = SR.GetResource("--请选择设备--"), EventDeviceId = -1});
            cbDevices.DisplayMember = "EventDeviceName";
            cbDevices.ValueMember = "EventDeviceId";
            cbDevices.DataSource = devices;

            if (_currentLog != null) {
                cbSpots.SelectedValue = _currentLog.SpotId;
                cbDevices.SelectedValue = _currentLog.EventDeviceId;
                // The start bound is always switched on from the log. The end bound is switched on
                // only when the log has an end time; otherwise that picker keeps its unchecked
                // designer state.
                this.dtpSignInStartTime.Checked = true;
                this.dtpSignInStartTime.Value = _currentLog.OperationStartTime;
                if (_currentLog.OperationEndTime.HasValue) {
                    this.dtpSignInEndTime.Checked = true;
                    this.dtpSignInEndTime.Value = _currentLog.OperationEndTime.Value;
                }
            }

        }

        private void RefreshPage()
        {
            CurrentCondition = GetSearchFilterCondition();
        }

        private FilterCondition GetSearchFilterCondition()
        {
            FilterCondition searchCondition = new FilterCondition();
            // Every search is limited to the current event. All further parts are added only when
            // their control holds a usable value.
            searchCondition.SubFilterConditions.Add(this._currentCondition);

            // Both bounds compare AddTime inclusively (GreatEqual and LessEqual), and either
            // picker can be left unchecked to leave that side open.
            if (this.dtpSignInStartTime.Checked)
                searchCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("AddTime", this.dtpSignInStartTime.Value, FilterCompareType.GreatEqual));
            if (this.dtpSignInEndTime.Checked)
                searchCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("AddTime", this.dtpSignInEndTime.Value, FilterCompareType.LessEqual));

            FilterCondition joinConditons = BuildQuickSearchFilterCondition();
            if (joinConditons != null)
                searchCondition.SubFilterConditions.Add(joinConditons);

            long spotId;
            // SelectedValue goes through ToString and TryParse, so a non-numeric value, or the -1
            // placeholder, adds no spot condition.
            if (cbSpots.SelectedIndex > -1 && cbSpots.SelectedValue != null &&
                 long.TryParse(cbSpots.SelectedValue.ToString(), out spotId)
                && spotId>0)
            {
                searchCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId",spotId, FilterCompareType.Equal));

            }
            long deviceId;
            if (cbDevices.SelectedIndex > -1 && cbDevices.SelectedValue != null &&
                 long.TryParse(cbDevices.SelectedValue.ToString(), out deviceId) && deviceId>0)
            {
                searchCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("DeviceId", deviceId, FilterCompareType.Equal));
            }
            // Logs from spots flagged IsRecycled are always excluded, even when such a spot is the
            // one chosen in the combo: one NoEqual on SpotId is added per recycled spot.
            List<CLSpot> recycledSpot = _eventSpots.Where(t => t.IsRecycled).ToList();
            if (recycledSpot.Any()) {
                FilterCondition recycledCondition = new FilterCondition() {LogicType = FilterLogicType.And};
                foreach (CLSpot spot in recycledSpot) {
                    recycledCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId", spot.SpotId, FilterCompareType.NoEqual));
                }
                searchCondition.SubFilterConditions.Add(recycledCondition);
            }

            return searchCondition;
        }

        /// <summary>
        /// 根据快速搜索条件构造过滤条件
        /// </summary>
        /// <returns></returns>
        private FilterCondition BuildQuickSearchFilterCondition()
        {
            // Returns null, meaning no text filter, when the trimmed text is empty or no joins are
            // cached yet.
            var searchInput = tbSearchInput.Text.Trim();
            if (!string.IsNullOrEmpty(searchInput))
            {
                if (Joins != null && Joins.Any())
                {
                    //先筛选本地数据
                    var keys = Joins.Where(t => Like(t.RealName, searchInput) || Like(t.Mobile, searchInput)
                                                || Like(t.Company, searchInput) || Like(t.TrackingCode, searchInput)
                                                || Like(t.IdCardNo, searchInput) || Like(t.FullPY, searchInput)
                                                || Like(t.Email, searchInput) || Like(t.SignInCode, searchInput))
                                     .Select(t => new { uuid = t.uuid, JoinId = t.JoinId, LocalId = t.LocalId })
                                     .ToList();

                    // Each matched join becomes a group that matches on UUId or JoinId, plus
                    // CLJoinId when LocalId is positive. This mirrors the three keys DoBindEntites
                    // uses to pair a log with a join.
                    if (keys.Any())
                    {
                        var searchCondition = new FilterCondition { LogicType = FilterLogicType.And };


                        foreach (var key in keys)
                        {
                            var condition = new FilterCondition { LogicType = FilterLogicType.Or };
                            condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("UUId", key.uuid, FilterCompareType.Equal, FilterLogicType.Or));
                            condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("JoinId", key.JoinId, FilterCompareType.Equal, FilterLogicType.Or));
                            if (key.LocalId > 0)
                                condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("CLJoinId", key.LocalId, FilterCompareType.Equal, FilterLogicType.Or));
                            searchCondition.SubFilterConditions.Add(condition);
                        }
                        return searchCondition;
                    }
                    // When text was entered but no cached join matches, this condition on a newly
                    // generated GUID narrows the search to nothing instead of leaving it
                    // unfiltered.
                    return FilterCondition.CreateFilterCondition("UUId",
                        Guid.NewGuid().ToString());
                }
            }
            return null;
        }

        private bool Like(string source, string keyword)
        {
            // Case-sensitive substring test. A null or empty source matches only an empty keyword:
            // Like(null, "") is true and Like(null, "a") is false. Callers here always pass a
            // non-empty keyword.
            return (string.IsNullOrEmpty(source) && string.IsNullOrEmpty(keyword))
                || (!string.IsNullOrEmpty(source) && source.Contains(keyword));
        }

        protected override void DoBindEntites(IList<CLScanLog> entites)
        {
            // The grid is cleared before binding, so a null or empty page leaves it empty.
            ucPageMove.RefreshPageMove();
            tableJoinList.Rows.Clear();
            if (entites != null && entites.Count > 0)
            {
                var sign_join_union = new List<CLEventUserJoin>();
                var matchedLogs = new List<CLScanLog>();
                for (int i = 0; i < entites.Count; i++)
                {
                    // Each log is paired with a cached join by uuid first, then by JoinId, then by
                    // CLJoinId against LocalId. Logs with no match are dropped. The two lists stay
                    // index-aligned, and one join can appear several times if it has several logs.
                    if (Joins != null && Joins.Any())
                    {
                        var join = Joins.FirstOrDefault(t => t.uuid == entites[i].UUId);
                        if (join == null && entites[i].JoinId > 0)
                            join = Joins.FirstOrDefault(t => t.JoinId == entites[i].JoinId);
                        if (join == null && entites[i].CLJoinId > 0)
                            join = Joins.FirstOrDefault(t => t.LocalId == entites[i].CLJoinId);
                        if (join != null)
                        {
                            sign_join_union.Add(join);
                            matchedLogs.Add(entites[i]);
                        }
                    }
                }
                var searchFields = ApplicationFramework.CurrentEvent.GetCurrentFields();

                // Relabels the SignInTime column in the field list before the binder builds the
                // columns.
                var signInTimeField = searchFields.FirstOrDefault(t => t.FieldName == "SignInTime");
                if (signInTimeField != null) {
                    signInTimeField.DisplayName = SR.GetResource("首次签到时间");
                }
                EventJoinDataGridViewDataBinder builder =
                    new EventJoinDataGridViewDataBinder(tableJoinList,
                        sign_join_union,
                        searchFields.OrderBy(t => t.SortId).ToList()
                        , isBindPictureFile: true, isBindVoteTools: true);

                // Spec columns take indexes 0 to 6 in this order; the cell index j in the loop
                // below must follow the same order. delCol is not among them.
                int index = 0;
                builder.AddSpecColumn(index++, colSelecte, false);

                builder.AddSpecColumn(index++, this.SpotName, "");
                builder.AddSpecColumn(index++, this.ScanCount, "--");
                builder.AddSpecColumn(index++, this.ScanTime, "");
                builder.AddSpecColumn(index++, this.DeviceName, "");
                builder.AddSpecColumn(index++, this.FromType, "");
                builder.AddSpecColumn(index, this.Remark, "");

                builder.Bind(true);


                // Assumes the binder produced row i from sign_join_union[i], so matchedLogs[i]
                // belongs to that row.
                for (int i = 0; i < matchedLogs.Count; i++)
                {
                    var log = matchedLogs[i];

                    var spot = _eventSpots.FirstOrDefault(t => t.SpotId == log.SpotId);

                    if (this.tableJoinList.Rows.Count > i)
                    {
                        int j = 0;

                        tableJoinList.Rows[i].Cells[j++].Value = false;
                        

                        this.tableJoinList.Rows[i].Cells[j++].Value = spot != null ? spot.Title : "";
                        // A positive ScanCounting is shown as is. Otherwise the cell shows "--"
                        // for a QueueSpot and "1" for any other spot, including a spot that is no
                        // longer listed.
                        this.tableJoinList.Rows[i].Cells[j++].Value = log.ScanCounting > 0
                            ? log.ScanCounting.ToString()
                            : (((spot != null) && (spot.SpotType == HYEnum.ScanSpotType.QueueSpot)) ? "--" : "1");
                        this.tableJoinList.Rows[i].Cells[j++].Value = log.AddTime.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
                        this.tableJoinList.Rows[i].Cells[j++].Value = log.DeviceCode;
                        this.tableJoinList.Rows[i].Cells[j++].Value = SR.GetResource(log.GetSignFromTypeName());
                        this.tableJoinList.Rows[i].Cells[j].Value = log.Remark;
                        // The row's Tag keeps the CLScanLog for later use from the grid.
                        this.tableJoinList.Rows[i].Tag = log;
                    }
                    else
                    {
                        // Logs an error and leaves the row unfilled when the grid has fewer rows
                        // than matched logs.
                        Logger.Error(new SignInBaseException(SR.GetResource("签到记录数和显示的表格行数不同！"), null));
                    }
                }
            }
        }


        private void btnGoBack_Click(object sender, EventArgs e)
        {
            // Both the header back button and the bottom button call this handler, and both
            // dispose the whole control.
            Dispose();
        }


        private void tbSearchInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == KeyChars.Enter)
            {
                lblSearch_Click(sender, e);
            }
        }

        private void lblSearch_Click(object sender, EventArgs e)
        {
            RefreshPage();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Both export buttons share one save dialog, so the second starts from the last chosen
            // file name. The false argument selects the plain export.
            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
                _presenter.DoExportScanLogs(this.saveFileDialog.FileName,false);
        }

        private void _presenter_OnExportScanLogCompleted(object sender, EventArgs e)
        {
            ShowMessage(SR.GetResource("导出成功！"), "提示");
        }

        private void btnExportNotRepeatLog_Click(object sender, EventArgs e) {
            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
                _presenter.DoExportNotRepeatScanLogs(this.saveFileDialog.FileName);
        }

        private void btnCreateReport_Click(object sender, EventArgs e)
        {
            // The format puts EventUri first and EventId second, giving
            // "{EventUri}/{EventId}/manage/signinStatistics".
            HttpHelper.OpenUrl(HttpHelper.Get31ValidPath(
                ApplicationFramework.CurrentUser.UserId,
                ApplicationFramework.CurrentEvent.EventId,
                string.Format("{1}/{0}/manage/signinStatistics",
                    ApplicationFramework.CurrentEvent.EventId,
                    SignIn.Framework.Builtin.Application.EventUri
               )));
        }

        private void cbSpots_SelectedIndexChanged(object sender, EventArgs e) {
            // A SelectedIndex of -1 means nothing is selected, so no query is built.
            if (this.cbSpots.SelectedIndex > -1)//用户已选择或输入内容
            {
                RefreshPage();
            }
        }

        private void cbDevices_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.cbDevices.SelectedIndex > -1)//用户已选择或输入内容
            {
                RefreshPage();
            }
        }

        private void lblRefresh_Click(object sender, EventArgs e) {
            // Reloads through the presenter, unlike the search button, which only rebuilds the
            // condition.
            _presenter.RefreshData();
        }

        private void tableJoinList_CellClick(object sender, DataGridViewCellEventArgs e) {
            
        }

        private void lblTotal_DoubleClick(object sender, EventArgs e) {
            // Double-clicking the total asks the presenter to recount, which comes back through
            // SignInJoinCount.
            this._presenter.RefreshSignInCount();
        }
    }
}
