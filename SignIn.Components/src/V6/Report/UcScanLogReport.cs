/*
 * Shows the scan logs of one event in a paged grid, with filters for spot type, spot group, spot,
 * keyword and time range, plus two exports, a web report and per-spot attendance counts. The
 * constructor checks the event, builds the base event condition, and wires the
 * ScanLogListPresenter and a BackgroundWorker. On Load the type and spot combos are bound and the
 * presenter caches attendees; its completion either selects the requested spot or loads all spots.
 * Each search rebuilds a FilterCondition from the current UI state and assigns it to the inherited
 * CurrentCondition, and DoBindEntites turns each returned page into grid rows by matching logs to
 * the cached Joins. Selecting a spot starts the worker, whose result places the expected and
 * not-yet-checked-in counts beside the checked-in total; clicking a count opens a UcSpotJoinsView
 * through the presenter's completion events.
 */
using SignIn.Common.Enums;
using static SignIn.Common.Enums.HYEnum;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.Components.BaseControls;
using SignIn.Components.UserRegion;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;

namespace SignIn.Components.V6.Report
{
    /// <summary>
    /// 扫描记录列表信息用户控件
    /// </summary>
    public class UcScanLogReport : TempUcScanLogReport
    {
        /// <summary>
        /// Event id from the constructor. It is used to fetch the event's spots and to build
        /// _currentCondition.
        /// </summary>
        private readonly long _currentEventId;
        /// <summary>
        /// Base event condition. Every query built by GetSearchFilterCondition includes it, except
        /// the one built when no real spot is listed. The constructor overwrites the null
        /// initializer.
        /// </summary>
        private readonly FilterCondition _currentCondition = null;
        /// <summary>
        /// Created with this control as its view. All data access, export, caching and the
        /// drill-down lists go through it.
        /// </summary>
        private readonly ScanLogListPresenter _presenter;
        /// <summary>
        /// All spots of the event, recycled ones included. Unrecycled spots feed the spot combo,
        /// and recycled ones are excluded from queries by NotEqual conditions. The constructor
        /// guarantees it is never null.
        /// </summary>
        private readonly IList<CLSpot> _eventSpots;
        /// <summary>
        /// Fetched in the constructor; a null result aborts construction.
        /// </summary>
        private readonly CLEvent _currentEvent;
        /// <summary>
        /// Groups picked in the group dialog, replaced only through ChangeSpotGroups. Null and
        /// empty both mean no group restriction on the spot list.
        /// </summary>
        private List<CLSpotGroup> _selectedSpotGroups;
        /// <summary>
        /// Spot to preselect once attendee caching finishes. Null means the page opens on all
        /// spots.
        /// </summary>
        private readonly CLSpot _displaySpot;

        /// <summary>
        /// A single worker is reused for count refreshes; RefreshUnsignInJoinCount guards it with
        /// IsBusy.
        /// </summary>
        private readonly BackgroundWorker _refreshUnsignInJoinCountWorker = new BackgroundWorker();

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="eventId">当前会议号</param>
        /// <param name="displaySpot">需要直接显示扫描记录的扫描点</param>
        public UcScanLogReport(long eventId, CLSpot displaySpot = null)
        {
            // Ids that are not positive are rejected before any presenter call. A positive id with
            // no matching event is rejected below.
            if (eventId <= 0)
            {
                // Thrown before InitializeComponent, so no controls or presenter exist yet for an
                // invalid id.
                throw new InvalidEventException(eventId);
            }
            // Stored before the condition and the spot lookup that both depend on it.
            this._currentEventId = eventId;
            // This event condition is added to every search, and records are shown newest first by
            // AddTime.
            this._currentCondition = FilterCondition.CreateFilterCondition("EventId", eventId);
            // Search conditions built later set their own AddTime ordering, so this ordering sits
            // on a nested condition.
            this._currentCondition.OrderBy = new OrderByCondition { OrderKeyName = "AddTime", OrderBy = OrderByType.Desc };
            // Must run before the presenter is created and ucPageMove is used, because it creates
            // every control, ucPageMove included.
            InitializeComponent();

            this._displaySpot = displaySpot;

            // The presenter receives this control as its view. Export and cache completions come
            // back through the two events subscribed next.
            this._presenter = new ScanLogListPresenter(this);
            this._presenter.OnExportScanLogCompleted += _presenter_OnExportScanLogCompleted;
            this._presenter.OnCacheJoinDataCompleted += _presenter_OnCacheJoinDataCompleted;
            // Paging control is pointed at this view so page changes reach the inherited list
            // logic.
            this.ucPageMove.CurrentView = this;

            // A null spot list is replaced with an empty one so the LINQ filters below never see
            // null.
            this._eventSpots = this._presenter.GetEventSpots(_currentEventId);
            // The presenter may return null, which is normalised here.
            if (this._eventSpots == null)
            {
                this._eventSpots = new List<CLSpot>();
            }

            // Looked up by the same id; no matching event means construction fails with the same
            // exception as a non-positive id.
            this._currentEvent = this._presenter.GetEvent(eventId);
            if (this._currentEvent == null)
            {
                throw new InvalidEventException(eventId);
            }

            // Worker handlers are attached once here. RefreshUnsignInJoinCount only starts runs
            // and never adds handlers.
            this._refreshUnsignInJoinCountWorker.DoWork += _refreshUnsignInJoinCountWorker_DoWork;
            this._refreshUnsignInJoinCountWorker.RunWorkerCompleted += _refreshUnsignInJoinCountWorker_RunWorkerCompleted;
            // Each of the three drill-down completions opens its own UcSpotJoinsView with a
            // different title.
            this._presenter.RefreshSpotUnsigninJoinsCompleted += _presenter_RefreshSpotUnsigninJoinsCompleted;
            this._presenter.RefreshSpotShouldSignInJoinsCompleted += _presenter_RefreshSpotShouldSignInJoinsCompleted;
            this._presenter.RefreshSpotSignInJoinsCompleted += _presenter_RefreshSpotSignInJoinsCompleted;
            // Repositions the three search panels whenever the top panel is resized.
            this.panelTop.SizeChanged += PanelTop_SizeChanged;
        }

        #region 事件

        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void UcScanLogList_Load(object sender, EventArgs e)
        {
            // The search combos must be bound before caching starts, because the cache-completed
            // handler reads cbSearchSpots.
            this.BuildSearchRegion();
            // The full spot list, recycled spots included, is passed for caching.
            // _presenter_OnCacheJoinDataCompleted runs when it finishes and performs the first
            // page load.
            this._presenter.DoCacheAllJoins(this._eventSpots);
        }

        /// <summary>
        /// 切换签到点类型
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void cbSearchSpotType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A type change clears the selected groups, since groups are offered filtered by type.
            // Rebuilding the spot list also replaces the current spot selection.
            ChangeSpotGroups(null);
        }

        /// <summary>
        /// 切换信息类别
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void cbSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handles the spot combo. It reloads only when a spot item is selected. The
            // counts panel is refreshed only here, so keyword and time changes leave the counts as
            // they were.
            if (this.cbSearchSpots.Visible)
            {
                if (this.cbSearchSpots.SelectedIndex > -1)
                {
                    this.RefreshPage();
                    // Runs after the page refresh is requested. The worker computes the counts for
                    // the newly selected spot in the background.
                    this.RefreshUnsignInJoinCount();
                }
            }
        }

        /// <summary>
        /// 点击搜索按钮
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void lblSearch_Click(object sender, EventArgs e)
        {
            // Every filter (keyword, spot, type, groups, time) is read fresh by
            // GetSearchFilterCondition, so this one call covers them all.
            this.RefreshPage();
        }

        /// <summary>
        /// 按下回车键进行搜索
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void tbSearchInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the keyword box runs the same search as clicking the search label.
            if (e.KeyChar == KeyChars.Enter)
            {
                this.lblSearch_Click(sender, e);
            }
        }

        /// <summary>
        /// 导出扫描记录
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Only OK starts an export; cancelling the dialog does nothing. Both export buttons
            // share this dialog, so the last chosen file name is offered again.
            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path goes to the presenter. Success is reported through
                // OnExportScanLogCompleted, subscribed in the constructor.
                this._presenter.DoExportScanLogs(this.saveFileDialog.FileName, false);
            }
        }

        /// <summary>
        /// 扫描记录导出完成
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void _presenter_OnExportScanLogCompleted(object sender, EventArgs e)
        {
            // Runs when the presenter raises its export-completed event; the message text is
            // localised through SR.
            ShowMessage(SR.GetResource("导出成功！"), "提示");
        }

        /// <summary>
        /// 导出扫描记录(不重复数据)
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnExportNotRepeatLog_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Uses the same shared dialog as the plain export. Only the presenter call
                // differs.
                this._presenter.DoExportNotRepeatScanLogs(this.saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// 生成报表
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void btnCreateReport_Click(object sender, EventArgs e)
        {
            // The report URL is built from ApplicationFramework.CurrentEvent, not from the event
            // id this control was created with.
            HttpHelper.OpenUrl(HttpHelper.Get31ValidPath(ApplicationFramework.CurrentUser.UserId, ApplicationFramework.CurrentEvent.EventId, $"{Framework.Builtin.Application.EventUri}/{ApplicationFramework.CurrentEvent.EventId}/manage/signinStatistics"));
        }

        /// <summary>
        /// 鼠标进入刷新按钮
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void lblRefresh_MouseEnter(object sender, EventArgs e)
        {
            // The hover image changes only when not running as a client and not offline; otherwise
            // the refresh label keeps its normal image.
            if (ApplicationFramework.CurrentParameter.IdentityType != RunIdentityType.Client && ApplicationFramework.CurrentParameter.NetworkState != RunNetworkState.Offline)
            {
                // Switches to the active refresh icon while hovered.
                this.lblRefresh.Image = Properties.Resources.Selectsession_icon_refresh_active;
            }
        }

        /// <summary>
        /// 鼠标移出刷新按钮
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void lblRefresh_MouseLeave(object sender, EventArgs e)
        {
            // Same condition as MouseEnter, so the normal icon is restored only when the hover
            // icon could have been set.
            if (ApplicationFramework.CurrentParameter.IdentityType != RunIdentityType.Client && ApplicationFramework.CurrentParameter.NetworkState != RunNetworkState.Offline)
            {
                this.lblRefresh.Image = Properties.Resources.Selectsession_icon_refresh;
            }
        }

        /// <summary>
        /// 点击刷新按钮，刷新数据
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void lblRefresh_Click(object sender, EventArgs e)
        {
            // Only asks the presenter to refresh; this handler does not rebuild the query or the
            // grid itself.
            this._presenter.RefreshData();
        }

        #endregion

        #region 页面数据加载

        /// <summary>
        /// 数据缓存完后，刷新界面数据
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void _presenter_OnCacheJoinDataCompleted(object sender, EventArgs e)
        {
            // Setting SelectedValue raises SelectedIndexChanged, whose handler reloads the page
            // and counts. That handler only refreshes when an item ends up selected, so an id that
            // is not listed loads nothing here.
            if (this._displaySpot != null)
            {
                this.cbSearchSpots.SelectedValue = this._displaySpot.SpotId;
            }
            else
            {
                // With no display spot, the page loads with the current spot combo selection,
                // normally the placeholder meaning all listed spots. This path does not refresh
                // the counts panel.
                this.RefreshPage();
            }
        }

        /// <summary>
        /// 刷新页面显示数据
        /// </summary>
        private void RefreshPage()
        {
            // Builds a new condition from the current UI state on every call and assigns it to the
            // inherited CurrentCondition.
            this.CurrentCondition = GetSearchFilterCondition();
        }

        /// <summary>
        /// 组织搜索区域
        /// </summary>
        private void BuildSearchRegion()
        {
            // BindSpotType must run first, because BuildSpots unboxes
            // cbSearchSpotType.SelectedValue as an int.
            this.BindSpotType();
            this.BuildSpots();
        }

        /// <summary>
        /// 构造签到点列表
        /// </summary>
        private void BuildSpots()
        {
            // This direct unbox requires the type list to be bound; a null SelectedValue throws.
            int spotTypeVal = (int)cbSearchSpotType.SelectedValue;
            // Recycled spots never reach the combo, whatever type or group is chosen.
            List<CLSpot> spots = this._eventSpots.Where(t => t.IsRecycled == false).ToList();
            // -1 is the 全部 entry added by BindSpotType, which means no type filter.
            if (spotTypeVal != -1)
            {
                // The combo value is an int, so it is cast back to the enum before comparing with
                // each spot's SpotType.
                ScanSpotType tspotType = (ScanSpotType)spotTypeVal;
                Func<CLSpot, bool> filter = t => t.SpotType == tspotType;
                // Picking the InOut type also lists Return spots. cbxSelGroups_Click applies the
                // same rule to groups.
                if (tspotType == ScanSpotType.InOut)
                {
                    filter = t => t.SpotType == tspotType || t.SpotType == ScanSpotType.Return;
                }
                // For example, with type Check only Check spots remain; with InOut, both InOut and
                // Return spots remain.
                spots = spots.Where(filter).ToList();
            }

            // Selected groups narrow the list to the union of their spot ids. A null or empty
            // selection applies no group restriction.
            if (_selectedSpotGroups != null && _selectedSpotGroups.Count > 0)
            {
                // For example, groups holding spot ids {1,2} and {2,5} give [1,2,2,5]. Duplicates
                // are harmless because only Contains is used, and spot 3 is dropped.
                List<long> spotIdList = new List<long>();
                _selectedSpotGroups.ForEach(t => { spotIdList.AddRange(t.SpotIdList); });
                spots = spots.Where(t => spotIdList.Contains(t.SpotId)).ToList();
            }

            // The placeholder at index 0 with SpotId -1 is relied on elsewhere.
            // GetSearchFilterCondition treats Count <= 1 as "no spots" and SpotId -1 as "all
            // spots". The drill-down clicks reject ids that are not positive.
            spots.Insert(0, new CLSpot { Title = SR.GetResource("--请选择--"), SpotId = -1 });

            // DisplayMember and ValueMember are set before DataSource so the new list binds with
            // Title shown and SpotId as the value.
            this.cbSearchSpots.DisplayMember = "Title";
            this.cbSearchSpots.ValueMember = "SpotId";
            // Assigning DataSource replaces the items, so any earlier spot selection is lost. The
            // SpotId of the item now selected is what cbSearchSpots.SelectedValue returns.
            this.cbSearchSpots.DataSource = spots;
        }

        /// <summary>
        /// 绑定签到点类别
        /// </summary>
        private void BindSpotType()
        {
            // This removes the design-time placeholder items before the typed list is bound. Value
            // -1 means all types.
            this.cbSearchSpotType.Items.Clear();
            // Property names here must match the anonymous objects below, which expose Value and
            // Text.
            this.cbSearchSpotType.DisplayMember = "Text";
            this.cbSearchSpotType.ValueMember = "Value";
            List<object> datasource = new List<object>();
            // The all-types entry carries -1, which BuildSpots and cbxSelGroups_Click treat as no
            // type filter.
            datasource.Add(new { Value = -1, Text = SR.GetResource("全部") });
            // Four concrete types are offered. Return is not listed by itself; it is included
            // whenever InOut is chosen.
            datasource.Add(new { Value = (int)ScanSpotType.Check, Text = SR.GetResource(ScanSpotType.Check.ToString()) });
            datasource.Add(new { Value = (int)ScanSpotType.InOut, Text = SR.GetResource(ScanSpotType.InOut.ToString()) });
            datasource.Add(new { Value = (int)ScanSpotType.FullCheck, Text = SR.GetResource(ScanSpotType.FullCheck.ToString()) });
            datasource.Add(new { Value = (int)ScanSpotType.Exit, Text = SR.GetResource(ScanSpotType.Exit.ToString()) });
            // After binding, SelectedValue is an int (or -1). BuildSpots and cbxSelGroups_Click
            // unbox it directly.
            this.cbSearchSpotType.DataSource = datasource;
        }

        /// <summary>
        /// 绑定选中分组
        /// </summary>
        private void BindSpotGroups()
        {
            // Full comma-separated group text, used as the tooltip and as the source of the
            // shortened label.
            var groupNames = string.Empty;
            // Ends up as the label text: either the placeholder or a possibly shortened copy of
            // groupNames.
            var toolTipNames = string.Empty;
            if (_selectedSpotGroups != null)
            {
                foreach (var spotGroup in _selectedSpotGroups)
                {
                    // GroupId -1 shows as 全部 followed by the spot type, and 0 appends the type in
                    // parentheses. Any other id shows the name alone.
                    if (spotGroup.GroupId == -1)
                    {
                        // GroupId -1 entries show 全部 followed by the spot type name.
                        groupNames += SR.GetResource("全部") + spotGroup.SpotType.ToString() + ",";
                    }
                    else if (spotGroup.GroupId == 0)
                    {
                        groupNames += spotGroup.Name + "(" + spotGroup.SpotType.ToString() + "),";
                    }
                    else
                    {
                        groupNames += spotGroup.Name + ",";
                    }
                }
            }
            // Also true for an empty list, so zero groups and a null selection display the same
            // placeholder.
            if (string.IsNullOrEmpty(groupNames))
            {
                // With no groups, the tooltip and the label both show the placeholder.
                toolTipNames = groupNames = SR.GetResource("--请选择签到分组--");
            }
            else
            {
                // Removes the trailing comma left by the loop above.
                groupNames = groupNames.TrimEnd(',');
                // The label text is measured at every third character (i = 0, 3, 6, ...). Once it
                // is wider than the label minus 20 px, the last 3 characters become "...". For
                // example, if the first 10 characters are measured too wide at i = 9, the label
                // shows 7 characters plus "...". The full text stays in the tooltip.
                for (int i = 0; i < groupNames.Length; i++)
                {
                    // Builds the label text one character at a time, so the measurement below sees
                    // the growing prefix.
                    toolTipNames += groupNames[i];
                    if (i % 3 == 0)
                    {
                        // A new Graphics is created for each measurement. Only every third prefix
                        // is measured, so the text can overrun the limit by up to two characters
                        // before the check catches it.
                        if (this.lblSelectSpotGroups.CreateGraphics().MeasureString(toolTipNames, lblSelectSpotGroups.Font).Width > lblSelectSpotGroups.Width - 20)
                        {
                            // Short prefixes of three characters or fewer are kept as they are,
                            // with no ellipsis.
                            if (toolTipNames.Length > 3)
                            {
                                toolTipNames = toolTipNames.Substring(0, toolTipNames.Length - 3) + "...";
                            }
                            // Measuring stops at the first overflow. If the whole text fits, the
                            // loop copies it completely.
                            break;
                        }
                    }
                }
            }

            // The tooltip always receives the full, untruncated group text.
            this.toolTip.SetToolTip(this.lblSelectSpotGroups, groupNames);
            // The label shows the placeholder, the full text, or the shortened text ending in
            // "...".
            this.lblSelectSpotGroups.Text = toolTipNames;
        }

        /// <summary>
        /// 根据搜索界面输入的搜索内容，构造数据库查询条件
        /// </summary>
        /// <returns>搜索条件</returns>
        private FilterCondition GetSearchFilterCondition()
        {
            // Starts empty; each active filter below adds one sub-condition.
            FilterCondition result = new FilterCondition();
            // Only the "--请选择--" placeholder is listed, because no unrecycled spot passes the type
            // and group filters. The query then keys on the placeholder id -1 alone, without the
            // event condition or ordering.
            if (this.cbSearchSpots.Items.Count <= 1)
            {
                // SpotId -1 is the placeholder id, so this query does not match a real spot.
                result = FilterCondition.CreateFilterCondition("SpotId", -1);
                return result;
            }

            // 添加基本条件
            result.SubFilterConditions.Add(_currentCondition);

            // 根据报名信息构造搜索条件
            FilterCondition joinSearchCondition = BuildQuickSearchFilterCondition();
            // Null means there is no keyword, or there are no cached attendees to match it
            // against.
            if (joinSearchCondition != null)
            {
                result.SubFilterConditions.Add(joinSearchCondition);
            }

            // 构造签到点搜索条件
            CLSpot selectSpot = this.cbSearchSpots.SelectedItem as CLSpot;
            // The placeholder (id -1), or no selection at all, falls through to the all-spots
            // branch.
            if (selectSpot != null && selectSpot.SpotId != -1)
            {
                // A single real spot replaces the list of listed spots entirely.
                result.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId", selectSpot.SpotId));
            }
            else // 全部签到点
            {
                // For "all spots", the query is limited to the spots currently listed, which
                // already reflect the type and group filters. Each listed spot is OR-ed in by id.
                // The placeholder is skipped because its id is -1.
                var spotIdCondition = FilterCondition.CreateFilterCondition("SpotId", "0", FilterCompareType.GreaterThan);
                // Walks the combo items, which still reflect the current type and group filters.
                foreach (var t in this.cbSearchSpots.Items)
                {
                    var item = t as CLSpot;
                    // The placeholder is skipped, as is any item that is not a CLSpot.
                    if (item != null && item.SpotId > 0)
                    {
                        spotIdCondition.SubFilterConditions.Add(
                            FilterCondition.CreateFilterCondition("SpotId", item.SpotId, FilterCompareType.Equal,
                                FilterLogicType.Or));
                    }
                }
                // For example, listed spots 3 and 8 add SpotId = 3 Or SpotId = 8 under a SpotId >
                // 0 parent.
                result.SubFilterConditions.Add(spotIdCondition);
            }

            // 删除、非删除类条件
            var deletedSpots = this._eventSpots.Where(t => t.IsRecycled == true).ToList();
            if (deletedSpots.Any())
            {
                FilterCondition deleteSpots = new FilterCondition { LogicType = FilterLogicType.And };
                foreach (CLSpot deletedSpot in deletedSpots)
                {
                    // For example, recycled spots 7 and 9 add SpotId != 7 And SpotId != 9.
                    deleteSpots.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId", deletedSpot.SpotId, FilterCompareType.NotEqual));
                }
                result.SubFilterConditions.Add(deleteSpots);
            }

            // 增加时间限制
            if (!_isAllTime && _startTime.HasValue && _endTime.HasValue && _endTime >= _startTime)
            {
                var timeSection = new FilterCondition { LogicType = FilterLogicType.And };
                // Both bounds are inclusive. lblSignInTime_Click trims them to whole minutes
                // before they reach this point.
                timeSection.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("AddTime", _startTime.Value, FilterCompareType.GreaterThanOrEqual));
                timeSection.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("AddTime", _endTime.Value, FilterCompareType.LessThanOrEqual));
                result.SubFilterConditions.Add(timeSection);
            }

            // Newest logs come first, the same ordering as the base event condition.
            result.OrderBy = new OrderByCondition { OrderKeyName = "AddTime", OrderBy = OrderByType.Desc };

            return result;
        }

        /// <summary>
        /// 构造搜索帮助条件
        /// </summary>
        /// <returns>搜索帮助条件</returns>
        private FilterCondition BuildQuickSearchFilterCondition()
        {
            // Surrounding spaces are trimmed, so a keyword of blanks alone means no keyword
            // filter.
            string searchContent = this.tbSearchInput.Text.Trim();
            // When the attendee cache is null or empty, the keyword is ignored and the full list
            // is shown.
            if (!string.IsNullOrEmpty(searchContent) && this.Joins != null && this.Joins.Any())
            {
                // Eight attendee fields are tested with Like, which is case-sensitive. Any match
                // selects the attendee; only its three ids are kept.
                var uuIDS = Joins.Where(t => Like(t.RealName, searchContent) || Like(t.Mobile, searchContent)
                || Like(t.Company, searchContent) || Like(t.TrackingCode, searchContent) || Like(t.IdCardNo, searchContent)
                || Like(t.FullPY, searchContent) || Like(t.Email, searchContent) || Like(t.SignInCode, searchContent))
                    .Select(t => new { uuid = t.uuid,JoinId = t.JoinId,LocalId = t.LocalId }).ToList();

                if (uuIDS.Any())
                {
                    // Holds one Or group per matching attendee; FilterCondition decides how the
                    // And-typed parent combines them.
                    var result = new FilterCondition { LogicType = FilterLogicType.And };
                    foreach (var item in uuIDS)
                    {
                        // Each matching attendee adds one group that matches a log by UUId or
                        // JoinId. CLJoinId is added only when the attendee has a positive LocalId,
                        // following the same fallback order used when binding rows.
                        var searchCondition = new FilterCondition { LogicType = FilterLogicType.Or };
                        // The UUId and JoinId conditions are always added, even when an id is
                        // empty or zero.
                        searchCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("UUId", item.uuid, FilterCompareType.Equal, FilterLogicType.Or));
                        searchCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("JoinId", item.JoinId, FilterCompareType.Equal, FilterLogicType.Or));
                        if (item.LocalId > 0)
                        {
                            searchCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("CLJoinId", item.LocalId, FilterCompareType.Equal, FilterLogicType.Or));
                        }
                        result.SubFilterConditions.Add(searchCondition);
                    }
                    return result;
                }
                // A keyword that matches no attendee still has to narrow the query. Returning null
                // here would drop the keyword and list every record, so the condition is keyed on
                // a freshly generated GUID instead.
                return FilterCondition.CreateFilterCondition("UUId", Guid.NewGuid().ToString());
            }
            // No keyword filter applies.
            return null;
        }

        /// <summary>
        /// A case-sensitive substring match where a null or empty source never matches a non-empty
        /// keyword. Two empty values count as a match, but callers here always pass a non-empty
        /// trimmed keyword.
        /// </summary>
        private bool Like(string source, string keyword)
        {
            return (string.IsNullOrEmpty(source) && string.IsNullOrEmpty(keyword))
                || (!string.IsNullOrEmpty(source) && source.Contains(keyword));
        }

        #endregion

        #region 数据解析绑定

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="entites">实体集合</param>
        protected override void DoBindEntites(IList<CLScanLog> entites)
        {
            // The grid is cleared on every bind. An empty or null page leaves it empty without
            // building columns.
            this.ucPageMove.RefreshPageMove();
            // Rows are cleared before the empty check, so an empty page leaves an empty grid.
            this.tableJoinList.Rows.Clear();
            if (entites != null && entites.Count > 0)
            {
                // Matched attendees in row order. The binder is given this list, and rows are
                // addressed by its indices.
                var itemSource = new List<CLEventUserJoin>();
                // Maps each log index to its grid row, or to -1 when no attendee matched. For
                // example, logs 0, 1 and 2 where log 1 is unmatched give {0:0, 1:-1, 2:1}.
                var joinRowMapping = new Dictionary<int, int>();
                for (int i = 0; i < entites.Count; i++)
                {
                    joinRowMapping.Add(i, -1);
                    // If the cache is null or empty, every log stays at -1 and is only logged
                    // below.
                    if (Joins != null && Joins.Any())
                    {
                        // The attendee is looked up by uuid first, then by JoinId, then by LocalId
                        // against CLJoinId. The last two are tried only for positive ids. Two logs
                        // for the same attendee add that attendee twice and so get two rows.
                        var item = Joins.FirstOrDefault(t => t.uuid == entites[i].UUId);
                        if (item == null && entites[i].JoinId > 0)
                        {
                            item = Joins.FirstOrDefault(t => t.JoinId == entites[i].JoinId);
                        }
                        if (item == null && entites[i].CLJoinId > 0)
                        {
                            item = Joins.FirstOrDefault(t => t.LocalId == entites[i].CLJoinId);
                        }

                        if (item != null)
                        {
                            itemSource.Add(item);
                            // Points the log at the row index that the binder is expected to
                            // create for this attendee.
                            joinRowMapping[i] = itemSource.Count - 1;
                        }
                    }
                }

                // The SignInTime field is replaced at the same index with a copy relabelled
                // 首次签到时间. It keeps SortId, so the sort below leaves it in place.
                var fields = ApplicationFramework.CurrentEvent.GetCurrentFields(0, false).ToList();
                // Only the SignInTime field is relabelled; all other fields keep their names.
                var joinTimeField = fields.FirstOrDefault(t => t.FieldName == "SignInTime");
                if (null != joinTimeField)
                {
                    var fieldIndex = fields.IndexOf(joinTimeField);
                    // Remove then Insert at the saved index keeps the field's position in the
                    // list.
                    fields.Remove(joinTimeField);
                    var firstScanTime = new CLEventUserJoinField
                    {
                        FieldName = joinTimeField.FieldName,
                        DisplayName = SR.GetResource("首次签到时间"),
                        SortId = joinTimeField.SortId,
                        FieldType = joinTimeField.FieldType,
                        FieldId = joinTimeField.FieldId
                    };
                    fields.Insert(fieldIndex, firstScanTime);
                }

                // Fields are sorted by SortId before binding. joinRowMapping assumes the binder
                // creates rows in itemSource order.
                EventJoinDataGridViewDataBinder binder = new EventJoinDataGridViewDataBinder(this.tableJoinList, itemSource, fields.OrderBy(t => t.SortId).ToList());
                int index = 0;
                // These column indices 0..7 must stay in the same order as the cell writes in the
                // loop below; change both together.
                binder.AddSpecColumn(index++, this.colSelecte, false);
                binder.AddSpecColumn(index++, this.SpotName, "");
                binder.AddSpecColumn(index++, this.ScanCount, "--");
                binder.AddSpecColumn(index++, this.ScanTime, "");
                binder.AddSpecColumn(index++, this.DeviceName, "");
                binder.AddSpecColumn(index++, this.SignInDirection, "");
                binder.AddSpecColumn(index++, this.FromType, "");
                // The last column uses index without incrementing, so index ends at 7.
                binder.AddSpecColumn(index, this.Remark, "");
                binder.Bind();

                for (int i = 0; i < entites.Count; i++)
                {
                    var scanLog = entites[i];
                    // Looked up among all event spots, recycled ones included. A log whose spot is
                    // unknown shows a blank spot name.
                    var spot = this._eventSpots.FirstOrDefault(t => t.SpotId == scanLog.SpotId);

                    int rowIndex = joinRowMapping[i];
                    if (rowIndex >= 0)
                    {
                        index = 0;
                        // The selection checkbox is reset to unchecked on every bind.
                        this.tableJoinList.Rows[rowIndex].Cells[index++].Value = false;
                        this.tableJoinList.Rows[rowIndex].Cells[index++].Value = spot != null ? spot.Title : "";
                        // A missing or non-positive count shows "--" for Check spots and "1" for
                        // every other spot, including unknown ones.
                        this.tableJoinList.Rows[rowIndex].Cells[index++].Value = scanLog.ScanCounting <= 0 ? (spot != null && spot.SpotType == ScanSpotType.Check ? "--" : "1") : scanLog.ScanCounting.ToString();
                        // The scan time uses the shared default date-time format from
                        // DefaultValueConstants.
                        this.tableJoinList.Rows[rowIndex].Cells[index++].Value = scanLog.AddTime.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
                        this.tableJoinList.Rows[rowIndex].Cells[index++].Value = scanLog.DeviceCode;
                        // Any direction other than Exit is shown as 进入.
                        this.tableJoinList.Rows[rowIndex].Cells[index++].Value = scanLog.Direction == Entity.SignInDirection.Exit ? SR.GetResource("离开") : SR.GetResource("进入");
                        this.tableJoinList.Rows[rowIndex].Cells[index++].Value = SR.GetResource(scanLog.GetSignFromTypeName());
                        this.tableJoinList.Rows[rowIndex].Cells[index].Value = scanLog.Remark;
                        // The row's Tag keeps the CLScanLog behind it, so code that works on grid
                        // rows can reach the log.
                        this.tableJoinList.Rows[rowIndex].Tag = scanLog;
                    }
                    else
                    {
                        // A log with no matching attendee gets no row and is only logged.
                        Common.Logger.Error(new SignInBaseException(SR.GetResource("签到记录数和显示的表格行数不同！")));
                    }
                }
            }
        }

        #region 客户端和工作站应签到人数等汇总区域控制……..

        #region 总计已签到区

        /// <summary>
        /// 已签到人数
        /// </summary>
        public override long SignInJoinCount
        {
            get
            {
                // Reads straight through to the base value; only the setter adds behaviour.
                return base.SignInJoinCount;
            }
            set
            {
                // The base value is stored before the labels are updated.
                base.SignInJoinCount = value;

                this.SafeRunMethod(() =>
                {
                    // The total label is resized before the layout below reads its width.
                    this.lblSignInTotal.Text = value.ToString();

                    // This right-aligns the total in panelTotal, with the count 50 px right of its
                    // title and panelUnsignin just left of the title. With panelTotal 275, title
                    // 56 and count 15, width = 61, so the title X is 214, the count X is 264, and
                    // panelUnsignin X is 214 - 305 = -91.
                    int width = this.lblSignInTotalTitle.Width + this.lblSignInTotal.Width - 10;
                    this.lblSignInTotalTitle.Location = new Point(this.panelTotal.Width - width, this.lblSignInTotalTitle.Location.Y);
                    this.lblSignInTotal.Location = new Point(this.lblSignInTotalTitle.Location.X + 50, this.lblSignInTotal.Location.Y);
                    this.panelUnsignin.Location = new Point(this.lblSignInTotalTitle.Location.X - this.panelUnsignin.Width, this.panelUnsignin.Location.Y);
                });
            }
        }

        /// <summary>
        /// 双击刷新已签到总数
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void lblTotal_DoubleClick(object sender, EventArgs e)
        {
            // Asks the presenter to recount the checked-in total. A double-click on the label also
            // raises Click first, so lblSignInTotal_Click runs too.
            this._presenter.RefreshSignInCount();
        }

        /// <summary>
        /// Drill-down lists need a real spot. The placeholder and an empty selection show an error
        /// instead.
        /// </summary>
        private void lblSignInTotal_Click(object sender, EventArgs e)
        {
            var spot = this.cbSearchSpots.SelectedItem as CLSpot;
            if (spot != null && spot.SpotId > 0)
            {
                // The list is loaded by the presenter and shown in
                // _presenter_RefreshSpotSignInJoinsCompleted.
                this._presenter.RefreshSpotSignInJoins(spot);
            }
            else
            {
                // Also reached when the spot combo holds the placeholder, meaning all spots.
                ShowError(SR.GetResource("请选择一个有效的签到点！"), "错误");
            }
        }

        /// <summary>
        /// 已签到人员刷新完毕
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void _presenter_RefreshSpotSignInJoinsCompleted(object sender, Framework.EventArgs.RefreshSpotJoinsComplatedEventArgs e)
        {
            // A new list view is built on each completion for the spot and joins carried by the
            // event args.
            var ucSignInList = new Components.UserRegion.SignInRegion.UcSpotJoinsView(e.Spot, e.Joins, SR.GetResource("已签到"));
            // OwnerContainer decides where the view is shown; this control only hands it over.
            this.OwnerContainer.Show(ucSignInList);
        }

        #endregion

        #region 未签到区

        /// <summary>
        /// 刷新签到点未签到人员数量
        /// </summary>
        private void RefreshUnsignInJoinCount()
        {
            // A request made while the worker is busy is dropped, so the counts can lag a quick
            // spot change. SelectedItem is passed as the argument so DoWork never reads the combo
            // from the background thread.
            if (!this._refreshUnsignInJoinCountWorker.IsBusy)
            {
                this._refreshUnsignInJoinCountWorker.RunWorkerAsync(this.cbSearchSpots.SelectedItem);
            }
        }

        /// <summary>
        /// 刷新签到点未签到人员数量
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void _refreshUnsignInJoinCountWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument is the combo's SelectedItem. Anything other than a CLSpot becomes null
            // here.
            var spot = e.Argument as CLSpot;
            // Counts are produced only for a real spot of type Return, FullCheck, InOut or Check.
            // The placeholder, Exit spots and any other type yield null, which hides the panel.
            if (spot == null || spot.SpotId <= 0 || (spot.SpotType != ScanSpotType.Return && spot.SpotType != ScanSpotType.FullCheck && spot.SpotType != ScanSpotType.InOut && spot.SpotType != ScanSpotType.Check))
            {
                e.Result = null;
            }
            else
            {
                SpotSignInCountInfo info = new SpotSignInCountInfo();
                // Both presenter calls run on the worker thread.
                info.UnsignInJoinCount = this._presenter.GetSpotUnsignInJoinCount(spot.SpotId);
                info.ShouldSignInJoinCount = this._presenter.GetSpotShouldSignInJoinCount(spot.SpotId);
                // The result is read in RunWorkerCompleted.
                e.Result = info;
            }
        }

        private void _refreshUnsignInJoinCountWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed run is treated like an unsupported spot: the panel is hidden and the
            // exception is not rethrown.
            SpotSignInCountInfo info = e.Error == null ? e.Result as SpotSignInCountInfo : null;
            if (info == null)
            {
                // Hidden for no result, the placeholder, Exit spots and failed runs.
                panelUnsignin.Visible = false;
            }
            else
            {
                // The count text is set first so the width below uses the new label size.
                this.lblUnsignInJoinCount.Text = info.UnsignInJoinCount.ToString();
                // With panel width 305, title 56 and count 15: width is 61, the title X is 305 -
                // 61 - 15 = 229 and the count X is 279.
                int width = this.lblUnsigninTitle.Width + this.lblUnsignInJoinCount.Width - 10;
                // Same layout inside panelUnsignin, 15 px in from its right edge. The expected
                // count and title are then chained leftward from the not-yet-checked-in title.
                this.lblUnsigninTitle.Location = new Point(this.panelUnsignin.Width - width - 15, this.lblUnsigninTitle.Location.Y);
                this.lblUnsignInJoinCount.Location = new Point(this.lblUnsigninTitle.Location.X + 50, this.lblUnsignInJoinCount.Location.Y);

                this.lblShouldSignInCount.Text = info.ShouldSignInJoinCount.ToString();
                // Continuing the example: the expected count X is 229 - 15 - 5 = 209.
                lblShouldSignInCount.Location = new Point(lblUnsigninTitle.Location.X - lblShouldSignInCount.Width - 5, lblShouldSignInCount.Location.Y);
                // The expected title X is 209 - 56 + 5 = 158, overlapping the count by 5 px.
                lblShouldSignInTitle.Location = new Point(lblShouldSignInCount.Location.X - lblShouldSignInTitle.Width + 5, lblShouldSignInTitle.Location.Y);
                // The panel is shown only after all positions are set.
                this.panelUnsignin.Visible = true;

                // The checked-in label is compared as text with expected minus not-yet-checked-in.
                // For example, expected 120 and unchecked 20 give 100; a label showing 98 gets the
                // conflict tooltip.
                long COUNT = info.ShouldSignInJoinCount - info.UnsignInJoinCount;
                // The comparison uses the label's current text, so it depends on SignInJoinCount
                // having been set.
                if (this.lblSignInTotal.Text != COUNT.ToString())
                {
                    this.toolTip.SetToolTip(this.lblSignInTotal, SR.GetResource("当前已签到数据可能存在于当前设置的应签到人员名单冲突！"));
                    this.toolTip.SetToolTip(this.lblSignInTotalTitle, SR.GetResource("当前已签到数据可能存在于当前设置的应签到人员名单冲突！"));
                }
                else
                {
                    // Empty tooltips clear an earlier conflict warning when the numbers agree
                    // again.
                    this.toolTip.SetToolTip(this.lblSignInTotal, "");
                    this.toolTip.SetToolTip(this.lblSignInTotalTitle, "");
                }
            }
        }

        private void lblUnsignInJoinCount_Click(object sender, EventArgs e)
        {
            // Same rule as lblSignInTotal_Click: a real spot must be selected.
            var spot = this.cbSearchSpots.SelectedItem as CLSpot;
            if (spot != null && spot.SpotId > 0)
            {
                // The list arrives later through _presenter_RefreshSpotUnsigninJoinsCompleted.
                this._presenter.RefreshSpotUnsignInJoins(spot);
            }
            else
            {
                ShowError(SR.GetResource("请选择一个有效的签到点！"), "错误");
            }
        }

        /// <summary>
        /// 未签到人员刷新完毕
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void _presenter_RefreshSpotUnsigninJoinsCompleted(object sender, Framework.EventArgs.RefreshSpotJoinsComplatedEventArgs e)
        {
            // Same as the checked-in list, titled 未签到.
            var ucSignInList = new Components.UserRegion.SignInRegion.UcSpotJoinsView(e.Spot, e.Joins, SR.GetResource("未签到"));
            this.OwnerContainer.Show(ucSignInList);
        }

        #endregion

        #region 应签到区

        /// <summary>
        /// 应签到人员
        /// </summary>
        private void lblShouldSignInCount_Click(object sender, EventArgs e)
        {
            // Both the expected count and its title are wired to this handler.
            var spot = this.cbSearchSpots.SelectedItem as CLSpot;
            if (spot != null && spot.SpotId > 0)
            {
                // The list arrives later through _presenter_RefreshSpotShouldSignInJoinsCompleted.
                this._presenter.RefreshSpotShouldSignInJoins(spot);
            }
            else
            {
                ShowError(SR.GetResource("请选择一个有效的签到点！"), "错误");
            }
        }

        private void _presenter_RefreshSpotShouldSignInJoinsCompleted(object sender, Framework.EventArgs.RefreshSpotJoinsComplatedEventArgs e)
        {
            // Same as the other lists, titled 应签到.
            var ucSignInList = new Components.UserRegion.SignInRegion.UcSpotJoinsView(e.Spot, e.Joins, SR.GetResource("应签到"));
            this.OwnerContainer.Show(ucSignInList);
        }

        #endregion

        #endregion

        /// <summary>
        /// Starts true, so no time filter applies until a range is chosen.
        /// </summary>
        private bool _isAllTime = true;
        /// <summary>
        /// Null until the time dialog returns a start; stored trimmed to whole minutes.
        /// </summary>
        private DateTime? _startTime;
        /// <summary>
        /// Null until the time dialog returns an end; stored trimmed to whole minutes.
        /// </summary>
        private DateTime? _endTime;
        private void lblSignInTime_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current range; it is given the trimmed values from the
            // previous pick.
            var frmTime = new Components.UserRegion.SignInRegion.FrmSelectSignInTime(_startTime, _endTime);
            // Only OK applies the new range; any other result leaves filters and labels unchanged.
            if (FrmProgress.ShowAnyForm(this.ParentForm, frmTime, DialogResult.None) == DialogResult.OK)
            {
                _startTime = frmTime.StartTime;
                _endTime = frmTime.EndTime;
                // All three values come from the dialog together, so IsAll overrides whatever
                // times it returned.
                _isAllTime = frmTime.IsAll;

                // When IsAll is false, the dialog must return both times; otherwise .Value throws
                // InvalidOperationException. The label uses the short 12-hour "M/d h:m" form, and
                // the tooltip shows the full 24-hour form.
                lblSignInTime.Text = !_isAllTime ? string.Format("{0}-{1}", _startTime.Value.ToString("M/d h:m"), _endTime.Value.ToString("M/d h:m")) : SR.GetResource("全部时间");
                toolTip.SetToolTip(this.lblSignInTime, !_isAllTime ? string.Format(SR.GetResource("当前选中时间：{0}-{1}"), _startTime.Value.ToString("yyyy/MM/dd HH:mm"), _endTime.Value.ToString("yyyy/MM/dd HH:mm")) : SR.GetResource("请点击选中时间"));

                // Seconds and milliseconds are cut only after the label text is built. For
                // example, an end of 10:15:40.250 becomes 10:15:00.000. The filter uses
                // LessThanOrEqual, so a scan at 10:15:20 falls outside that range.
                if (_startTime.HasValue)
                {
                    _startTime = _startTime.Value.AddSeconds(-_startTime.Value.Second).AddMilliseconds(-_startTime.Value.Millisecond);
                }

                if (_endTime.HasValue)
                {
                    _endTime = _endTime.Value.AddSeconds(-_endTime.Value.Second).AddMilliseconds(-_endTime.Value.Millisecond);
                }

                // The page reloads with the new range. The counts panel is not refreshed here.
                RefreshPage();
            }
        }

        /// <summary>
        /// Top区域大小变化时改变搜索区域显示位置
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event argument</param>
        private void PanelTop_SizeChanged(object sender, EventArgs e)
        {
            // When maximized, all three panels go on one row at Y = 20, but only if they fit the
            // top panel's width; otherwise the layout is left unchanged. When not maximized, they
            // stack from Y = 1. The Top checks stop repeated SizeChanged events from redoing the
            // layout.
            if (ApplicationFramework.FormMain.WindowState == FormWindowState.Maximized)
            {
                // Already on the single row, so repeated resize events change nothing.
                if (this.panelSearchType.Top == 20) return;

                // With the designer sizes this is 372 - 20 + 735 = 1087, so the one-row layout
                // needs a top panel wider than 1087 px.
                if ((this.panelRefresh.Right - this.panelSearch.Left + this.panelSearchType.Right) < this.panelTop.Width)
                {
                    // The type panel keeps its X and moves to the row; the search panel follows
                    // directly after it.
                    this.panelSearchType.Location = new Point(this.panelSearchType.Left, 20);
                    this.panelSearch.Location = new Point(this.panelSearchType.Right, 20);
                    // The refresh panel is pinned to the right edge of the top panel.
                    this.panelRefresh.Location = new Point(this.panelTop.Width - this.panelRefresh.Width, 20);
                }
            }
            else
            {
                if (this.panelSearchType.Top == 1)
                {
                    return;
                }

                // Back to the stacked layout: the type panel on top at Y 1.
                this.panelSearchType.Location = new Point(this.panelSearchType.Left, 1);
                this.panelSearch.Location = new Point(this.panelSearchType.Left, this.panelSearchType.Bottom);
                // The search and refresh panels sit side by side just below the type panel.
                this.panelRefresh.Location = new Point(this.panelSearch.Right, this.panelSearchType.Bottom);
            }
        }

        #endregion

        #region 签到人数统计信息

        /// <summary>
        /// Carries both counts from the background worker to its completion handler.
        /// </summary>
        private class SpotSignInCountInfo
        {
            /// <summary>
            /// 未签到人数
            /// </summary>
            public long UnsignInJoinCount { get; set; }

            /// <summary>
            /// 应签到人数(设置了名单文件时按名单计算)
            /// </summary>
            public long ShouldSignInJoinCount { get; set; }
        }

        #endregion

        /// <summary>
        /// Offers only the groups of the selected spot type. The dialog starts from the current
        /// selection, and OK replaces it.
        /// </summary>
        private void cbxSelGroups_Click(object sender, EventArgs e)
        {
            // Copies the inherited SpotGroups so filtering below does not touch the source.
            var groups = this.SpotGroups.ToList();
            // Same direct unbox as BuildSpots; it needs the type combo to be bound.
            int spotTypeVal = (int)cbSearchSpotType.SelectedValue;
            if (spotTypeVal != -1)
            {
                ScanSpotType tspotType = (ScanSpotType)spotTypeVal;
                Func<CLSpotGroup, bool> filter = t => t.SpotType == tspotType;
                if (tspotType == ScanSpotType.InOut)
                {
                    // Same InOut-plus-Return rule that BuildSpots applies to spots.
                    filter = t => t.SpotType == tspotType || t.SpotType == ScanSpotType.Return;
                }
                groups = groups.Where(filter).ToList();
            }
            // The dialog gets the groups filtered by type plus the current selection to start
            // from.
            var frmSpotGroups = new  Components.UserRegion.SpotGroup.FrmSelSpotGroup(groups, _selectedSpotGroups);
            if (FrmProgress.ShowAnyForm(this.ParentForm, frmSpotGroups, DialogResult.None)
                == DialogResult.OK)
            {
                // The dialog's selection replaces the old one, and the spot list is rebuilt from
                // it.
                this.ChangeSpotGroups(frmSpotGroups.SelectedSpotGroups);
            }
        }
        /// <summary>
        /// Groups are shown before the spot list is rebuilt from them; rebinding the spots replaces
        /// the current selection.
        /// </summary>
        private void ChangeSpotGroups(List<CLSpotGroup> spotGroups)
        {
            // Null clears the group restriction, as a type change does.
            this._selectedSpotGroups = spotGroups;
            this.BindSpotGroups();
            this.BuildSpots();
        }

        private void ChangeSpotType(ScanSpotType spotType)
        {
            // Setting the value raises the type combo's SelectedIndexChanged when the index
            // changes, which clears the groups and rebuilds the spot list.
            this.cbSearchSpotType.SelectedValue = (int)spotType;
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the ToolTip created in InitializeComponent, so disposing it releases
            // the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, sets fonts and colours, and attaches the designer
        /// handlers: Load, both combos' SelectedIndexChanged, the count and title label clicks, the
        /// search, refresh and time labels, and the three buttons. panelUnsignin starts hidden and
        /// appears only after a count run returns a result. Both combos start with two text items;
        /// BindSpotType clears the type combo's before binding.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblShouldSignInCount = new SignIn.Components.BaseControls.UserActionLabel();
            this.lblShouldSignInTitle = new SignIn.Components.BaseControls.UserActionLabel();
            this.lblUnsignInJoinCount = new SignIn.Components.BaseControls.UserActionLabel();
            this.lblUnsigninTitle = new SignIn.Components.BaseControls.UserActionLabel();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButton = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnExport = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnExportNotRepeatLog = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnCreateReport = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableLayoutPanelUserRegion = new System.Windows.Forms.TableLayoutPanel();
            this.panelSearchResult = new System.Windows.Forms.Panel();
            this.panelPageControl = new System.Windows.Forms.Panel();
            this.tableLayoutPanel = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.ucPageMove = new SignIn.Components.BaseControls.UcPageMove();
            this.panelTotal = new System.Windows.Forms.Panel();
            this.panelUnsignin = new System.Windows.Forms.Panel();
            this.lblSignInTotal = new System.Windows.Forms.Label();
            this.lblSignInTotalTitle = new System.Windows.Forms.Label();
            this.panelTableRegion = new System.Windows.Forms.Panel();
            this.dataGridViewHScrollBar1 = new SignIn.Components.BaseControls.DataGridViewHScrollBar();
            this.tableJoinList = new System.Windows.Forms.DataGridView();
            this.colSelecte = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.delCol = new System.Windows.Forms.DataGridViewLinkColumn();
            this.SpotName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScanCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScanTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FromType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignInDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.panelRefresh = new System.Windows.Forms.Panel();
            this.lblRefresh = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.panelSearchInput = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSearchInput = new SignIn.Components.BaseControls.TipTextBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.panelSearchType = new System.Windows.Forms.Panel();
            this.lblSignInTime = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSelectSpotGroups = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbSearchSpotType = new SignIn.Components.BaseControls.ComboBoxEx();
            this.lblSearchTitle = new System.Windows.Forms.Label();
            this.cbSearchSpots = new SignIn.Components.BaseControls.ComboBoxEx();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelButton.SuspendLayout();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.panelPageControl.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.panelTotal.SuspendLayout();
            this.panelUnsignin.SuspendLayout();
            this.panelTableRegion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelRefresh.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.panelSearchInput.SuspendLayout();
            this.panelSearchType.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblShouldSignInCount
            // 
            this.lblShouldSignInCount.ActionBehavior = null;
            this.lblShouldSignInCount.ActionDataType = null;
            this.lblShouldSignInCount.ActionDescription = "查看参会者列表";
            this.lblShouldSignInCount.ActionName = "JoinCanList";
            this.lblShouldSignInCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShouldSignInCount.AutoSize = true;
            this.lblShouldSignInCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShouldSignInCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblShouldSignInCount.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblShouldSignInCount.Location = new System.Drawing.Point(170, 7);
            this.lblShouldSignInCount.Name = "lblShouldSignInCount";
            this.lblShouldSignInCount.Size = new System.Drawing.Size(15, 17);
            this.lblShouldSignInCount.TabIndex = 5;
            this.lblShouldSignInCount.Text = "0";
            this.toolTip.SetToolTip(this.lblShouldSignInCount, "点击查看应签到人员列表");
            this.lblShouldSignInCount.Click += new System.EventHandler(this.lblShouldSignInCount_Click);
            // 
            // lblShouldSignInTitle
            // 
            this.lblShouldSignInTitle.AccessibleName = "应签到：";
            this.lblShouldSignInTitle.ActionBehavior = null;
            this.lblShouldSignInTitle.ActionDataType = null;
            this.lblShouldSignInTitle.ActionDescription = "查看参会者列表";
            this.lblShouldSignInTitle.ActionName = "JoinCanList";
            this.lblShouldSignInTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblShouldSignInTitle.AutoSize = true;
            this.lblShouldSignInTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShouldSignInTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblShouldSignInTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblShouldSignInTitle.Location = new System.Drawing.Point(120, 7);
            this.lblShouldSignInTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblShouldSignInTitle.Name = "lblShouldSignInTitle";
            this.lblShouldSignInTitle.Size = new System.Drawing.Size(56, 17);
            this.lblShouldSignInTitle.TabIndex = 4;
            this.lblShouldSignInTitle.Text = "应签到：";
            this.toolTip.SetToolTip(this.lblShouldSignInTitle, "点击查看应签到人员列表");
            this.lblShouldSignInTitle.Click += new System.EventHandler(this.lblShouldSignInCount_Click);
            // 
            // lblUnsignInJoinCount
            // 
            this.lblUnsignInJoinCount.ActionBehavior = null;
            this.lblUnsignInJoinCount.ActionDataType = null;
            this.lblUnsignInJoinCount.ActionDescription = "查看参会者列表";
            this.lblUnsignInJoinCount.ActionName = "JoinCanList";
            this.lblUnsignInJoinCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnsignInJoinCount.AutoSize = true;
            this.lblUnsignInJoinCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUnsignInJoinCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUnsignInJoinCount.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblUnsignInJoinCount.Location = new System.Drawing.Point(279, 7);
            this.lblUnsignInJoinCount.Name = "lblUnsignInJoinCount";
            this.lblUnsignInJoinCount.Size = new System.Drawing.Size(15, 17);
            this.lblUnsignInJoinCount.TabIndex = 3;
            this.lblUnsignInJoinCount.Text = "0";
            this.toolTip.SetToolTip(this.lblUnsignInJoinCount, "点击查看未签到人员列表");
            this.lblUnsignInJoinCount.Click += new System.EventHandler(this.lblUnsignInJoinCount_Click);
            // 
            // lblUnsigninTitle
            // 
            this.lblUnsigninTitle.AccessibleName = "未签到：";
            this.lblUnsigninTitle.ActionBehavior = null;
            this.lblUnsigninTitle.ActionDataType = null;
            this.lblUnsigninTitle.ActionDescription = "查看参会者列表";
            this.lblUnsigninTitle.ActionName = "JoinCanList";
            this.lblUnsigninTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnsigninTitle.AutoSize = true;
            this.lblUnsigninTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUnsigninTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUnsigninTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblUnsigninTitle.Location = new System.Drawing.Point(229, 7);
            this.lblUnsigninTitle.Name = "lblUnsigninTitle";
            this.lblUnsigninTitle.Size = new System.Drawing.Size(56, 17);
            this.lblUnsigninTitle.TabIndex = 2;
            this.lblUnsigninTitle.Text = "未签到：";
            this.toolTip.SetToolTip(this.lblUnsigninTitle, "点击查看未签到人员列表");
            this.lblUnsigninTitle.Click += new System.EventHandler(this.lblUnsignInJoinCount_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "编辑";
            this.dataGridViewImageColumn1.Image = Properties.Resources.SignIn_SpotList_EditSpot;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.ToolTipText = "点击编辑签到点";
            this.dataGridViewImageColumn1.Width = 50;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.FileName = "扫描记录.xls";
            this.saveFileDialog.Filter = "Excel文件|*.xls";
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelButton, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelUserRegion, 0, 0);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 2;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(890, 604);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // tableLayoutPanelButton
            // 
            this.tableLayoutPanelButton.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.tableLayoutPanelButton.ColumnCount = 7;
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.Controls.Add(this.btnExport, 1, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnExportNotRepeatLog, 3, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnCreateReport, 5, 1);
            this.tableLayoutPanelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButton.Location = new System.Drawing.Point(0, 526);
            this.tableLayoutPanelButton.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButton.Name = "tableLayoutPanelButton";
            this.tableLayoutPanelButton.RowCount = 3;
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.Size = new System.Drawing.Size(890, 78);
            this.tableLayoutPanelButton.TabIndex = 12;
            // 
            // btnExport
            // 
            this.btnExport.AccessibleName = "导出记录";
            this.btnExport.ActionBehavior = "导出";
            this.btnExport.ActionDataType = "签到记录";
            this.btnExport.ActionDescription = "导出签到记录";
            this.btnExport.ActionName = "SignInLogExport";
            this.btnExport.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnExport.Location = new System.Drawing.Point(230, 25);
            this.btnExport.Margin = new System.Windows.Forms.Padding(0);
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
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnExportNotRepeatLog
            // 
            this.btnExportNotRepeatLog.AccessibleName = "导出不重复的记录";
            this.btnExportNotRepeatLog.ActionBehavior = "导出";
            this.btnExportNotRepeatLog.ActionDataType = "签到记录";
            this.btnExportNotRepeatLog.ActionDescription = "导出签到记录";
            this.btnExportNotRepeatLog.ActionName = "SignInLogExport";
            this.btnExportNotRepeatLog.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnExportNotRepeatLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExportNotRepeatLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportNotRepeatLog.FlatAppearance.BorderSize = 0;
            this.btnExportNotRepeatLog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExportNotRepeatLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExportNotRepeatLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportNotRepeatLog.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportNotRepeatLog.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnExportNotRepeatLog.Location = new System.Drawing.Point(380, 25);
            this.btnExportNotRepeatLog.Margin = new System.Windows.Forms.Padding(0);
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
            this.btnExportNotRepeatLog.Click += new System.EventHandler(this.btnExportNotRepeatLog_Click);
            // 
            // btnCreateReport
            // 
            this.btnCreateReport.AccessibleName = "生成统计报表";
            this.btnCreateReport.ActionBehavior = null;
            this.btnCreateReport.ActionDataType = null;
            this.btnCreateReport.ActionDescription = null;
            this.btnCreateReport.ActionName = null;
            this.btnCreateReport.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnCreateReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCreateReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCreateReport.FlatAppearance.BorderSize = 0;
            this.btnCreateReport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCreateReport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCreateReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateReport.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCreateReport.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCreateReport.Location = new System.Drawing.Point(530, 25);
            this.btnCreateReport.Margin = new System.Windows.Forms.Padding(0);
            this.btnCreateReport.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnCreateReport.MouseEnterFont = null;
            this.btnCreateReport.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.NotSupportBackgroundImage = Properties.Resources.bg_btn2_disable;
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
            this.btnCreateReport.Click += new System.EventHandler(this.btnCreateReport_Click);
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelSearchResult, 0, 0);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelPageControl, 0, 3);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTableRegion, 0, 2);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTop, 0, 1);
            this.tableLayoutPanelUserRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUserRegion.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 4;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(890, 526);
            this.tableLayoutPanelUserRegion.TabIndex = 5;
            // 
            // panelSearchResult
            // 
            this.panelSearchResult.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchResult.Location = new System.Drawing.Point(0, 0);
            this.panelSearchResult.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchResult.Name = "panelSearchResult";
            this.panelSearchResult.Size = new System.Drawing.Size(890, 1);
            this.panelSearchResult.TabIndex = 7;
            // 
            // panelPageControl
            // 
            this.panelPageControl.Controls.Add(this.tableLayoutPanel);
            this.panelPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPageControl.Location = new System.Drawing.Point(0, 476);
            this.panelPageControl.Margin = new System.Windows.Forms.Padding(0);
            this.panelPageControl.Name = "panelPageControl";
            this.panelPageControl.Size = new System.Drawing.Size(890, 50);
            this.panelPageControl.TabIndex = 8;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel.Controls.Add(this.ucPageMove, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panelTotal, 1, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(890, 50);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // ucPageMove
            // 
            this.ucPageMove.BackColor = System.Drawing.Color.Transparent;
            this.ucPageMove.Location = new System.Drawing.Point(0, 0);
            this.ucPageMove.Margin = new System.Windows.Forms.Padding(0);
            this.ucPageMove.Name = "ucPageMove";
            this.ucPageMove.Size = new System.Drawing.Size(600, 30);
            this.ucPageMove.TabIndex = 1;
            // 
            // panelTotal
            // 
            this.panelTotal.Controls.Add(this.panelUnsignin);
            this.panelTotal.Controls.Add(this.lblSignInTotal);
            this.panelTotal.Controls.Add(this.lblSignInTotalTitle);
            this.panelTotal.Location = new System.Drawing.Point(600, 0);
            this.panelTotal.Margin = new System.Windows.Forms.Padding(0);
            this.panelTotal.Name = "panelTotal";
            this.panelTotal.Size = new System.Drawing.Size(275, 30);
            this.panelTotal.TabIndex = 3;
            // 
            // panelUnsignin
            // 
            this.panelUnsignin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUnsignin.Controls.Add(this.lblShouldSignInCount);
            this.panelUnsignin.Controls.Add(this.lblShouldSignInTitle);
            this.panelUnsignin.Controls.Add(this.lblUnsignInJoinCount);
            this.panelUnsignin.Controls.Add(this.lblUnsigninTitle);
            this.panelUnsignin.Location = new System.Drawing.Point(-131, 0);
            this.panelUnsignin.Name = "panelUnsignin";
            this.panelUnsignin.Size = new System.Drawing.Size(305, 30);
            this.panelUnsignin.TabIndex = 2;
            this.panelUnsignin.Visible = false;
            // 
            // lblSignInTotal
            // 
            this.lblSignInTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSignInTotal.AutoSize = true;
            this.lblSignInTotal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSignInTotal.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSignInTotal.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblSignInTotal.Location = new System.Drawing.Point(223, 7);
            this.lblSignInTotal.Name = "lblSignInTotal";
            this.lblSignInTotal.Size = new System.Drawing.Size(15, 17);
            this.lblSignInTotal.TabIndex = 1;
            this.lblSignInTotal.Text = "0";
            this.lblSignInTotal.Click += new System.EventHandler(this.lblSignInTotal_Click);
            this.lblSignInTotal.DoubleClick += new System.EventHandler(this.lblTotal_DoubleClick);
            // 
            // lblSignInTotalTitle
            // 
            this.lblSignInTotalTitle.AccessibleName = "已签到：";
            this.lblSignInTotalTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSignInTotalTitle.AutoSize = true;
            this.lblSignInTotalTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSignInTotalTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSignInTotalTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblSignInTotalTitle.Location = new System.Drawing.Point(173, 7);
            this.lblSignInTotalTitle.Name = "lblSignInTotalTitle";
            this.lblSignInTotalTitle.Size = new System.Drawing.Size(56, 17);
            this.lblSignInTotalTitle.TabIndex = 0;
            this.lblSignInTotalTitle.Text = "已签到：";
            this.lblSignInTotalTitle.Click += new System.EventHandler(this.lblSignInTotal_Click);
            // 
            // panelTableRegion
            // 
            this.panelTableRegion.Controls.Add(this.dataGridViewHScrollBar1);
            this.panelTableRegion.Controls.Add(this.tableJoinList);
            this.panelTableRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTableRegion.Location = new System.Drawing.Point(0, 76);
            this.panelTableRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelTableRegion.Name = "panelTableRegion";
            this.panelTableRegion.Size = new System.Drawing.Size(890, 400);
            this.panelTableRegion.TabIndex = 9;
            // 
            // dataGridViewHScrollBar1
            // 
            this.dataGridViewHScrollBar1.ArrawBackColor = System.Drawing.SystemColors.Control;
            this.dataGridViewHScrollBar1.ArrawForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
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
            this.tableJoinList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableJoinList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.tableJoinList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableJoinList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableJoinList.ColumnHeadersHeight = 36;
            this.tableJoinList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableJoinList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelecte,
            this.delCol,
            this.SpotName,
            this.ScanCount,
            this.ScanTime,
            this.DeviceName,
            this.FromType,
            this.SignInDirection,
            this.Remark});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableJoinList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableJoinList.EnableHeadersVisualStyles = false;
            this.tableJoinList.GridColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.tableJoinList.Location = new System.Drawing.Point(0, 0);
            this.tableJoinList.Margin = new System.Windows.Forms.Padding(0);
            this.tableJoinList.MultiSelect = false;
            this.tableJoinList.Name = "tableJoinList";
            this.tableJoinList.RowHeadersVisible = false;
            this.tableJoinList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableJoinList.RowTemplate.Height = 36;
            this.tableJoinList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableJoinList.Size = new System.Drawing.Size(890, 400);
            this.tableJoinList.TabIndex = 7;
            // 
            // colSelecte
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle3.NullValue = false;
            this.colSelecte.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSelecte.FlatStyle = System.Type.GetType("Mono.Runtime") == null ? System.Windows.Forms.FlatStyle.Popup : System.Windows.Forms.FlatStyle.Flat;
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
            this.delCol.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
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
            this.ScanTime.HeaderText = "扫描时间";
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
            // FromType
            // 
            this.FromType.HeaderText = "签到来源";
            this.FromType.Name = "FromType";
            this.FromType.ReadOnly = true;
            // 
            // SignInDirection
            // 
            this.SignInDirection.HeaderText = "方向";
            this.SignInDirection.Name = "SignInDirection";
            this.SignInDirection.ReadOnly = true;
            this.SignInDirection.Width = 80;
            // 
            // Remark
            // 
            this.Remark.HeaderText = "签到备注";
            this.Remark.Name = "Remark";
            this.Remark.ReadOnly = true;
            // 
            // panelTop
            // 
            this.panelTop.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelTop.BorderColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.panelTop.BorderType = SignIn.Common.Enums.BorderType.Bottom;
            this.panelTop.Controls.Add(this.panelRefresh);
            this.panelTop.Controls.Add(this.panelSearch);
            this.panelTop.Controls.Add(this.panelSearchType);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 1);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(890, 75);
            this.panelTop.TabIndex = 10;
            this.panelTop.ViewImage = null;
            this.panelTop.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // panelRefresh
            // 
            this.panelRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRefresh.Controls.Add(this.lblRefresh);
            this.panelRefresh.Location = new System.Drawing.Point(278, 35);
            this.panelRefresh.Name = "panelRefresh";
            this.panelRefresh.Size = new System.Drawing.Size(94, 35);
            this.panelRefresh.TabIndex = 33;
            // 
            // lblRefresh
            // 
            this.lblRefresh.AccessibleName = "同步数据";
            this.lblRefresh.ActionBehavior = null;
            this.lblRefresh.ActionDataType = null;
            this.lblRefresh.ActionDescription = null;
            this.lblRefresh.ActionName = null;
            this.lblRefresh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblRefresh.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRefresh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRefresh.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblRefresh.Image = Properties.Resources.Selectsession_icon_refresh;
            this.lblRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRefresh.Location = new System.Drawing.Point(8, 7);
            this.lblRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.lblRefresh.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblRefresh.MouseEnterBackgroundImage = null;
            this.lblRefresh.MouseEnterFont = null;
            this.lblRefresh.MouseEnterForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.NotSupportBackgroundImage = null;
            this.lblRefresh.NotSupportFont = null;
            this.lblRefresh.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.lblRefresh.NotSupportLanClientModel = true;
            this.lblRefresh.NotSupportOfflineModel = true;
            this.lblRefresh.NotSupportPartialClientModel = true;
            this.lblRefresh.Size = new System.Drawing.Size(78, 20);
            this.lblRefresh.TabIndex = 7;
            this.lblRefresh.Text = "同步数据";
            this.lblRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRefresh.ToolTipText = null;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            this.lblRefresh.MouseEnter += new System.EventHandler(this.lblRefresh_MouseEnter);
            this.lblRefresh.MouseLeave += new System.EventHandler(this.lblRefresh_MouseLeave);
            // 
            // panelSearch
            // 
            this.panelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearch.Controls.Add(this.panelSearchInput);
            this.panelSearch.Controls.Add(this.lblSearch);
            this.panelSearch.Location = new System.Drawing.Point(20, 35);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(258, 35);
            this.panelSearch.TabIndex = 32;
            // 
            // panelSearchInput
            // 
            this.panelSearchInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearchInput.BackgroundImage = Properties.Resources.JoinList_Search;
            this.panelSearchInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSearchInput.Controls.Add(this.label3);
            this.panelSearchInput.Controls.Add(this.tbSearchInput);
            this.panelSearchInput.Location = new System.Drawing.Point(1, 0);
            this.panelSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchInput.Name = "panelSearchInput";
            this.panelSearchInput.Size = new System.Drawing.Size(190, 34);
            this.panelSearchInput.TabIndex = 34;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Image = Properties.Resources.JoinList_SearchIcon;
            this.label3.Location = new System.Drawing.Point(11, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 20);
            this.label3.TabIndex = 6;
            // 
            // tbSearchInput
            // 
            this.tbSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearchInput.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.tbSearchInput.Location = new System.Drawing.Point(32, 7);
            this.tbSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.tbSearchInput.Name = "tbSearchInput";
            this.tbSearchInput.ShowBorder = false;
            this.tbSearchInput.Size = new System.Drawing.Size(144, 19);
            this.tbSearchInput.TabIndex = 9;
            this.tbSearchInput.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.tbSearchInput.TipFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.TipText = "请输入搜索内容";
            this.tbSearchInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearchInput_KeyPress);
            // 
            // lblSearch
            // 
            this.lblSearch.AccessibleName = "搜索";
            this.lblSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSearch.AutoSize = true;
            this.lblSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSearch.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblSearch.Location = new System.Drawing.Point(198, 9);
            this.lblSearch.Margin = new System.Windows.Forms.Padding(0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(32, 17);
            this.lblSearch.TabIndex = 32;
            this.lblSearch.Text = "搜索";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSearch.Click += new System.EventHandler(this.lblSearch_Click);
            // 
            // panelSearchType
            // 
            this.panelSearchType.Controls.Add(this.lblSignInTime);
            this.panelSearchType.Controls.Add(this.label1);
            this.panelSearchType.Controls.Add(this.label4);
            this.panelSearchType.Controls.Add(this.lblSelectSpotGroups);
            this.panelSearchType.Controls.Add(this.label2);
            this.panelSearchType.Controls.Add(this.label5);
            this.panelSearchType.Controls.Add(this.cbSearchSpotType);
            this.panelSearchType.Controls.Add(this.lblSearchTitle);
            this.panelSearchType.Controls.Add(this.cbSearchSpots);
            this.panelSearchType.Location = new System.Drawing.Point(20, 1);
            this.panelSearchType.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchType.Name = "panelSearchType";
            this.panelSearchType.Size = new System.Drawing.Size(715, 35);
            this.panelSearchType.TabIndex = 28;
            // 
            // lblSignInTime
            // 
            this.lblSignInTime.AccessibleName = "--请选择时间段--";
            this.lblSignInTime.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSignInTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSignInTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSignInTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSignInTime.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblSignInTime.Image = Properties.Resources.btnNetworkState;
            this.lblSignInTime.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSignInTime.Location = new System.Drawing.Point(552, 7);
            this.lblSignInTime.Name = "lblSignInTime";
            this.lblSignInTime.Size = new System.Drawing.Size(140, 23);
            this.lblSignInTime.TabIndex = 34;
            this.lblSignInTime.Text = "--请选择时间段--";
            this.lblSignInTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSignInTime.Click += new System.EventHandler(this.lblSignInTime_Click);
            // 
            // label1
            // 
            this.label1.Image = Properties.Resources.EventHome_SplitLine1;
            this.label1.Location = new System.Drawing.Point(528, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 20);
            this.label1.TabIndex = 33;
            // 
            // label4
            // 
            this.label4.Image = Properties.Resources.EventHome_SplitLine1;
            this.label4.Location = new System.Drawing.Point(340, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 20);
            this.label4.TabIndex = 32;
            // 
            // lblSelectSpotGroups
            // 
            this.lblSelectSpotGroups.AccessibleName = "--请选择签到分组--";
            this.lblSelectSpotGroups.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSelectSpotGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSelectSpotGroups.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSelectSpotGroups.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelectSpotGroups.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblSelectSpotGroups.Image = Properties.Resources.btnNetworkState;
            this.lblSelectSpotGroups.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectSpotGroups.Location = new System.Drawing.Point(200, 7);
            this.lblSelectSpotGroups.Name = "lblSelectSpotGroups";
            this.lblSelectSpotGroups.Size = new System.Drawing.Size(140, 23);
            this.lblSelectSpotGroups.TabIndex = 31;
            this.lblSelectSpotGroups.Text = "--请选择签到分组--";
            this.lblSelectSpotGroups.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSelectSpotGroups.Click += new System.EventHandler(this.cbxSelGroups_Click);
            // 
            // label2
            // 
            this.label2.Image = Properties.Resources.EventHome_SplitLine1;
            this.label2.Location = new System.Drawing.Point(178, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 20);
            this.label2.TabIndex = 30;
            // 
            // label5
            // 
            this.label5.AccessibleName = "签到点类型";
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label5.Location = new System.Drawing.Point(3, 9);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 17);
            this.label5.TabIndex = 28;
            this.label5.Text = "签到点类型";
            // 
            // cbSearchSpotType
            // 
            this.cbSearchSpotType.AllowMouseWheel = true;
            this.cbSearchSpotType.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.cbSearchSpotType.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSearchSpotType.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbSearchSpotType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSearchSpotType.DropDownButtonBackColor = System.Drawing.Color.White;
            this.cbSearchSpotType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSearchSpotType.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSearchSpotType.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbSearchSpotType.FormattingEnabled = true;
            this.cbSearchSpotType.ItemHeight = 17;
            this.cbSearchSpotType.Items.AddRange(new object[] {
            "通道1",
            "通道2"});
            this.cbSearchSpotType.Location = new System.Drawing.Point(75, 6);
            this.cbSearchSpotType.Margin = new System.Windows.Forms.Padding(0);
            this.cbSearchSpotType.Name = "cbSearchSpotType";
            this.cbSearchSpotType.Size = new System.Drawing.Size(100, 23);
            this.cbSearchSpotType.TabIndex = 29;
            this.cbSearchSpotType.SelectedIndexChanged += new System.EventHandler(this.cbSearchSpotType_SelectedIndexChanged);
            // 
            // lblSearchTitle
            // 
            this.lblSearchTitle.AccessibleName = "签到点";
            this.lblSearchTitle.AutoSize = true;
            this.lblSearchTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSearchTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblSearchTitle.Location = new System.Drawing.Point(356, 9);
            this.lblSearchTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblSearchTitle.Name = "lblSearchTitle";
            this.lblSearchTitle.Size = new System.Drawing.Size(44, 17);
            this.lblSearchTitle.TabIndex = 23;
            this.lblSearchTitle.Text = "签到点";
            // 
            // cbSearchSpots
            // 
            this.cbSearchSpots.AllowMouseWheel = true;
            this.cbSearchSpots.BorderColor = System.Drawing.Color.FromArgb(216, 216, 216);
            this.cbSearchSpots.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSearchSpots.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbSearchSpots.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbSearchSpots.DropDownButtonBackColor = System.Drawing.Color.White;
            this.cbSearchSpots.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSearchSpots.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSearchSpots.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbSearchSpots.FormattingEnabled = true;
            this.cbSearchSpots.ItemHeight = 17;
            this.cbSearchSpots.Items.AddRange(new object[] {
            "通道1",
            "通道2"});
            this.cbSearchSpots.Location = new System.Drawing.Point(400, 6);
            this.cbSearchSpots.Margin = new System.Windows.Forms.Padding(0);
            this.cbSearchSpots.Name = "cbSearchSpots";
            this.cbSearchSpots.Size = new System.Drawing.Size(125, 23);
            this.cbSearchSpots.TabIndex = 24;
            this.cbSearchSpots.SelectedIndexChanged += new System.EventHandler(this.cbSearchType_SelectedIndexChanged);
            // 
            // UcScanLogReport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcScanLogReport";
            this.Size = new System.Drawing.Size(890, 604);
            this.Load += new System.EventHandler(this.UcScanLogList_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelButton.ResumeLayout(false);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.panelPageControl.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panelTotal.ResumeLayout(false);
            this.panelTotal.PerformLayout();
            this.panelUnsignin.ResumeLayout(false);
            this.panelUnsignin.PerformLayout();
            this.panelTableRegion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelRefresh.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.panelSearchInput.ResumeLayout(false);
            this.panelSearchInput.PerformLayout();
            this.panelSearchType.ResumeLayout(false);
            this.panelSearchType.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Container for the ToolTip; Dispose releases it when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserRegion;
        private System.Windows.Forms.Panel panelSearchResult;
        private System.Windows.Forms.Panel panelTableRegion;
        private SignIn.Components.BaseControls.DataGridViewHScrollBar dataGridViewHScrollBar1;
        /// <summary>
        /// Grid filled by DoBindEntites, one row per log that matched an attendee.
        /// </summary>
        private System.Windows.Forms.DataGridView tableJoinList;
        private System.Windows.Forms.Panel panelPageControl;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelTop;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanelButton;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExport;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExportNotRepeatLog;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCreateReport;
        private System.Windows.Forms.Panel panelSearchType;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanel;
        private SignIn.Components.BaseControls.UcPageMove ucPageMove;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelecte;
        private System.Windows.Forms.DataGridViewLinkColumn delCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpotName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScanCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScanTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FromType;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignInDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn Remark;
        private System.Windows.Forms.Panel panelTotal;
        /// <summary>
        /// Its text is compared with the expected-minus-unchecked value in the worker's completion
        /// handler.
        /// </summary>
        private System.Windows.Forms.Label lblSignInTotal;
        private System.Windows.Forms.Label lblSignInTotalTitle;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Bound in BindSpotType. Its SelectedValue is unboxed as int by BuildSpots and
        /// cbxSelGroups_Click.
        /// </summary>
        private SignIn.Components.BaseControls.ComboBoxEx cbSearchSpotType;
        private System.Windows.Forms.Label lblSearchTitle;
        /// <summary>
        /// Bound in BuildSpots with a -1 placeholder first. Its SelectedItem drives the queries,
        /// the counts and the drill-down lists.
        /// </summary>
        private SignIn.Components.BaseControls.ComboBoxEx cbSearchSpots;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Shows the selected groups, shortened to fit, with the full text in its tooltip; clicking
        /// it opens the group dialog.
        /// </summary>
        private System.Windows.Forms.Label lblSelectSpotGroups;
        /// <summary>
        /// Holds the expected and not-yet-checked-in counts; hidden whenever no counts are
        /// available.
        /// </summary>
        private System.Windows.Forms.Panel panelUnsignin;
        private SignIn.Components.BaseControls.UserActionLabel lblUnsignInJoinCount;
        private SignIn.Components.BaseControls.UserActionLabel lblUnsigninTitle;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows the chosen range or 全部时间; clicking it opens the time dialog.
        /// </summary>
        private System.Windows.Forms.Label lblSignInTime;
        private SignIn.Components.BaseControls.UserActionLabel lblShouldSignInCount;
        private SignIn.Components.BaseControls.UserActionLabel lblShouldSignInTitle;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panelSearchInput;
        private System.Windows.Forms.Label label3;
        private SignIn.Components.BaseControls.TipTextBox tbSearchInput;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Panel panelRefresh;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblRefresh;

        #endregion

    }
}
