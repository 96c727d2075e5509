/*
 * Shows the scan records of one event as a grid, filtered by spot type, spot groups, a single
 * spot, a keyword and a time range. The constructor binds this control to a ScanLogListPresenter
 * and a BackgroundWorker. Load fills the type and spot combo boxes and asks the presenter to cache
 * all attendees; the cache completion then starts the first query. Every filter change ends in
 * RefreshPage, which rebuilds a FilterCondition from the controls and assigns it to
 * CurrentCondition. DoBindEntites receives the matching records and writes one grid row for each
 * record that matches a cached attendee in Joins. Selecting a spot also starts a background count
 * of the should-sign-in and not-signed-in attendees; clicking a count opens a view listing those
 * attendees.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Common.Extensions;
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using SignIn.Components.UserRegion;
using SignIn.Components.UserRegion.SignInRegion;
using SignIn.Components.UserRegion.SpotGroup;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using SignIn.Common.Filters;
using SignIn.Common.Enums;
using System.Collections.Generic;
using SignIn.Common;
using static SignIn.Common.Enums.HYEnum;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;
using SignIn.Framework.Extensions;
using SignIn.Framework.EventArgs;
using System.Linq;
using SignIn.Framework.Constants;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;

namespace SignIn.Components.V6.SignInRegion
{
    /// <summary>
    /// Serves as the view of a ScanLogListPresenter and of the pager ucPageMove. The presenter's
    /// completion events show the export message, start the first query and open the drill-down
    /// views.
    /// </summary>
    public class UcScanLogList : TempUcScanLogList
    {
        /// <summary>
        /// Carries both counts from the worker thread to the completion handler.
        /// </summary>
        class SpotSignInCountInfo
        {
            /// <summary>
            /// 未签到收集人数
            /// </summary>
            public long UnsignInJoinCount { get; set; }
            /// <summary>
            /// 应签到人数
            /// </summary>
            public long ShouldSignInJoinCount { get; set; }
        }
        
        #region 字段

        /// <summary>
        /// Checked to be positive in the constructor and used only to fetch the event's spots.
        /// </summary>
        private readonly long _currentEventId;
        /// <summary>
        /// The base filter (this event, newest first) is added as the first sub-condition of every
        /// full query that GetSearchFilterCondition builds.
        /// </summary>
        private readonly FilterCondition _currentCondition;
        /// <summary>
        /// Created with this control as its view. It serves spots, the event, counts, exports and
        /// the attendee cache, and its count methods are called from the worker thread.
        /// </summary>
        private readonly ScanLogListPresenter _presenter;
        /// <summary>
        /// Holds all spots of the event, recycled ones included. Recycled spots are left out of the
        /// spot list but are still read to exclude their records and to label rows.
        /// </summary>
        private readonly IList<CLSpot> _eventSpots;
        /// <summary>
        /// Not null once construction succeeds; its Title fills the navigation label.
        /// </summary>
        private readonly CLEvent _currentEvent;
        /// <summary>
        /// Null or empty means no group filter. It is replaced only through ChangeSpotGroups, which
        /// also redraws the group label and rebuilds the spot list.
        /// </summary>
        private List<CLSpotGroup> _selectedSpotGroups;
        /// <summary>
        /// While true, the time filter is skipped even if the start and end are set.
        /// </summary>
        private bool _isAllTime = true;
        /// <summary>
        /// An optional spot to preselect once the attendee cache is filled; null leaves the
        /// placeholder selected.
        /// </summary>
        private readonly CLSpot _displaySpot;
        /// <summary>
        /// Counts are fetched off the UI thread so the screen stays usable while they load.
        /// </summary>
        private readonly BackgroundWorker _refreshUnsignInJoinCountWorker = new BackgroundWorker();
        /// <summary>
        /// The range picked in FrmSelectSignInTime, cut to whole minutes. It is read only while
        /// _isAllTime is false.
        /// </summary>
        private DateTime? _startTime;
        private DateTime? _endTime;

        #endregion
        /// <summary>
        /// eventId must be positive and must resolve to an event, or InvalidEventException is
        /// thrown. The base filter keeps records of this event only, newest AddTime first.
        /// </summary>
        public UcScanLogList(long eventId,CLSpot displaySpot = null)
        {
            // This check runs before any other work, so a non-positive id never reaches the
            // presenter.
            if (eventId <= 0) throw new InvalidEventException(eventId);

            _currentEventId = eventId;
            _currentCondition = FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal);
            // The outer condition built in GetSearchFilterCondition sets the same ordering again,
            // because that outer condition is the one assigned to CurrentCondition.
            _currentCondition.OrderBy = new OrderByCondition() { OrderKeyName = "AddTime", OrderBy = OrderByType.Desc };
            // This must come before any control access; ucPageMove and the combo boxes are created
            // here.
            InitializeComponent();
            _displaySpot = displaySpot;
            // The presenter must exist before the pager is bound and before the spots and the
            // event are fetched, because both fetches go through it.
            _presenter = new ScanLogListPresenter(this);
            _presenter.OnExportScanLogCompleted += _presenter_OnExportScanLogCompleted;
            _presenter.OnCacheJoinDataCompleted += _presenter_OnCacheJoinDataCompleted;
            // Points the pager at this view, so paging works against this control's
            // CurrentCondition.
            this.ucPageMove.CurrentView = this;
            _eventSpots = _presenter.GetEventSpots(_currentEventId);
            // A null spot list becomes empty so the later Where calls never see null.
            if (_eventSpots == null) _eventSpots = new List<CLSpot>();
            _currentEvent = _presenter.GetEvent(eventId);
            // A missing event stops construction with the same exception as a non-positive id, so
            // _currentEvent can be used later without a null check.
            if (_currentEvent == null) throw new InvalidEventException(eventId);
            _refreshUnsignInJoinCountWorker.DoWork += _refreshUnsignInJoinCountWorker_DoWork;
            _refreshUnsignInJoinCountWorker.RunWorkerCompleted += _refreshUnsignInJoinCountWorker_RunWorkerCompleted;
            // Each drill-down completion opens a UcSpotJoinsView for one category: not signed in,
            // should sign in, or signed in.
            _presenter.RefreshSpotUnsigninJoinsCompleted += _presenter_RefreshSpotUnsigninJoinsCompleted;
            _presenter.RefreshSpotShouldSignInJoinsCompleted += _presenter_RefreshSpotShouldSignInJoinsCompleted;
            _presenter.RefreshSpotSignInJoinsCompleted += _presenter_RefreshSpotSignInJoinsCompleted;
        }
        
        
        private void UcScanLogList_Load(object sender, EventArgs e)
        {
            lblNavInfo.Text = string.Format(SR.GetResource("主页 > {0} > 签到记录"), _currentEvent.Title);
            // Setting the combo boxes' data sources here can raise their SelectedIndexChanged
            // handlers, so the spot handler may query before the attendee cache has finished.
            BuildSearchRegion();
            // Load never calls RefreshPage itself. Without a display spot, the first list comes
            // from the cache completion handler, so keyword search and row matching have Joins
            // available.
            _presenter.DoCacheAllJoins(_eventSpots);
        }

        /// <summary>
        /// Runs once the attendee cache is filled. Setting the display spot is left to raise the
        /// spot list's change handler, so RefreshPage is not called directly on that path.
        /// </summary>
        void _presenter_OnCacheJoinDataCompleted(object sender, EventArgs e)
        {
            // Selecting the display spot goes through cbSearchType_SelectedIndexChanged, which
            // refreshes both the records and the counts. The direct RefreshPage path below does
            // not start the count job.
            if(_displaySpot != null)
            {
                cbSearchSpots.SelectedValue = _displaySpot.SpotId;
                return;
            }
            RefreshPage();
        }

        /// <summary>
        /// Every filter change comes through here. Each call rebuilds the whole condition from the
        /// current controls instead of changing the previous one.
        /// </summary>
        private void RefreshPage()
        {
            CurrentCondition = GetSearchFilterCondition();
        }

        private void BuildSearchRegion()
        {
            // BindSpotType must run first because BuildSpots casts cbSearchSpotType.SelectedValue
            // to int.
            BindSpotType();
            // BuildSpots also reads _selectedSpotGroups, which is still null on first load, so the
            // first list is filtered by type only.
            BuildSpots();
        }

        /// <summary>
        /// Rebuilds cbSearchSpots from _eventSpots. It drops recycled spots, keeps the chosen type
        /// (every type for -1), keeps only members of the selected groups, and then puts the
        /// placeholder first. Example: spot 1 (type A), spot 2 (type A, recycled) and spot 3 (type
        /// B), with type A chosen and no groups, give a list of the placeholder and spot 1.
        /// </summary>
        private void BuildSpots()
        {
            var spotType = (int) cbSearchSpotType.SelectedValue;
            // Recycled spots are never offered.
            var spots = _eventSpots.Where(t=> !t.IsRecycled).ToList();
            if (spotType != -1)
            {
                ScanSpotType spotTppe = (ScanSpotType)spotType;
                Func<CLSpot,bool> func = t=>t.SpotType == spotTppe;
                // Choosing 高拍仪签到 also lists 接口签到 spots; cbxSelGroups_Click applies the same
                // pairing to groups.
                if (spotTppe == ScanSpotType.高拍仪签到)
                {
                    func = t => t.SpotType == spotTppe || t.SpotType == ScanSpotType.接口签到;
                }
                spots = spots.Where(func).ToList();
            }
            // With groups selected, a spot must belong to at least one of them. Duplicate ids
            // across groups do no harm.
            if (_selectedSpotGroups != null && _selectedSpotGroups.Count > 0)
            {
                var spotIdList = new List<long>();
                _selectedSpotGroups.ForEach(t=>spotIdList.AddRange(t.SpotIdList));
                spots = spots.Where(t=>spotIdList.Contains(t.SpotId)).ToList();
            }
            // The placeholder with SpotId -1 sits at index 0 and becomes the default choice. The
            // filter and the drill-down handlers treat ids of 0 or below as no real spot.
            spots.Insert(0,new CLSpot(){Title = SR.GetResource("--请选择--"),SpotId = -1});

            // A new DataSource resets the selection to the first item, the placeholder, and can
            // raise cbSearchType_SelectedIndexChanged. That is how a type or group change reaches
            // RefreshPage, since ChangeSpotGroups does not call it.
            cbSearchSpots.DisplayMember = "Title";
            cbSearchSpots.ValueMember = "SpotId";
            cbSearchSpots.DataSource = spots;
        }

        private void BindSpotType()
        {
            // This runs once from Load. Items.Clear throws once DataSource is set.
            cbSearchSpotType.Items.Clear();
            // The members are set before DataSource. The items are anonymous objects, read by
            // their property names Value and Text.
            cbSearchSpotType.DisplayMember = "Text";
            cbSearchSpotType.ValueMember = "Value";
            List<object> values = new List<object>();
            // -1 means every type, and both type filters skip it.
            values.Add(new { Value = -1, Text = SR.GetResource("全部") });
            values.Add(new { Value = (int)ScanSpotType.签到屏签到点, Text = SR.GetResource(ScanSpotType.签到屏签到点.ToString()) });
            values.Add(new { Value = (int)ScanSpotType.高拍仪签到, Text = SR.GetResource(ScanSpotType.高拍仪签到.ToString()) });
            values.Add(new { Value = (int)ScanSpotType.扫码通道签到, Text = SR.GetResource(ScanSpotType.扫码通道签到.ToString()) });
            values.Add(new { Value = (int)ScanSpotType.人证核验签到, Text = SR.GetResource(ScanSpotType.人证核验签到.ToString()) });
            // Binding selects the first item, -1, so the spot list starts with no type filter.
            cbSearchSpotType.DataSource = values;
        }

        /// <summary>
        /// Shows the chosen groups in the label and the full list in the tooltip. GroupId -1 reads
        /// as 全部 plus the type, 0 reads as name(type), and any other value reads as the name alone.
        /// </summary>
        private void BindSpotGroups()
        {
            // tempInfo collects the full comma-joined text for the tooltip, and selectInfo
            // receives the shortened text for the label.
            string tempInfo = string.Empty;
            string selectInfo = string.Empty;
            if (_selectedSpotGroups != null)
            {

                foreach (CLSpotGroup spotGroup in _selectedSpotGroups)
                {
                    if (spotGroup.GroupId == -1)
                    {
                        tempInfo += SR.GetResource("全部") + spotGroup.SpotType + ",";
                    }
                    else if (spotGroup.GroupId == 0)
                    {
                        tempInfo += spotGroup.Name + "(" + spotGroup.SpotType + "),";
                    }
                    else
                    {
                        tempInfo += spotGroup.Name + ",";
                    }
                }
            }
            if (string.IsNullOrEmpty(tempInfo))
            {
                // With nothing selected, the label and the tooltip show the same prompt.
                selectInfo = tempInfo = SR.GetResource("--请选择签到分组--");
            }
            else
            {
                // Drops the trailing comma left by the loop.
                tempInfo = tempInfo.TrimEnd(',');
                // The width is measured only when i is a multiple of 3. On overflow the last 3
                // characters become "...". Example: overflow found at i = 9 keeps 7 of 10
                // characters plus "...". Overflow at i = 0 stops with no ellipsis.
                for (int i = 0; i < tempInfo.Length; i++)
                {
                    selectInfo += tempInfo[i].ToString();
                    if (i % 3 == 0)
                    {
                        // The limit is the label width less 20 pixels; the label's image is drawn
                        // at its right edge.
                        if (this.lblSelectSpotGroups.CreateGraphics().MeasureString(selectInfo, this.lblSelectSpotGroups.Font).Width > lblSelectSpotGroups.Width - 20)
                        {
                            if (selectInfo.Length > 3)
                            {
                                selectInfo = selectInfo.Substring(0, selectInfo.Length - 3) + "...";
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
            // The tooltip always gets the full text, so a label that was cut short can still be
            // read in full.
            this.toolTip.SetToolTip(this.lblSelectSpotGroups, tempInfo);
            this.lblSelectSpotGroups.Text = selectInfo;
        }



        /// <summary>
        /// Builds the full query from the current controls. With only the placeholder listed there
        /// are no usable spots, so the result filters on id -1 alone, with no event filter and no
        /// ordering.
        /// </summary>
        private FilterCondition GetSearchFilterCondition()
        {
            FilterCondition condition = new FilterCondition();
            if (cbSearchSpots.Items.Count <= 1)
            {
                condition = FilterCondition.CreateFilterCondition("SpotId", -1, FilterCompareType.Equal);
                return condition;
            }
          
            // The event filter comes first, so every later part narrows this event's records.
            condition.SubFilterConditions.Add(_currentCondition);

            // Null means no keyword filter. A keyword with no hits returns a filter that matches
            // nothing, so the list comes back empty rather than unfiltered.
            var quickSearchCondition = BuildQuickSearchFilterCondition();
            if (quickSearchCondition != null) condition.SubFilterConditions.Add(quickSearchCondition);
            // The as-cast leaves spot null for any item that is not a CLSpot, and that case takes
            // the else branch like the placeholder.
            var spot = cbSearchSpots.SelectedItem as CLSpot;
            if (spot != null && spot.SpotId != -1)
            {
                condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId", spot.SpotId, FilterCompareType.Equal));
            }
            else
            {
                // With the placeholder selected, records are limited to the spots now in the list,
                // after the type and group filters, each added as an Or sub-condition.
                var innerCondition = FilterCondition.CreateFilterCondition("SpotId", "0", FilterCompareType.GreaterThan);
                foreach (var item in cbSearchSpots.Items)
                {
                    var itemSpot = item as CLSpot;
                    // Skips the placeholder, whose id is -1.
                    if(itemSpot != null && itemSpot.SpotId > 0)
                    {
                        innerCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId", itemSpot.SpotId, FilterCompareType.Equal, FilterLogicType.Or));
                    }
                }
                condition.SubFilterConditions.Add(innerCondition);
            }

            // Recycled spots are never offered in the list, and their records are also excluded
            // here by one NotEqual filter per spot.
            var deleteSpots = _eventSpots.Where(t => t.IsRecycled).ToList();
            if (deleteSpots.Any())
            {
                // Example: recycled spots 2 and 5 give one And group holding SpotId != 2 and
                // SpotId != 5.
                var deleteInnerCondition = new FilterCondition(){LogicType = FilterLogicType.And};
                foreach (var deleteSpot in deleteSpots)
                {
                    deleteInnerCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SpotId", deleteSpot.SpotId, FilterCompareType.NotEqual));
                }
                condition.SubFilterConditions.Add(deleteInnerCondition);
            }
            if (!_isAllTime)
            {
                // The range applies only when both ends are set and the end is not before the
                // start. Otherwise no time filter is added, and no error is shown.
                if (_startTime.HasValue && _endTime.HasValue && _endTime.Value >= _startTime.Value)
                {
                    var innerCondition = new FilterCondition() { LogicType = FilterLogicType.And };
                    innerCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("AddTime", _startTime.Value, FilterCompareType.GreaterThanOrEqual));
                    innerCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("AddTime", _endTime.Value, FilterCompareType.LessThanOrEqual));
                    condition.SubFilterConditions.Add(innerCondition);
                }
            }
            //加上排序条件
            condition.OrderBy = new OrderByCondition() { OrderKeyName = "AddTime", OrderBy = OrderByType.Desc };
            return condition;
        }

        /// <summary>
        /// Keyword search runs locally against the cached attendees and turns each hit into
        /// identity filters on the records. Empty input, or no cache yet, returns null, meaning no
        /// keyword filter. LocalId is added only when above 0.
        /// </summary>
        private FilterCondition BuildQuickSearchFilterCondition()
        {
            // Because of Trim, a keyword of only spaces counts as empty and adds no filter.
            var input = tbSearchInput.Text.Trim();
            if(!string.IsNullOrEmpty(input) && Joins != null && Joins.Any())
            {
                // Each cached attendee is tested against eight fields, and a hit in any one of
                // them selects that attendee.
                var joinIds = Joins.Where(t=>Like(t.RealName,input) || Like(t.Mobile, input)
                                             || Like(t.Company,input) || Like(t.TrackingCode, input)
                                             || Like(t.IdCardNo, input) || Like(t.FullPY,input)
                                             || Like(t.Email, input) || Like(t.SignInCode, input)).Select(t=>new {uuid = t.uuid,JoinId = t.JoinId, LocalId = t.LocalId}).ToList();
                // With no hits, the filter on a new random GUID below matches no record, so the
                // query returns nothing instead of ignoring the keyword.
                if(joinIds.Any())
                {
                    // One Or group is added under this condition for each matching attendee, so a
                    // short keyword can produce many groups.
                    FilterCondition condition = new FilterCondition();
                    condition.LogicType = FilterLogicType.And;
                    foreach (var joinId in joinIds)
                    {
                        FilterCondition innerCondition = new FilterCondition();
                        innerCondition.LogicType = FilterLogicType.Or;
                        // A record can point to its attendee by UUId, JoinId or CLJoinId, so all
                        // three are offered. DoBindEntites matches rows with the same three keys.
                        innerCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("UUId", joinId.uuid, FilterCompareType.Equal, FilterLogicType.Or));
                        innerCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("JoinId", joinId.JoinId, FilterCompareType.Equal, FilterLogicType.Or));
                        if (joinId.LocalId > 0) innerCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("CLJoinId", joinId.LocalId, FilterCompareType.Equal, FilterLogicType.Or));
                        condition.SubFilterConditions.Add(innerCondition);
                    }
                    return condition;
                }
                //没有找到指定参与人直接用UUID查无此人
                return FilterCondition.CreateFilterCondition("UUId", Guid.NewGuid().ToString(), FilterCompareType.Equal);
            }
            // Null tells GetSearchFilterCondition to add no keyword condition.
            return null;
        }

        /// <summary>
        /// A case-sensitive substring test. An empty or null field matches only an empty keyword,
        /// and the caller never passes one, so null fields never match. Example: ("Zhang San",
        /// "San") is true; (null, "a") is false.
        /// </summary>
        private bool Like(string source, string keyword)
        {
            return (string.IsNullOrEmpty(source) && string.IsNullOrEmpty(keyword)) || (!string.IsNullOrEmpty(source) && source.Contains(keyword));
        }

        /// <summary>
        /// Fills the grid from one page of scan records. Each record is matched to a cached
        /// attendee by uuid first, then by JoinId (when above 0), then by CLJoinId against LocalId
        /// (when above 0). joinsMap maps record index to grid row, with -1 for no match. Example:
        /// records A, B, C with B unmatched give joins [jA, jC] and map {0:0, 1:-1, 2:1}. Unmatched
        /// records get no row and are only logged.
        /// </summary>
        protected override void DoBindEntites( IList<CLScanLog> entites)
        {
            ucPageMove.RefreshPageMove();
            // The rows are cleared on every bind, so a null or empty record list leaves the grid
            // empty.
            tableJoinList.Rows.Clear();
            if(entites != null && entites.Count > 0)
            {
                List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
                Dictionary<int, int> joinsMap = new Dictionary<int, int>();
                for (int i = 0; i < entites.Count; i++)
                {
                    // Every record index gets an entry that starts at -1, so the second loop can
                    // look up any i.
                    joinsMap.Add(i, -1);
                    // Without cached attendees no record matches, and the second loop logs an
                    // error for every record.
                    if (Joins != null && Joins.Any())
                    {
                        // The lookups run in order of preference and stop at the first hit. JoinId
                        // and CLJoinId are tried only when positive, so a zero id never matches an
                        // attendee whose id is unset.
                        var join = Joins.FirstOrDefault(t => t.uuid == entites[i].UUId);
                        if (join == null && entites[i].JoinId > 0) join = Joins.FirstOrDefault(t => t.JoinId == entites[i].JoinId);
                        if (join == null && entites[i].CLJoinId > 0) join = Joins.FirstOrDefault(t => t.LocalId == entites[i].CLJoinId);
                        if (join != null)
                        {
                            // The same attendee is added again when another record points to it,
                            // so it gets one row per record.
                            joins.Add(join);
                            joinsMap[i] = joins.Count - 1;
                        }
                    }
                }

                // The SignInTime column is replaced by a copy titled 首次签到时间, with the same SortId
                // and index. The shared field object is left unchanged, and only this local list
                // is altered.
                var fields = EventExt.GetCurrentFields(ApplicationFramework.CurrentEvent).ToList();
                var timeField = fields.FirstOrDefault(t => t.FieldName == "SignInTime");
                if (timeField != null)
                {
                    // Removing and inserting at the same index keeps the column in place before
                    // the sort by SortId.
                    var timeIndex = fields.IndexOf(timeField);
                    fields.Remove(timeField);

                    var clonefieldStateField = new CLEventUserJoinField()
                    {
                        FieldName = timeField.FieldName,
                        DisplayName = SR.GetResource("首次签到时间"),
                        SortId = timeField.SortId,
                        FieldType = timeField.FieldType,
                        FieldId = timeField.FieldId
                    };
                    fields.Insert(timeIndex, clonefieldStateField);
                }


                // The fields are sorted by SortId before binding, so the attendee columns follow
                // SortId order.
                EventJoinDataGridViewDataBinder databoundgrid
                    = new EventJoinDataGridViewDataBinder(tableJoinList, joins, fields.OrderBy(t=>t.SortId).ToList(), true, true);
                // The spec column order here fixes the cell positions written in the loop below.
                int index = 0;
                // The third argument is false for the check-box column, "--" for ScanCount and
                // empty text for the other columns.
                databoundgrid.AddSpecColumn(index++, colSelecte, false);
                databoundgrid.AddSpecColumn(index++, SpotName, "");
                databoundgrid.AddSpecColumn(index++, ScanCount, "--");
                databoundgrid.AddSpecColumn(index++, ScanTime, "");
                databoundgrid.AddSpecColumn(index++, DeviceName, "");
                databoundgrid.AddSpecColumn(index++, SignInDirection, "");
                databoundgrid.AddSpecColumn(index++, FromType, "");
                databoundgrid.AddSpecColumn(index++, Remark, "");
                databoundgrid.AddSpecColumn(index++, colInputFromType, "");
                
                // The rows exist only after Bind, so the cell writes below must come after it.
                databoundgrid.Bind(true, false);

                for (int i = 0; i < entites.Count; i++)
                {
                    var log = entites[i];
                    // The spot is looked up among all event spots, recycled ones included; an
                    // unknown SpotId leaves the spot name empty.
                    var tempSpot = _eventSpots.FirstOrDefault(t => t.SpotId == log.SpotId);
                    var rowIndex = joinsMap[i];
                    if(rowIndex >= 0)
                    {
                        index = 0;
                        // Cells are written by position, 0 to 8, in the same order the spec
                        // columns were added above, so reordering one list means reordering the
                        // other. The row index assumes the binder made one row per entry of joins,
                        // in order.
                        tableJoinList.Rows[rowIndex].Cells[index++].Value = false;
                        tableJoinList.Rows[rowIndex].Cells[index++].Value = tempSpot != null ? tempSpot.Title : "";                        
                        // A positive ScanCounting is shown as is. Otherwise 签到屏签到点 spots show "--"
                        // and every other or unknown spot shows "1".
                        tableJoinList.Rows[rowIndex].Cells[index++].Value = log.ScanCounting > 0? log.ScanCounting.ToString() : (tempSpot != null && tempSpot.SpotType == ScanSpotType.签到屏签到点? "--": "1");
                        // AddTime is shown in the application's default date-time format.
                        tableJoinList.Rows[rowIndex].Cells[index++].Value = log.AddTime.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
                        tableJoinList.Rows[rowIndex].Cells[index++].Value = log.DeviceCode;
                        // Only OUT reads as 离开; every other direction value reads as 进入.
                        tableJoinList.Rows[rowIndex].Cells[index++].Value = log.Direction == SignIn.Entity.SignInDirection.OUT ? SR.GetResource("离开") : SR.GetResource("进入");
                        tableJoinList.Rows[rowIndex].Cells[index++].Value = SR.GetResource(log.GetSignFromTypeName());
                        tableJoinList.Rows[rowIndex].Cells[index++].Value = log.Remark;
                        tableJoinList.Rows[rowIndex].Cells[index++].Value = log.InputFromType;
                        // Each row keeps its source CLScanLog in Tag.
                        tableJoinList.Rows[rowIndex].Tag = log;
                    }
                    else
                    {
                        // An unmatched record is only logged, so the grid then holds fewer rows
                        // than there are records.
                        Logger.Error(new SignInBaseException(SR.GetResource("签到记录数和显示的表格行数不同！")));
                    }
                }
            }
        }

        /// <summary>
        /// The designer wires both btnGoBack and btnCancel to this handler; Dispose closes the
        /// screen through the Dispose(bool) override.
        /// </summary>
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void lblSearch_Click(object sender, EventArgs e)
        {
            RefreshPage();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Only a confirmed dialog starts an export. The success message comes later from
            // _presenter_OnExportScanLogCompleted.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this._presenter.DoExportScanLogs(saveFileDialog.FileName, false);
            }
        }

        void _presenter_OnExportScanLogCompleted(object sender, EventArgs e)
        {
            ShowMessage(SR.GetResource("导出成功！"), "提示");
        }

        private void btnExportNotRepeatLog_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // This export shares the same save dialog, and so the same default file name and
                // filter, as btnExport.
                this._presenter.DoExportNotRepeatScanLogs(saveFileDialog.FileName);
            }
        }

        private void btnCreateReport_Click(object sender, EventArgs e)
        {
            // Opens the statistics page at EventUri/{EventId}/manage/signinStatistics. Note that
            // format argument {1} comes first. The event comes from
            // ApplicationFramework.CurrentEvent, not this screen's field.
            HttpHelper.OpenUrl(HttpHelper.Get31ValidPath(ApplicationFramework.CurrentUser.UserId, ApplicationFramework.CurrentEvent.EventId, string.Format("{1}/{0}/manage/signinStatistics", ApplicationFramework.CurrentEvent.EventId, SignIn.Framework.Builtin.Application.EventUri)));
        }

        /// <summary>
        /// This handles the spot list. The guard skips changes while the list is hidden or has no
        /// selection, and otherwise refreshes both the records and the counts.
        /// </summary>
        private void cbSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbSearchSpots.Visible && cbSearchSpots.SelectedIndex > -1)
            {
                // RefreshPage runs first so the list query starts at once, and the counts follow
                // on the worker thread.
                RefreshPage();
                RefreshUnsignInJoinCount();
            }
        }

        private void tbSearchInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the search box acts as a click on 搜索.
            if (e.KeyChar == KeyChars.Enter)
            {
                lblSearch_Click(sender, e);
            }
        }

        private void lblRefresh_Click(object sender, EventArgs e)
        {
            // Only the presenter is called here; this handler does not call RefreshPage itself.
            _presenter.RefreshData();
        }

        private void lblRefresh_MouseEnter(object sender, EventArgs e)
        {
            // The active refresh icon is shown only when not running as 客户端 and not 离线.
            if (ApplicationFramework.CurrentParameter.IdentityType != RunIdentityType.客户端
                && ApplicationFramework.CurrentParameter.NetworkState != RunNetworkState.离线)
                lblRefresh.Image = Resources.Selectsession_icon_refresh_active;
        }

        private void lblRefresh_MouseLeave(object sender, EventArgs e)
        {
            // Uses the same test as MouseEnter, so the icon switches back only where it could have
            // switched to the active image.
            if (ApplicationFramework.CurrentParameter.IdentityType != RunIdentityType.客户端
                && ApplicationFramework.CurrentParameter.NetworkState != RunNetworkState.离线)
                lblRefresh.Image = Resources.Selectsession_icon_refresh;
        }

        /// <summary>
        /// Groups depend on the type, so a type change clears them and rebuilds the spot list.
        /// </summary>
        private void cbSearchSpotType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeSpotGroups(null);
        }

        /// <summary>
        /// Setting the type by value can raise cbSearchSpotType_SelectedIndexChanged, which then
        /// clears the groups.
        /// </summary>
        private void ChangeSpotType(ScanSpotType spotType)
        {
            this.cbSearchSpotType.SelectedValue = (int)spotType;
        }

        /// <summary>
        /// The field must be set before BuildSpots, because BuildSpots reads it. Passing null
        /// clears the group filter and resets the label to its prompt.
        /// </summary>
        private void ChangeSpotGroups(List<CLSpotGroup> spotGroups)
        {
            this._selectedSpotGroups = spotGroups;
            this.BindSpotGroups();
            this.BuildSpots();
        }

        /// <summary>
        /// Offers only the groups of the chosen type. OK replaces the selection and rebuilds the
        /// spot list.
        /// </summary>
        private void cbxSelGroups_Click(object sender, EventArgs e)
        {
            // ToList gives a new list, so the type filter below leaves SpotGroups unchanged.
            var spotGroups = SpotGroups.ToList();
            var spotType = (int)this.cbSearchSpotType.SelectedValue;
            if(spotType != -1)
            {
                var type = (ScanSpotType)spotType;
                Func<CLSpotGroup, bool> func = t => t.SpotType == type;
                if(type == ScanSpotType.高拍仪签到)
                {
                    func = t => t.SpotType == type || t.SpotType == ScanSpotType.接口签到;
                }                
                spotGroups = spotGroups.Where(func).ToList();
            }
            // The dialog gets the type-filtered groups and the current selection; Cancel leaves
            // _selectedSpotGroups as it was.
            FrmSelSpotGroup frm = new FrmSelSpotGroup(spotGroups, _selectedSpotGroups);
            if (FrmProgress.ShowAnyForm(ParentForm, frm) == DialogResult.OK)
            {
                ChangeSpotGroups(frm.SelectedSpotGroups);
            }
        }

        /// <summary>
        /// Besides storing the total, this right-aligns the signed-in label pair and puts the
        /// counts panel to its left. Example: panel 409, title 56 and count 15 give title X 348,
        /// count X 398 and counts panel X 43.
        /// </summary>
        public override long SignInJoinCount
        {
            get
            {
                return base.SignInJoinCount;
            }
            set
            {
                base.SignInJoinCount = value;
                this.SafeRunMethod(() =>
                                    {
                                        lblSignInTotal.Text = value.ToString();
                                        int rightWidth = lblSignInTotalTitle.Width + lblSignInTotal.Width - 10;
                                        lblSignInTotalTitle.Location = new Point(panelTotal.Width - rightWidth, lblSignInTotalTitle.Location.Y);
                                        // The count is placed a fixed 50 pixels right of the
                                        // title's left edge, not at an offset taken from the
                                        // title's width.
                                        lblSignInTotal.Location = new Point(lblSignInTotalTitle.Location.X + 50, lblSignInTotal.Location.Y);
                                        panelUnsignin.Location = new Point(lblSignInTotalTitle.Location.X - panelUnsignin.Width,panelUnsignin.Location.Y);
                                    });
            }
        }

        private void lblTotal_DoubleClick(object sender, EventArgs e)
        {
            // lblSignInTotal also has a Click handler, so a double-click on it starts the
            // signed-in drill-down as well as the recount.
            this._presenter.RefreshSignInCount();
        }

        /// <summary>
        /// The drill-down needs a real spot (id above 0), so the placeholder gives an error.
        /// </summary>
        private void lblSignInTotal_Click(object sender, EventArgs e)
        {
            var spot = this.cbSearchSpots.SelectedItem as CLSpot;
            if(spot != null && spot.SpotId > 0)
            {
                _presenter.RefreshSpotSignInJoins(spot);
            }else
            {
                ShowError(SR.GetResource("请选择一个有效的签到点！"), "错误");
            }
        }

        void _presenter_RefreshSpotSignInJoinsCompleted(object sender, RefreshSpotJoinsComplatedEventArgs e)
        {
            var ucView = new UcSpotJoinsView(e.Spot, e.Joins, SR.GetResource("已签到"));
            OwnerContainer.Show(ucView);
        }

        /// <summary>
        /// One count job at a time. A request made while the worker is busy is dropped, not queued.
        /// </summary>
        private void RefreshUnsignInJoinCount()
        {
            if (!_refreshUnsignInJoinCountWorker.IsBusy)
            {
                // The selected item is passed as the argument, so the worker thread never reads
                // the combo box.
                _refreshUnsignInJoinCountWorker.RunWorkerAsync(this.cbSearchSpots.SelectedItem);
            }
        }

        /// <summary>
        /// Runs on the worker thread, so the presenter count calls happen off the UI thread. Only
        /// the placeholder's absence and the four listed spot types produce counts; any other type
        /// returns null.
        /// </summary>
        void _refreshUnsignInJoinCountWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var spot = e.Argument as CLSpot;
            if(spot == null || spot.SpotId <=0 || (spot.SpotType != ScanSpotType.签到屏签到点 && spot.SpotType != ScanSpotType.高拍仪签到
                && spot.SpotType != ScanSpotType.扫码通道签到 && spot.SpotType != ScanSpotType.接口签到))
            {
                e.Result = null;
            }else
            {
                var result = new SpotSignInCountInfo();
                // The two presenter calls run one after the other on the worker thread. An
                // exception in either ends the job and reaches the completion handler as e.Error.
                result.UnsignInJoinCount = _presenter.GetSpotUnsignInJoinCount(spot.SpotId);
                result.ShouldSignInJoinCount = _presenter.GetSpotShouldSignInJoinCount(spot.SpotId);
                e.Result = result;
            }
        }

        /// <summary>
        /// This runs after the worker finishes. A null result hides the counts panel. A negative
        /// count is shown as 刷新中 instead of a number.
        /// </summary>
        void _refreshUnsignInJoinCountWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A worker error is treated like a null result: the panel is hidden and no message is
            // shown.
            var result = e.Error == null ? e.Result as SpotSignInCountInfo : null;
            if (result != null)
            {
                lblUnsignInJoinCount.Text = result.UnsignInJoinCount < 0 ? SR.GetResource("刷新中") : result.UnsignInJoinCount.ToString();
                // The title and count are right-aligned inside panelUnsignin. Example: panel 305,
                // title 56 and count 15 give rightWidth 61, title X 229 and count X 279.
                int rightWidth = lblUnsigninTitle.Width + lblUnsignInJoinCount.Width - 10;
                lblUnsigninTitle.Location = new Point(panelUnsignin.Width - rightWidth - 15, lblUnsigninTitle.Location.Y);
                lblUnsignInJoinCount.Location = new Point(lblUnsigninTitle.Location.X + 50, lblUnsignInJoinCount.Location.Y);
                lblShouldSignInCount.Text = result.ShouldSignInJoinCount < 0 ? SR.GetResource("刷新中") : result.ShouldSignInJoinCount.ToString();
                // The should-sign-in pair goes to the left of the not-signed-in title. Example:
                // title X 229 and count width 15 give count X 209; with a title width of 56, the
                // should-sign-in title lands at X 158.
                lblShouldSignInCount.Location = new Point(lblUnsigninTitle.Location.X - lblShouldSignInCount.Width - 5, lblShouldSignInCount.Location.Y);
                lblShouldSignInTitle.Location = new Point(lblShouldSignInCount.Location.X - lblShouldSignInTitle.Width + 5,
                                                          lblShouldSignInTitle.Location.Y);
                panelUnsignin.Visible = true;
                //显示判断
                var checkNum = result.ShouldSignInJoinCount - result.UnsignInJoinCount;
                if(lblSignInTotal.Text != checkNum.ToString())
                {
                    this.toolTip.SetToolTip(this.lblSignInTotal, SR.GetResource("当前已签到数据可能存在于当前设置的应签到人员名单冲突！"));
                    this.toolTip.SetToolTip(this.lblSignInTotalTitle, SR.GetResource("当前已签到数据可能存在于当前设置的应签到人员名单冲突！"));
                }else
                {
                    this.toolTip.SetToolTip(this.lblSignInTotal, "");
                    this.toolTip.SetToolTip(this.lblSignInTotalTitle, "");
                }

            }else
            {
                // Hidden for the placeholder, for spot types without counts and for worker errors.
                panelUnsignin.Visible = false;
            }
        }

        private void lblUnsignInJoinCount_Click(object sender, EventArgs e)
        {
            var spot = this.cbSearchSpots.SelectedItem as CLSpot;
            if (spot != null && spot.SpotId > 0)
            {
                _presenter.RefreshSpotUnsignInJoins(spot);
            }else
            {
                ShowError(SR.GetResource("请选择一个有效的签到点！"), "错误");
            }
        }

        void _presenter_RefreshSpotUnsigninJoinsCompleted(object sender, RefreshSpotJoinsComplatedEventArgs e)
        {
            var ucView = new UcSpotJoinsView(e.Spot, e.Joins, SR.GetResource("未签到"));
            OwnerContainer.Show(ucView);
        }

        private void lblShouldSignInCount_Click(object sender, EventArgs e)
        {
            var spot = this.cbSearchSpots.SelectedItem as CLSpot;
            if (spot != null && spot.SpotId > 0)
            {
                _presenter.RefreshSpotShouldSignInJoins(spot);
            }
            else
            {
                ShowError(SR.GetResource("请选择一个有效的签到点！"), "错误");
            }
        }

        void _presenter_RefreshSpotShouldSignInJoinsCompleted(object sender, RefreshSpotJoinsComplatedEventArgs e)
        {
            var ucView = new UcSpotJoinsView(e.Spot, e.Joins, SR.GetResource("应签到"));
            OwnerContainer.Show(ucView);
        }

        /// <summary>
        /// Applies the picked range and refreshes. Both ends are cut to whole minutes after the
        /// label text is set. Example: 10:20:42.500 becomes 10:20:00.000, so with LessThanOrEqual,
        /// records later in the end minute fall outside.
        /// </summary>
        private void lblSignInTime_Click(object sender, EventArgs e)
        {
            var frm = new FrmSelectSignInTime(_startTime,_endTime);
            if (FrmProgress.ShowAnyForm(ParentForm, frm) == DialogResult.OK)
            {
                // The three values are taken together. When IsAll is true the range is still
                // stored, but GetSearchFilterCondition ignores it.
                _startTime = frm.StartTime;_endTime= frm.EndTime;_isAllTime = frm.IsAll;
                // The label uses M/d h:m, so 21:05 shows as 9:5 with a 12-hour clock and no AM/PM.
                // The tooltip uses the full 24-hour form.
                lblSignInTime.Text = !_isAllTime ? string.Format("{0}-{1}", _startTime.Value.ToString("M/d h:m"), _endTime.Value.ToString("M/d h:m")) : SR.GetResource("全部时间");
                toolTip.SetToolTip(lblSignInTime, !_isAllTime ? string.Format(SR.GetResource("当前选中时间：{0}-{1}"), _startTime.Value.ToString("yyyy/MM/dd HH:mm"), _endTime.Value.ToString("yyyy/MM/dd HH:mm")) : SR.GetResource("请点击选中时间"));
                if (_startTime.HasValue) _startTime = _startTime.Value.AddSeconds(-_startTime.Value.Second).AddMilliseconds(-_startTime.Value.Millisecond);
                if (_endTime.HasValue) _endTime = _endTime.Value.AddSeconds(-_endTime.Value.Second).AddMilliseconds(-_endTime.Value.Millisecond);
                // The count job takes only the spot, so it is not restarted here.
                RefreshPage();
            }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Owns the designer components, such as the tooltip, and is disposed together with this
        /// control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every control event handler; the Mono check
        /// on colSelecte is its only runtime branch. Each title label and its count share one Click
        /// handler, and cbSearchSpots raises cbSearchType_SelectedIndexChanged. The sample items in
        /// both combo boxes are replaced once BindSpotType and BuildSpots set their data sources,
        /// and panelUnsignin starts hidden until a count result arrives.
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
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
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
            this.colInputFromType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblRefresh = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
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
            this.lblSearch = new System.Windows.Forms.Label();
            this.panelSearchInput = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSearchInput = new SignIn.Components.BaseControls.TipTextBox();
            this.panelNavigation = new System.Windows.Forms.Panel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblNavInfo = new System.Windows.Forms.Label();
            this.panelTopRight = new System.Windows.Forms.Panel();
            this.tableLayoutPanelBackButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnGoBack = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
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
            this.panelSearchType.SuspendLayout();
            this.panelSearchInput.SuspendLayout();
            this.panelNavigation.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.tableLayoutPanelBackButton.SuspendLayout();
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
            this.dataGridViewImageColumn1.Image = global::SignIn.Components.Properties.Resources.SignIn_SpotList_EditSpot;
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
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelButton, 0, 2);
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelUserRegion, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelNavigation, 0, 0);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // tableLayoutPanelButton
            // 
            this.tableLayoutPanelButton.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.tableLayoutPanelButton.ColumnCount = 9;
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.Controls.Add(this.btnExport, 1, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnExportNotRepeatLog, 3, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnCreateReport, 5, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnCancel, 7, 1);
            this.tableLayoutPanelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButton.Location = new System.Drawing.Point(0, 526);
            this.tableLayoutPanelButton.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButton.Name = "tableLayoutPanelButton";
            this.tableLayoutPanelButton.RowCount = 3;
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.Size = new System.Drawing.Size(1024, 78);
            this.tableLayoutPanelButton.TabIndex = 12;
            // 
            // btnExport
            // 
            this.btnExport.AccessibleName = "导出记录";
            this.btnExport.ActionBehavior = "导出";
            this.btnExport.ActionDataType = "签到记录";
            this.btnExport.ActionDescription = "导出签到记录";
            this.btnExport.ActionName = "SignInLogExport";
            this.btnExport.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExport.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnExport.Location = new System.Drawing.Point(222, 25);
            this.btnExport.Margin = new System.Windows.Forms.Padding(0);
            this.btnExport.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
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
            this.btnExportNotRepeatLog.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnExportNotRepeatLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExportNotRepeatLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportNotRepeatLog.FlatAppearance.BorderSize = 0;
            this.btnExportNotRepeatLog.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExportNotRepeatLog.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExportNotRepeatLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportNotRepeatLog.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportNotRepeatLog.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnExportNotRepeatLog.Location = new System.Drawing.Point(372, 25);
            this.btnExportNotRepeatLog.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportNotRepeatLog.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnExportNotRepeatLog.MouseEnterFont = null;
            this.btnExportNotRepeatLog.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnExportNotRepeatLog.Name = "btnExportNotRepeatLog";
            this.btnExportNotRepeatLog.NotSupportBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_disable;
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
            this.btnCreateReport.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnCreateReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCreateReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCreateReport.FlatAppearance.BorderSize = 0;
            this.btnCreateReport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCreateReport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCreateReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateReport.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCreateReport.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCreateReport.Location = new System.Drawing.Point(522, 25);
            this.btnCreateReport.Margin = new System.Windows.Forms.Padding(0);
            this.btnCreateReport.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnCreateReport.MouseEnterFont = null;
            this.btnCreateReport.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCreateReport.Name = "btnCreateReport";
            this.btnCreateReport.NotSupportBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_disable;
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
            // btnCancel
            // 
            this.btnCancel.AccessibleName = "返回";
            this.btnCancel.ActionBehavior = null;
            this.btnCancel.ActionDataType = null;
            this.btnCancel.ActionDescription = null;
            this.btnCancel.ActionName = null;
            this.btnCancel.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new System.Drawing.Point(672, 25);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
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
            this.btnCancel.Click += new System.EventHandler(this.btnGoBack_Click);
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
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 48);
            this.tableLayoutPanelUserRegion.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 4;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(1024, 478);
            this.tableLayoutPanelUserRegion.TabIndex = 5;
            // 
            // panelSearchResult
            // 
            this.panelSearchResult.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchResult.Location = new System.Drawing.Point(0, 0);
            this.panelSearchResult.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchResult.Name = "panelSearchResult";
            this.panelSearchResult.Size = new System.Drawing.Size(1024, 1);
            this.panelSearchResult.TabIndex = 7;
            // 
            // panelPageControl
            // 
            this.panelPageControl.Controls.Add(this.tableLayoutPanel);
            this.panelPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPageControl.Location = new System.Drawing.Point(0, 428);
            this.panelPageControl.Margin = new System.Windows.Forms.Padding(0);
            this.panelPageControl.Name = "panelPageControl";
            this.panelPageControl.Size = new System.Drawing.Size(1024, 50);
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
            this.tableLayoutPanel.Size = new System.Drawing.Size(1024, 50);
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
            this.panelTotal.Size = new System.Drawing.Size(409, 30);
            this.panelTotal.TabIndex = 3;
            // 
            // panelUnsignin
            // 
            this.panelUnsignin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUnsignin.Controls.Add(this.lblShouldSignInCount);
            this.panelUnsignin.Controls.Add(this.lblShouldSignInTitle);
            this.panelUnsignin.Controls.Add(this.lblUnsignInJoinCount);
            this.panelUnsignin.Controls.Add(this.lblUnsigninTitle);
            this.panelUnsignin.Location = new System.Drawing.Point(3, 0);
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
            this.lblSignInTotal.Location = new System.Drawing.Point(357, 7);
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
            this.lblSignInTotalTitle.Location = new System.Drawing.Point(307, 7);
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
            this.panelTableRegion.Location = new System.Drawing.Point(0, 55);
            this.panelTableRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelTableRegion.Name = "panelTableRegion";
            this.panelTableRegion.Size = new System.Drawing.Size(1024, 373);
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
            this.Remark,
            this.colInputFromType});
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
            this.tableJoinList.Size = new System.Drawing.Size(1024, 373);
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
            // Mono's check-box cells refuse the Popup style (they throw): Flat there.
            this.colSelecte.FlatStyle = Type.GetType("Mono.Runtime") == null ? System.Windows.Forms.FlatStyle.Popup : System.Windows.Forms.FlatStyle.Flat;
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
            // colInputFromType
            // 
            this.colInputFromType.HeaderText = "输入来源";
            this.colInputFromType.Name = "colInputFromType";
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(244, 246, 245);
            this.panelTop.Controls.Add(this.lblRefresh);
            this.panelTop.Controls.Add(this.panelSearchType);
            this.panelTop.Controls.Add(this.lblSearch);
            this.panelTop.Controls.Add(this.panelSearchInput);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 1);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1024, 54);
            this.panelTop.TabIndex = 10;
            // 
            // lblRefresh
            // 
            this.lblRefresh.AccessibleName = "同步数据";
            this.lblRefresh.ActionBehavior = null;
            this.lblRefresh.ActionDataType = null;
            this.lblRefresh.ActionDescription = null;
            this.lblRefresh.ActionName = null;
            this.lblRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblRefresh.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRefresh.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRefresh.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblRefresh.Image = global::SignIn.Components.Properties.Resources.Selectsession_icon_refresh;
            this.lblRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRefresh.Location = new System.Drawing.Point(945, 16);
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
            this.lblRefresh.TabIndex = 30;
            this.lblRefresh.Text = "同步数据";
            this.lblRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRefresh.ToolTipText = null;
            this.lblRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            this.lblRefresh.MouseEnter += new System.EventHandler(this.lblRefresh_MouseEnter);
            this.lblRefresh.MouseLeave += new System.EventHandler(this.lblRefresh_MouseLeave);
            // 
            // panelSearchType
            // 
            this.panelSearchType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearchType.Controls.Add(this.lblSignInTime);
            this.panelSearchType.Controls.Add(this.label1);
            this.panelSearchType.Controls.Add(this.label4);
            this.panelSearchType.Controls.Add(this.lblSelectSpotGroups);
            this.panelSearchType.Controls.Add(this.label2);
            this.panelSearchType.Controls.Add(this.label5);
            this.panelSearchType.Controls.Add(this.cbSearchSpotType);
            this.panelSearchType.Controls.Add(this.lblSearchTitle);
            this.panelSearchType.Controls.Add(this.cbSearchSpots);
            this.panelSearchType.Location = new System.Drawing.Point(19, 0);
            this.panelSearchType.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchType.Name = "panelSearchType";
            this.panelSearchType.Size = new System.Drawing.Size(708, 54);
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
            this.lblSignInTime.Image = global::SignIn.Components.Properties.Resources.btnNetworkState;
            this.lblSignInTime.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSignInTime.Location = new System.Drawing.Point(549, 16);
            this.lblSignInTime.Name = "lblSignInTime";
            this.lblSignInTime.Size = new System.Drawing.Size(140, 23);
            this.lblSignInTime.TabIndex = 34;
            this.lblSignInTime.Text = "--请选择时间段--";
            this.lblSignInTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSignInTime.Click += new System.EventHandler(this.lblSignInTime_Click);
            // 
            // label1
            // 
            this.label1.Image = global::SignIn.Components.Properties.Resources.EventHome_SplitLine1;
            this.label1.Location = new System.Drawing.Point(528, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 20);
            this.label1.TabIndex = 33;
            // 
            // label4
            // 
            this.label4.Image = global::SignIn.Components.Properties.Resources.EventHome_SplitLine1;
            this.label4.Location = new System.Drawing.Point(340, 16);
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
            this.lblSelectSpotGroups.Image = global::SignIn.Components.Properties.Resources.btnNetworkState;
            this.lblSelectSpotGroups.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectSpotGroups.Location = new System.Drawing.Point(197, 16);
            this.lblSelectSpotGroups.Name = "lblSelectSpotGroups";
            this.lblSelectSpotGroups.Size = new System.Drawing.Size(140, 23);
            this.lblSelectSpotGroups.TabIndex = 31;
            this.lblSelectSpotGroups.Text = "--请选择签到分组--";
            this.lblSelectSpotGroups.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSelectSpotGroups.Click += new System.EventHandler(this.cbxSelGroups_Click);
            // 
            // label2
            // 
            this.label2.Image = global::SignIn.Components.Properties.Resources.EventHome_SplitLine1;
            this.label2.Location = new System.Drawing.Point(178, 16);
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
            this.label5.Location = new System.Drawing.Point(-1, 19);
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
            this.cbSearchSpotType.Location = new System.Drawing.Point(75, 16);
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
            this.lblSearchTitle.Location = new System.Drawing.Point(356, 19);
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
            this.cbSearchSpots.Location = new System.Drawing.Point(400, 16);
            this.cbSearchSpots.Margin = new System.Windows.Forms.Padding(0);
            this.cbSearchSpots.Name = "cbSearchSpots";
            this.cbSearchSpots.Size = new System.Drawing.Size(125, 23);
            this.cbSearchSpots.TabIndex = 24;
            this.cbSearchSpots.SelectedIndexChanged += new System.EventHandler(this.cbSearchType_SelectedIndexChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.AccessibleName = "搜索";
            this.lblSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSearch.AutoSize = true;
            this.lblSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSearch.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSearch.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblSearch.Location = new System.Drawing.Point(914, 19);
            this.lblSearch.Margin = new System.Windows.Forms.Padding(0);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(32, 17);
            this.lblSearch.TabIndex = 27;
            this.lblSearch.Text = "搜索";
            this.lblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSearch.Click += new System.EventHandler(this.lblSearch_Click);
            // 
            // panelSearchInput
            // 
            this.panelSearchInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearchInput.BackgroundImage = global::SignIn.Components.Properties.Resources.JoinList_Search;
            this.panelSearchInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSearchInput.Controls.Add(this.label3);
            this.panelSearchInput.Controls.Add(this.tbSearchInput);
            this.panelSearchInput.Location = new System.Drawing.Point(724, 0);
            this.panelSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchInput.Name = "panelSearchInput";
            this.panelSearchInput.Size = new System.Drawing.Size(190, 54);
            this.panelSearchInput.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Image = global::SignIn.Components.Properties.Resources.JoinList_SearchIcon;
            this.label3.Location = new System.Drawing.Point(11, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 20);
            this.label3.TabIndex = 6;
            // 
            // tbSearchInput
            // 
            this.tbSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearchInput.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.tbSearchInput.Location = new System.Drawing.Point(32, 18);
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
            // panelNavigation
            // 
            this.panelNavigation.BackColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.panelNavigation.Controls.Add(this.tableLayoutPanelTop);
            this.panelNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNavigation.Location = new System.Drawing.Point(0, 0);
            this.panelNavigation.Margin = new System.Windows.Forms.Padding(0);
            this.panelNavigation.Name = "panelNavigation";
            this.panelNavigation.Size = new System.Drawing.Size(1024, 48);
            this.panelNavigation.TabIndex = 4;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.ColumnCount = 3;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTop.Controls.Add(this.lblNavInfo, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.panelTopRight, 2, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(1024, 48);
            this.tableLayoutPanelTop.TabIndex = 0;
            // 
            // lblNavInfo
            // 
            this.lblNavInfo.AccessibleName = "签到点A > 签到记录";
            this.lblNavInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNavInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNavInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNavInfo.ForeColor = System.Drawing.Color.White;
            this.lblNavInfo.Location = new System.Drawing.Point(15, 0);
            this.lblNavInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblNavInfo.Name = "lblNavInfo";
            this.lblNavInfo.Size = new System.Drawing.Size(504, 48);
            this.lblNavInfo.TabIndex = 0;
            this.lblNavInfo.Text = "签到点A > 签到记录";
            this.lblNavInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTopRight
            // 
            this.panelTopRight.Controls.Add(this.tableLayoutPanelBackButton);
            this.panelTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopRight.Location = new System.Drawing.Point(519, 0);
            this.panelTopRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelTopRight.Name = "panelTopRight";
            this.panelTopRight.Size = new System.Drawing.Size(505, 48);
            this.panelTopRight.TabIndex = 1;
            // 
            // tableLayoutPanelBackButton
            // 
            this.tableLayoutPanelBackButton.ColumnCount = 3;
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanelBackButton.Controls.Add(this.btnGoBack, 1, 0);
            this.tableLayoutPanelBackButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBackButton.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBackButton.Name = "tableLayoutPanelBackButton";
            this.tableLayoutPanelBackButton.RowCount = 1;
            this.tableLayoutPanelBackButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.Size = new System.Drawing.Size(505, 48);
            this.tableLayoutPanelBackButton.TabIndex = 0;
            // 
            // btnGoBack
            // 
            this.btnGoBack.AccessibleName = "返回";
            this.btnGoBack.ActionBehavior = null;
            this.btnGoBack.ActionDataType = null;
            this.btnGoBack.ActionDescription = null;
            this.btnGoBack.ActionName = null;
            this.btnGoBack.BackgroundImage = global::SignIn.Components.Properties.Resources.back_notext_90x28;
            this.btnGoBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnGoBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGoBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGoBack.FlatAppearance.BorderSize = 0;
            this.btnGoBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoBack.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnGoBack.ForeColor = System.Drawing.Color.White;
            this.btnGoBack.Location = new System.Drawing.Point(382, 0);
            this.btnGoBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnGoBack.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn_mouseover_90x28;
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
            this.btnGoBack.Click += new System.EventHandler(this.btnGoBack_Click);
            // 
            // UcScanLogList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcScanLogList";
            this.Size = new System.Drawing.Size(1024, 604);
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

        /// <summary>
        /// Holds the group and time tooltips and the warning tooltip on the signed-in total.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelNavigation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        private System.Windows.Forms.Label lblNavInfo;
        private System.Windows.Forms.Panel panelTopRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBackButton;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnGoBack;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserRegion;
        private System.Windows.Forms.Panel panelSearchResult;
        private System.Windows.Forms.Panel panelTableRegion;
        private SignIn.Components.BaseControls.DataGridViewHScrollBar dataGridViewHScrollBar1;
        /// <summary>
        /// Filled by DoBindEntites with one row per matched record.
        /// </summary>
        private System.Windows.Forms.DataGridView tableJoinList;
        private System.Windows.Forms.Panel panelPageControl;
        private System.Windows.Forms.Panel panelTop;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanelButton;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExport;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExportNotRepeatLog;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCreateReport;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancel;
        private System.Windows.Forms.Panel panelSearchInput;
        private System.Windows.Forms.Label label3;
        private SignIn.Components.BaseControls.TipTextBox tbSearchInput;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Panel panelSearchType;
        /// <summary>
        /// Shared by both export buttons.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanel;
        /// <summary>
        /// Bound to this view in the constructor and refreshed at the start of each bind.
        /// </summary>
        private SignIn.Components.BaseControls.UcPageMove ucPageMove;
        private System.Windows.Forms.Panel panelTotal;
        /// <summary>
        /// Its text is compared with should minus not-signed-in to set or clear the warning
        /// tooltip.
        /// </summary>
        private System.Windows.Forms.Label lblSignInTotal;
        private System.Windows.Forms.Label lblSignInTotalTitle;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The spot type filter; value -1 means every type, and a change here clears the groups.
        /// </summary>
        private SignIn.Components.BaseControls.ComboBoxEx cbSearchSpotType;
        private System.Windows.Forms.Label lblSearchTitle;
        /// <summary>
        /// The spot filter; selecting an item refreshes the records and starts the count job.
        /// </summary>
        private SignIn.Components.BaseControls.ComboBoxEx cbSearchSpots;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Clicking this label opens the group picker, and BindSpotGroups fits its text to the
        /// label width.
        /// </summary>
        private System.Windows.Forms.Label lblSelectSpotGroups;
        /// <summary>
        /// Holds the should-sign-in and not-signed-in pairs; the SignInJoinCount setter places it
        /// to the left of the signed-in title.
        /// </summary>
        private System.Windows.Forms.Panel panelUnsignin;
        private SignIn.Components.BaseControls.UserActionLabel lblUnsignInJoinCount;
        private SignIn.Components.BaseControls.UserActionLabel lblUnsigninTitle;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its text changes only after a confirmed pick in FrmSelectSignInTime.
        /// </summary>
        private System.Windows.Forms.Label lblSignInTime;
        private SignIn.Components.BaseControls.UserActionLabel lblShouldSignInCount;
        private SignIn.Components.BaseControls.UserActionLabel lblShouldSignInTitle;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblRefresh;
        /// <summary>
        /// Spec column 0; DoBindEntites writes false into it for each bound row.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelecte;
        private System.Windows.Forms.DataGridViewLinkColumn delCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpotName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScanCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScanTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn DeviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FromType;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignInDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn Remark;
        /// <summary>
        /// The last spec column, filled from the record's InputFromType.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colInputFromType;

        #endregion
    }
}
