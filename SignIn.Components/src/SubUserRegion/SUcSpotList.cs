/*
 * Shows one page at a time of the current event's sign-in spots of a single spot type, chosen with
 * four type buttons, and lets the user narrow the list by spot group, recycle-bin state and a
 * quick-search text. Every path that changes the list builds a FilterCondition in GetCondition and
 * assigns it to the inherited CurrentCondition. Each page of spots comes back through
 * DoBindEntites, which fills the grid and stores each CLSpot in its row's Tag. Restore, stop-all,
 * export and full refresh go through SpotListPresenter, whose events re-run the current query.
 * _displayedSpotType, _selectSpotGroup and _isRecycled are pushed to the optional group-picker
 * view whenever that view is open and its button is selected.
 */
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using SignIn.Components.UserRegion.SpotGroup;
using SignIn.Components.V6.Spot;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.EventAuth;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ScanSpotType = SignIn.Common.Enums.HYEnum.ScanSpotType;

namespace SignIn.Components.SubUserRegion
{
    /// <summary>
    /// 可用签到点列表
    /// </summary>
    public partial class SUcSpotList : TempSUcSpotList
    {
        /// <summary>
        /// Built once in the constructor; every data-changing action in this control (restore, stop
        /// all, export, refresh) goes through it, and its two events bring the grid back in line
        /// afterwards.
        /// </summary>
        private readonly SpotListPresenter _presenter;

        /// <summary>
        /// 编辑列索引
        /// </summary>
        const int EditColIndex = 3;

        /// <summary>
        /// 选择了签到点组
        /// </summary>
        CLSpotGroup _selectSpotGroup;

        /// <summary>
        /// 选择签到点组界面
        /// </summary>
        UcSpotGroupTabListView _selectSpotGroupView;

        /// <summary>
        /// 显示的签到点类型
        /// </summary>
        ScanSpotType _displayedSpotType;
        /// <summary>
        /// 是否回收站状态
        /// </summary>
        private bool _isRecycled;

        /// <summary>
        /// 可用签到点列表
        /// </summary>
        public SUcSpotList()
        {
            // Creates the controls first, so every field the handlers below touch exists before
            // the presenter is built with this control.
            InitializeComponent();

            _presenter = new SpotListPresenter(this);
            // A single-spot change re-runs the query for whichever type button is selected,
            // through btnDoSearch_Click.
            _presenter.OnSpotUpdated += _presenter_OnSpotUpdated;
            // A full refresh reloads the current page and, if the group picker is alive, makes it
            // re-query so its per-group counts match.
            _presenter.SpotListRefreshed += _presenter_SpotListRefreshed;
        }

        void _presenter_SpotListRefreshed(object sender, EventArgs e)
        {
            RefreshCurrentPage();

            // The picker can be disposed by its host without this field being cleared yet, so
            // IsDisposed is checked as well as null.
            if (_selectSpotGroupView != null && !_selectSpotGroupView.IsDisposed)
            {
                _selectSpotGroupView.ResetQuery();
            }
        }

        /// <summary>
        /// 刷新全部数据
        /// </summary>
        public void RefreshAllData()
        {
            // Only asks the presenter; the grid is updated later through the SpotListRefreshed
            // handler.
            _presenter.RefreshAllSpots();
        }

        #region 加载数据

        /// <summary>
        /// 加载签到点
        /// </summary>
        private void SUcSpotList_Load(object sender, EventArgs e)
        {
            // The load builds a query from ApplicationFramework's current event, so it is skipped
            // inside the designer.
            if (this.DesignMode)
            {
                return;
            }

            //1.设置界面Size
            ResetTableHeight();
            //2.设置Grid每页的记录数
            PageSize = 10;
            //3.首次查询注册签到点
            this.btnRegister.Selected = true;
            // Selected is set first so that btnDoSearch_Click and lblCreateSpot_Click treat
            // Register as the active type; a non-null sender makes GetCondition also set
            // _displayedSpotType to Regist.
            btnRegister_Click(this.btnRegister, new EventArgs());

            // Waits 500 ms off the UI thread, then resets the type buttons' back colour to
            // SystemColors.Control, replacing the Transparent value set in the designer.
            BackgroundWorker bwLoadListData = new BackgroundWorker();
            bwLoadListData.DoWork += (o, args) =>
            {
                System.Threading.Thread.Sleep(500);
            };

            // The worker is started from the UI thread, so this completion handler runs on the UI
            // thread and may touch the buttons directly.
            bwLoadListData.RunWorkerCompleted += (o, args) =>
            {
                btnRegister.BackColor = SystemColors.Control;
                btnCount.BackColor = SystemColors.Control;
                btnDistribute.BackColor = SystemColors.Control;
                btnPick.BackColor = SystemColors.Control;
            };
            bwLoadListData.RunWorkerAsync();
        }

        /// <summary>
        /// 绑定表格内容
        /// </summary>
        /// <param name="entites"></param>
        protected override void DoBindEntites(IList<CLSpot> entites)
        {
            //去除空值
            dataGridViewSpotList.Columns[1].DefaultCellStyle.NullValue = null;

            //翻页控制
            PageMoveControl();

            //重新填充值
            dataGridViewSpotList.Rows.Clear();
            // Column 1's NullValue was cleared just before, so rows whose icon value is null show
            // an empty cell rather than the image column's default placeholder; a null or empty
            // list leaves the grid with no rows.
            if (entites != null && entites.Count > 0)
            {
                foreach (CLSpot spot in entites)
                {
                    // Four cells in column order: an empty spacer, the print icon only for Regist
                    // spots whose SpotAction is 3 or more, the title, and the link text, which is
                    // the restore resource for recycled spots and the details resource otherwise.
                    object[] rowData = new object[]{ string.Empty, 
                                                //历史记录可正常打印
                                                (spot.SpotType == ScanSpotType.Regist && spot.SpotAction >= 3) ? Properties.Resources.SpotList_print : null,
                                                spot.Title,
                                                spot.IsRecycled ? SR.GetResource("还原") : SR.GetResource("详情")};

                    dataGridViewSpotList.Rows.Add(rowData);
                    // Rows.Add appends, and AllowUserToAddRows is false, so the last row is
                    // exactly the one just added.
                    DataGridViewRow row = dataGridViewSpotList.Rows[dataGridViewSpotList.Rows.Count - 1];
                    // The click handler and ShowOffline/ShowOnline read the CLSpot back from this
                    // Tag.
                    row.Tag = spot;

                    // Sets the bool in the link cell's Tag that
                    // dataGridViewSpotList_CellContentClick casts before acting.
                    ShowIsSupportEditStyle(row.Cells[EditColIndex], spot);
                }
            }
        }


        /// <summary>
        /// Marks a link cell clickable or not and colours it from the current skin; the decision
        /// depends on network state, so it is re-run from ShowOffline and ShowOnline.
        /// </summary>
        private void ShowIsSupportEditStyle(DataGridViewCell cell, CLSpot spot)
        {
            // True when running as a LAN client, as a partial client, or offline.
            bool isDisableState = (ApplicationFramework.CurrentParameter.IsLanClient || ApplicationFramework.CurrentParameter.NetworkState == RunNetworkState.OffLine || ApplicationFramework.CurrentParameter.IsPartialClient);

            // Column 3 is a DataGridViewLinkColumn, so this cast succeeds for cells at
            // EditColIndex.
            DataGridViewLinkCell linkCell = cell as DataGridViewLinkCell;
            if (linkCell != null)
            {
                // Only restore links are blocked in the restricted modes; a non-recycled spot's
                // details link stays enabled even offline. Example: offline and IsRecycled true
                // gives Tag false; offline and IsRecycled false gives Tag true.
                if (spot.IsRecycled && isDisableState)
                {
                    cell.Tag = false;
                    linkCell.LinkColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultDisableForeColor;
                    linkCell.VisitedLinkColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultDisableForeColor;
                    linkCell.ActiveLinkColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultDisableForeColor;
                }
                else
                {
                    cell.Tag = true;
                    linkCell.LinkColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultLinkForeColor;
                    linkCell.VisitedLinkColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultLinkForeColor;
                    linkCell.ActiveLinkColor = ApplicationFramework.CurrentParameter.CurrentSkin.DefaultLinkForeColor;
                }
            }
        }

        /// <summary>
        /// Runs on every bind, so each click handler is removed before it is added again; this
        /// keeps exactly one subscription however many pages are bound.
        /// </summary>
        protected override void PageMoveControl()
        {
            this.lblToPrePage.Click -= lblToPrePage_Click;
            this.lblToPrePage.Click += lblToPrePage_Click;
            this.lblToNextPage.Click -= lblToNextPage_Click;
            this.lblToNextPage.Click += lblToNextPage_Click;

            // Example: page 2 of 5 shows "2/5", with both arrows enabled; on page 1 the previous
            // arrow is disabled and swapped for its disabled image.
            lblPageInfo.Text = string.Format("{0}/{1}", CurrentPageIndex, PageCount);
            lblToPrePage.Enabled = !IsFirstPage;
            lblToPrePage.BackgroundImage = (this.lblToPrePage.Enabled ? Resources.SpotList_ToPre : Resources.SpotList_ToPre_disable);
            lblToNextPage.Enabled = !IsLastPage;
            lblToNextPage.BackgroundImage = (this.lblToNextPage.Enabled ? Resources.SpotList_ToNext : Resources.SpotList_ToNext_disable);
        }

        /// <summary>
        /// 向前翻页
        /// </summary>
        private void lblToPrePage_Click(object sender, EventArgs e)
        {
            PageMoveToPrev();
        }

        /// <summary>
        /// 向后翻页
        /// </summary>
        private void lblToNextPage_Click(object sender, EventArgs e)
        {
            PageMoveToNext();
        }

        #endregion

        #region 查询数据

        /// <summary>
        /// 查询注册签到点
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            // A real click passes a non-null sender, so the group picker is told about the type
            // change; the programmatic calls from the search and save handlers pass null and skip
            // that step.
            var filter = GetCondition(ScanSpotType.Regist, sender != null);
            CurrentCondition = filter;
            // The add button has no tooltip of its own, so it is set here to name the type that
            // lblCreateSpot_Click will create.
            DefaultToolTip.SetToolTip(this.btnAddSpot, SR.GetResource("新建注册签到点"));
        }

        /// <summary>
        /// 查询分会场
        /// </summary>
        private void btnCount_Click(object sender, EventArgs e)
        {
            // Same pattern as btnRegister_Click, for the IntoMeeting type.
            var filter = GetCondition(ScanSpotType.IntoMeeting, sender != null);
            CurrentCondition = filter;
            DefaultToolTip.SetToolTip(this.btnAddSpot, SR.GetResource("新建分会场"));
        }

        /// <summary>
        /// 查询分房
        /// </summary>
        private void btnDistribute_Click(object sender, EventArgs e)
        {
            // Same pattern, for the Accommodation type.
            var filter = GetCondition(ScanSpotType.Accommodation, sender != null);
            CurrentCondition = filter;
            DefaultToolTip.SetToolTip(this.btnAddSpot, SR.GetResource("新建分房签到点"));
        }

        /// <summary>
        /// 查询接送机签到点
        /// </summary>
        private void btnPick_Click(object sender, EventArgs e)
        {
            // Same pattern, for the PickUp type.
            var filter = GetCondition(ScanSpotType.PickUp, sender != null);
            CurrentCondition = filter;
            DefaultToolTip.SetToolTip(this.btnAddSpot, SR.GetResource("新建接送签到点"));
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <returns></returns>
        private FilterCondition GetCondition(ScanSpotType spotType, bool refreshGroup = true)
        {
            //刷新组列表
            if (refreshGroup)
            {
                // Records the type in _displayedSpotType and, if the picker is open, refreshes it
                // for the new type.
                ChangeSelectedSpotType(spotType);
            }

            // Root node; each child it holds carries LogicType And, and the nested group and
            // search nodes carry their own alternatives.
            FilterCondition sqlCondition = new FilterCondition()
            {
                LogicType = FilterLogicType.Or
            };
            sqlCondition.SubFilterConditions.Add(new FilterCondition { KeyName = "EventId", CompareType = FilterCompareType.Equal, IsExtendField = false, Value = ApplicationFramework.CurrentEvent.EventId, LogicType = FilterLogicType.And });
            // The type is compared by its enum name string, not by its numeric value.
            sqlCondition.SubFilterConditions.Add(new FilterCondition { KeyName = "SpotType", CompareType = FilterCompareType.Equal, IsExtendField = false, Value = spotType.ToString(), LogicType = FilterLogicType.And });

            if (_selectSpotGroup != null)
            {
                // A group with IDs adds one SpotId equality per ID, each marked Or. Example: IDs 5
                // and 8 become two children, SpotId = 5 and SpotId = 8.
                if (_selectSpotGroup.SpotIdList != null && _selectSpotGroup.SpotIdList.Any())
                {
                    FilterCondition orCondition = new FilterCondition()
                    {
                        LogicType = FilterLogicType.And
                    };
                    foreach (long spotId in _selectSpotGroup.SpotIdList)
                    {
                        FilterCondition subCondition = new FilterCondition { KeyName = "SpotId", CompareType = FilterCompareType.Equal, IsExtendField = false, Value = spotId, LogicType = FilterLogicType.Or };
                        orCondition.SubFilterConditions.Add(subCondition);
                    }
                    sqlCondition.SubFilterConditions.Add(orCondition);
                }
                else if (_selectSpotGroup.GroupId > 0)
                {
                    // A real group (GroupId above 0) with no spot IDs adds SpotId = -1 instead of
                    // leaving the group filter out, which would list every spot of the type. With
                    // no selected group, no group filter is added.
                    FilterCondition filterCondition = new FilterCondition()
                    {
                        LogicType = FilterLogicType.And,
                        KeyName = "SpotId",
                        Value = -1,
                        CompareType = FilterCompareType.Equal,
                    };
                    sqlCondition.SubFilterConditions.Add(filterCondition);
                }
            }

            // 增加回收站查询
            sqlCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("IsRecycled", btnRecycledSpots.Selected, FilterCompareType.Equal, FilterLogicType.And));

            //「快速搜索」
            if (btnEnableSearch.Selected && !string.IsNullOrEmpty(tbSearchInput.Text) && tbSearchInput.Text.Trim() != "")
            {
                // Runs only when the search panel is enabled and the text is not blank after
                // trimming; for example, "  hall " searches for "hall", and whitespace alone adds
                // no condition.
                sqlCondition.SubFilterConditions.Add(BuildQuickSearchCondition(tbSearchInput.Text.Trim()));
            }

            return sqlCondition;
        }

        /// <summary>
        /// 快速搜索查询条件
        /// </summary>
        private FilterCondition BuildQuickSearchCondition(string keywords)
        {
            // One node whose four Like conditions are each marked Or, so the keyword can match the
            // title, names, mobile or address.
            return new FilterCondition
            {
                LogicType = FilterLogicType.And,
                SubFilterConditions = {
                                                FilterCondition.CreateFilterCondition( "Title", keywords,FilterCompareType.Like, FilterLogicType.Or),
                                                FilterCondition.CreateFilterCondition( "Names",keywords, FilterCompareType.Like, FilterLogicType.Or),
                                                FilterCondition.CreateFilterCondition( "Mobile",keywords, FilterCompareType.Like, FilterLogicType.Or),
                                                FilterCondition.CreateFilterCondition( "Address", keywords,FilterCompareType.Like, FilterLogicType.Or)
                                            }
            };
        }

        #endregion

        #region 签到点操作

        /// <summary>
        /// 新建签到点
        /// </summary>
        private void lblCreateSpot_Click(object sender, EventArgs e)
        {
            // Regist is the fallback when none of the other three type buttons is selected.
            ScanSpotType spotType = ScanSpotType.Regist;

            if (btnPick.Selected)
            {
                spotType = ScanSpotType.PickUp;
            }
            else if (btnCount.Selected)
            {
                spotType = ScanSpotType.IntoMeeting;
            }
            else if (btnDistribute.Selected)
            {
                spotType = ScanSpotType.Accommodation;
            }

            var view = new UcAddOrUpdateSpot(spotType);
            // The editor is shown in the owning container; the success handler is attached right
            // after Show.
            this.OwnerContainer.Show(view);

            view.OnAddOrUpdateSuccessed += ucAddSpot_OnAddOrUpdateSuccessed;
        }

        /// <summary>
        /// 操作模式切换--详情/还原
        /// </summary>
        private void dataGridViewSpotList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row; only clicks on the link column act.
            if (e.RowIndex > -1 && e.ColumnIndex == EditColIndex)
            {
                // False here means ShowIsSupportEditStyle blocked the restore link in a restricted
                // network mode, so the click is ignored.
                if ((bool)dataGridViewSpotList[e.ColumnIndex, e.RowIndex].Tag)
                {
                    //编辑签到点
                    CLSpot spot = dataGridViewSpotList.Rows[e.RowIndex].Tag as CLSpot;
                    if (spot != null)
                    {
                        // The permission check for the SetSignInPoint action runs before either a
                        // restore or an edit.
                        SignIn.Framework.EventAuth.UserAuthorizeChecker.CheckUserAction(OtherAdminRole.SetSignInPoint.ToString(), SR.GetResource("设置签到点"));
                        // The same link column restores recycled spots after a confirmation, and
                        // opens the editor for all other spots.
                        if (spot.IsRecycled)
                        {
                            // 还原签到点
                            if (ShowQuestion(string.Format(SR.GetResource("确定要还原签到点【{0}】吗"), spot.Title), "提示", MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                            {
                                _presenter.RestoreSpot(spot);
                            }
                        }
                        else
                        {
                            // 编辑签到点
                            UpdateSpot(spot);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 编辑签到点
        /// </summary>
        /// <param name="spot"></param>
        private void UpdateSpot(CLSpot spot)
        {
            // The editor is opened by spot ID and subscribed before it is shown.
            var view = new UcAddOrUpdateSpot(spot.SpotId);
            view.OnAddOrUpdateSuccessed += ucAddSpot_OnAddOrUpdateSuccessed;
            this.OwnerContainer.Show(view);
        }

        private void ucAddSpot_OnAddOrUpdateSuccessed(object sender, AddOrUpdateSuccessedEventArgs e)
        {
            // Results that are not a CLSpot are ignored.
            CLSpot spot = e.OperateData as CLSpot;
            if (spot == null)
            {
                return;
            }
            // Re-queries the saved spot's type, with a null sender, so the group picker is not
            // switched; which type button is selected is not changed here.
            if (spot.SpotType == ScanSpotType.Regist)
            {
                btnRegister_Click(null, null);
            }
            else if (spot.SpotType == ScanSpotType.IntoMeeting)
            {
                btnCount_Click(null, null);
            }
            else if (spot.SpotType == ScanSpotType.Accommodation)
            {
                btnDistribute_Click(null, null);
            }
            else if (spot.SpotType == ScanSpotType.PickUp)
            {
                btnPick_Click(null, null);
            }
            // Adding or editing a spot can change group counts, so an open picker re-queries.
            RefreshGroupInfoBySpotChanged();
        }

        /// <summary>
        /// 停用全部签到点
        /// </summary>
        private void lblStopAllSpot_Click(object sender, EventArgs e)
        {
            FrmStopAllSpotMessage stopAllSpotForm = new FrmStopAllSpotMessage();
            // Spots are stopped only when the confirmation form returns OK.
            if (FrmProgress.ShowAnyForm(this.ParentForm, stopAllSpotForm, System.Windows.Forms.DialogResult.None) == System.Windows.Forms.DialogResult.OK)
            {
                _presenter.StopAllSpot();
            }
        }

        /// <summary>
        /// Repeats the current query through btnDoSearch_Click so the grid shows the updated spot.
        /// </summary>
        void _presenter_OnSpotUpdated(object sender, EventArgs e)
        {
            //搜索当前条件的列表
            btnDoSearch_Click(null, e);
        }

        /// <summary>
        /// 激活搜索区域
        /// </summary>
        private void btnEnableSearch_Click(object sender, EventArgs e)
        {
            // ResetTableHeight reads btnEnableSearch.Selected: row 4 gets 48 px when it is
            // selected and 0 otherwise, and the grid row absorbs the difference.
            ResetTableHeight();
            panelSearch.Visible = btnEnableSearch.Selected;
        }

        /// <summary>
        /// 激活回收站
        /// </summary>
        private void btnRecycleSpots_Click(object sender, EventArgs e)
        {
            // The picker is synced first, then the query is rebuilt; GetCondition reads
            // btnRecycledSpots.Selected for its IsRecycled filter.
            ChangeIsRecycled(btnRecycledSpots.Selected);
            btnDoSearch_Click(null, e);
        }


        /// <summary>
        /// 搜索条件输入回车
        /// </summary>
        private void tbSearchInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the same search as the search button.
            if (e.KeyChar == KeyChars.Enter)
            {
                btnDoSearch_Click(null, null);
            }
        }

        /// <summary>
        /// 执行搜索
        /// </summary>
        private void btnDoSearch_Click(object sender, EventArgs e)
        {
            // Re-runs the query of whichever type button is selected, checked in the order Count,
            // Register, Distribute, Pick; if none is selected nothing happens. A null sender keeps
            // the picker untouched.
            if (btnCount.Selected)
            {
                btnCount_Click(null, e);
                return;
            }
            if (btnRegister.Selected)
            {
                btnRegister_Click(null, e);
                return;
            }
            if (btnDistribute.Selected)
            {
                btnDistribute_Click(null, e);
                return;
            }
            if (btnPick.Selected)
            {
                btnPick_Click(null, e);
                return;
            }
        }


        #endregion

        #region 动态界面

        private void SUcSpotList_Resize(object sender, EventArgs e)
        {
            ResetTableHeight();
        }

        /// <summary>
        /// Gives the fixed rows their heights and the grid row whatever remains of the control's
        /// height.
        /// </summary>
        private void ResetTableHeight()
        {
            this.tableLayoutPanelRight.RowStyles[0].Height = 10F;
            this.tableLayoutPanelRight.RowStyles[1].Height = 30F;
            this.tableLayoutPanelRight.RowStyles[2].Height = 40F;
            this.tableLayoutPanelRight.RowStyles[3].Height = 30F;
            this.tableLayoutPanelRight.RowStyles[4].Height = (btnEnableSearch.Selected ? 48 : 0);
            this.tableLayoutPanelRight.RowStyles[6].Height = 35F;

            // Example: at Height 556 with search off, 556 − 10 − 30 − 40 − 30 − 35 = 411; with
            // search on, 363.
            int gridheight = this.Height - 10 - 30 - 40 - 30 - 35 - (btnEnableSearch.Selected ? 48 : 0);
            // If the control is shorter than the fixed rows, row 5 keeps its previous height
            // instead of getting a zero or negative one.
            if (gridheight > 0)
            {
                this.tableLayoutPanelRight.RowStyles[5].Height = gridheight;
            }
        }

        /// <summary>
        /// 设置离线样式
        /// </summary>
        protected override void ShowOffline()
        {
            base.ShowOffline();
            // The restricted network state has changed, so each row's link cell is restyled and
            // its Tag reset.
            for (int i = 0; i < dataGridViewSpotList.Rows.Count; i++)
            {
                CLSpot spot = dataGridViewSpotList.Rows[i].Tag as CLSpot;
                if (spot != null)
                {
                    ShowIsSupportEditStyle(dataGridViewSpotList[EditColIndex, i], spot);
                }
            }
        }

        /// <summary>
        /// 设置联网
        /// </summary>
        protected override void ShowOnline()
        {
            base.ShowOnline();
            // Same restyle as ShowOffline, now with isDisableState false, so restore links become
            // clickable again.
            for (int i = 0; i < dataGridViewSpotList.Rows.Count; i++)
            {
                CLSpot spot = dataGridViewSpotList.Rows[i].Tag as CLSpot;
                if (spot != null)
                {
                    ShowIsSupportEditStyle(dataGridViewSpotList[EditColIndex, i], spot);
                }
            }
        }

        #endregion

        #region 设置签到点组

        /// <summary>
        /// 显示选择签到点组界面
        /// </summary>
        public ShowSelectSpotGroupView ShowSelectSpotGroup
        { get; set; }

        /// <summary>
        /// 隐藏选择签到点组界面
        /// </summary>
        public Action HideSelectSpotGroup
        { get; set; }

        /// <summary>
        /// 选择签到点组
        /// </summary>
        private void btnSelectSpotGroup_Click(object sender, EventArgs e)
        {
            // Works as a toggle: with no live picker it builds one, otherwise it hides or disposes
            // the current one.
            if (_selectSpotGroupView == null || _selectSpotGroupView.IsDisposed)
            {
                // The new picker starts from the current group, type and recycle state.
                _selectSpotGroupView = new UcSpotGroupTabListView(_selectSpotGroup)
                {
                    DisplaySpotType = _displayedSpotType,
                    IsRecycledSpot = btnRecycledSpots.Selected
                };

                _selectSpotGroupView.CloseClick += _selectSpotGroupView_CloseClick;
                _selectSpotGroupView.SelectedSpotGroupChanged += _selectSpotGroupView_SelectedSpotGroupChanged;
                // Clearing the field on dispose means the next click builds a new picker.
                _selectSpotGroupView.Disposed += _selectSpotGroupView_Disposed;

                // The host shows the picker; if no host delegate is set, the picker is created but
                // not shown anywhere.
                if (ShowSelectSpotGroup != null)
                {
                    ShowSelectSpotGroup(_selectSpotGroupView);
                }
            }
            else
            {
                // A host that can hide the picker keeps it alive; without one, the picker is
                // unsubscribed, disposed and dropped here.
                if (HideSelectSpotGroup != null)
                {
                    HideSelectSpotGroup();
                }
                else
                {
                    _selectSpotGroupView.SelectedSpotGroupChanged -= _selectSpotGroupView_SelectedSpotGroupChanged;
                    _selectSpotGroupView.Dispose();
                    _selectSpotGroupView = null;
                }
            }
        }

        /// <summary>
        /// 关闭签到点组列表界面时
        /// </summary>
        private void _selectSpotGroupView_Disposed(object sender, EventArgs e)
        {
            _selectSpotGroupView = null;
        }

        /// <summary>
        /// Runs the toggle's hide path, then deselects the button so the Change* methods stop
        /// pushing updates to the picker.
        /// </summary>
        private void _selectSpotGroupView_CloseClick(object sender, EventArgs e)
        {
            btnSelectSpotGroup_Click(sender, e);
            btnSelectSpotGroup.Selected = false;
        }

        /// <summary>
        /// The picker raised this event itself, so GetCondition is called with refreshGroup false
        /// to avoid refreshing the picker again.
        /// </summary>
        void _selectSpotGroupView_SelectedSpotGroupChanged(object sender, SelectedSpotGroupChangedEventArgs e)
        {
            _selectSpotGroup = e.NewSpotGroup;
            // A null group means no group filter, and the label shows the all-spots text.
            lblGroupName.Text = _selectSpotGroup != null ? _selectSpotGroup.Name : SR.GetResource("全部签到点");
            FilterCondition filter = GetCondition(_displayedSpotType, false);
            this.CurrentCondition = filter;
        }

        /// <summary>
        /// 改变签到点类型
        /// </summary>
        /// <param name="spotType"></param>
        private void ChangeSelectedSpotType(ScanSpotType spotType)
        {
            _displayedSpotType = spotType;
            // Updates are pushed only while the picker is alive and its button is selected.
            if (_selectSpotGroupView != null && !_selectSpotGroupView.IsDisposed && btnSelectSpotGroup.Selected)
            {
                _selectSpotGroupView.DisplaySpotType = spotType;
                _selectSpotGroupView.RefreshCurrentPage();
            }
        }

        /// <summary>
        /// 改变回收站状态
        /// </summary>
        /// <param name="isRecycled"></param>
        private void ChangeIsRecycled(bool isRecycled)
        {
            // Stored even when no picker is open; the picker also takes btnRecycledSpots.Selected
            // when it is created.
            _isRecycled = isRecycled;
            if (_selectSpotGroupView != null && !_selectSpotGroupView.IsDisposed && btnSelectSpotGroup.Selected)
            {
                _selectSpotGroupView.IsRecycledSpot = _isRecycled;
                _selectSpotGroupView.RefreshCurrentPage();
            }
        }

        /// <summary>
        /// 改变签到点个数，刷新组列表的签到点个数
        /// </summary>
        private void RefreshGroupInfoBySpotChanged()
        {
            // Re-queries the picker so group spot counts follow additions and edits.
            if (_selectSpotGroupView != null && !_selectSpotGroupView.IsDisposed && btnSelectSpotGroup.Selected)
            {
                _selectSpotGroupView.ResetQuery();
            }
        }

        #endregion

        /// <summary>
        /// 导出签到点信息
        /// </summary>
        private void btnExportSpotInfo_Click(object sender, EventArgs e)
        {
            // Nothing is exported unless the user confirms a file name; the dialog defaults to the
            // xls extension.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _presenter.ExportToExcelFile(saveFileDialog.FileName);
            }
        }
    }

}
