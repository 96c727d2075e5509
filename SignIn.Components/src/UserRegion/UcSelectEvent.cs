/*
 * Shows a user's events as a paged list with two tabs: events opened recently, and events filtered
 * by a status picked from a pop-up menu. Each tab and the search box build a FilterCondition and
 * assign it to the inherited CurrentCondition, and the inherited paging calls DoBindEntites to
 * draw the current page's rows. Clicking an item goes through the presenter, which shows the event
 * home view in OwnerContainer. The status menu is a child control that closes on a click outside
 * it, and its Disposed handler applies the status it holds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static SignIn.Framework.ApplicationFramework;

namespace SignIn.Components.UserRegion
{
    using SignIn.Common.Enums;
    using SignIn.Common.Filters;
    using SignIn.Entity;
    using SignIn.Framework.Constants;
    using SignIn.Framework.Resource;
    using SignIn.Presenters;
    using System.Drawing;

    public partial class UcSelectEvent : TempUcSelectEvent
    {
        private const int WmParentNotify = 0x0210;

        private readonly SelectEventPresenter _presenter;

        private UcSelectEventMenu _ucSelectEventMenu;

        public override bool IsOwner
        {
            get
            {
                return true;
            }
        }

        #region 构造函数

        public UcSelectEvent()
        {
            InitializeComponent();
            // The presenter is created after InitializeComponent, so the child controls already
            // exist when it starts working with this view.
            _presenter = new SelectEventPresenter(this);
            _presenter.EventRefreshCompleted += _presenter_OnEventRefreshCompleted;
            // A selection confirmed by the presenter replaces this view in OwnerContainer with the
            // event home for the chosen id.
            _presenter.EventSelected += (s, e) => OwnerContainer.Show(new EventHome.UcEventHome(e.SelectedEventId));
        }

        private void UcSelectEvent_Load(object sender, EventArgs e)
        {
            // Hiding the list first shows the empty state until the first page is bound, and the
            // default "All" status then sets panelAllEvents.Tag, which lblSearch_Click needs.
            ShowOrHideEventMenu(false);
            ShowEventByStatus(EventStatus.All);
        }

        /// <summary>
        /// 绑定数据到视图界面
        /// </summary>
        /// <param name="entites"></param>
        protected override void DoBindEntites(IList<CLEvent> entites)
        {
            // Paging labels are updated before the rows, so they match the page even when it is
            // empty.
            PageMoveControl();
            tableLayoutPanelEventRows.Controls.Clear();

            bool isShowEventMenu = false;
            if (entites != null && entites.Count > 0)
            {
                // Rows go into even table rows (index 0, 1, 2, 3 into rows 0, 2, 4, 6), because
                // the odd rows are 20-pixel gaps between the four 94-pixel rows in the layout.
                for (int index = 0; index < entites.Count; index++)
                {
                    SubUcEventMenuItem subUcEventMenu = new SubUcEventMenuItem(entites[index]) {Dock = System.Windows.Forms.DockStyle.Fill};
                    subUcEventMenu.EventSelected += MenuItem_EventSelected;
                    tableLayoutPanelEventRows.Controls.Add(subUcEventMenu, 0, index * 2);
                }
                isShowEventMenu = true;
            }
            // A null or empty list leaves isShowEventMenu false and shows the empty-state picture
            // and labels.
            ShowOrHideEventMenu(isShowEventMenu);
        }
        
        /// <summary>
        /// 显示或者隐藏会议列表
        /// </summary>
        /// <param name="isShowEventMenu">true:显示会议列表；false：显示无数据的画面</param>
        private void ShowOrHideEventMenu(bool isShowEventMenu)
        {
            // The two branches are exact opposites: the row table is shown, or the background
            // picture and the empty-state labels, including the create link, are shown.
            if (isShowEventMenu)
            {
                tableLayoutPanelEventRows.Visible = true;
                panelEvents.BackgroundImage = null;
                lblNoEventTitle.Visible = false;
                lblCreateNew1.Visible = false;
                lblNo1.Visible = false;
                lblNo2.Visible = false;
            }
            else
            {
                tableLayoutPanelEventRows.Visible = false;
                panelEvents.BackgroundImage = Properties.Resources.SelectEvent_NoEvent;
                lblNoEventTitle.Visible = true;
                lblCreateNew1.Visible = true;
                lblNo1.Visible = true;
                lblNo2.Visible = true;
            }
        }
        
        /// <summary>
        /// 页面翻页控件逻辑
        /// </summary>
        protected override void PageMoveControl()
        {
            // Each handler is removed before it is added again, so repeated calls leave exactly
            // one subscription and a click moves only one page.
            lblToPrePage.Click -= lblToPrePage_Click;
            lblToPrePage.Click += lblToPrePage_Click;
            lblToNextPage.Click -= lblToNextPage_Click;
            lblToNextPage.Click += lblToNextPage_Click;

            // The resource format has two placeholders, filled with the current page index and the
            // page count.
            lblEventNumInfo.Text = string.Format(SR.GetResource("第{0}页/共{1}页"), CurrentPageIndex, PageCount);
            // On a single page, both labels are disabled.
            lblToPrePage.Enabled = !IsFirstPage;
            lblToNextPage.Enabled = !IsLastPage;
        }

        /// <summary>
        /// 上一页点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lblToPrePage_Click(object sender, EventArgs e)
        {
            PageMoveToPrev();
        }

        /// <summary>
        /// 下一页点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lblToNextPage_Click(object sender, EventArgs e)
        {
            PageMoveToNext();
        }

        /// <summary>
        /// 会议列表选中会议事件
        /// </summary>
        /// <param name="sender">事件源，会议控件对象</param>
        /// <param name="e">事件参数</param>
        private void MenuItem_EventSelected(object sender, EventArgs e)
        {
            SubUcEventMenuItem subUcEventMenuItem = (SubUcEventMenuItem)sender;
            // The sender is always a SubUcEventMenuItem, because DoBindEntites is the only place
            // that subscribes this handler.
            _presenter.ChangeSelectedEvent(subUcEventMenuItem.CurrentEvent);
        }

        /// <summary>
        /// 搜索点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lblSearch_Click(object sender, EventArgs e)
        {
            // A search reapplies whichever tab is active, so the text narrows either the recent
            // list or the list for the stored status.
            if (panelRecentlyEvents.Selected)
            {
                panelRecentlyEvents_Click(panelRecentlyEvents, new EventArgs());
            }
            else
            {
                // The cast relies on Tag having been set by ShowEventByStatus, which the Load
                // handler ensures.
                ShowEventByStatus((EventStatus)panelAllEvents.Tag);
            }
        }

        /// <summary>
        /// 搜索输入框输入回车键事件监听
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void tbSearchInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == KeyChars.Enter)
            {
                lblSearch_Click(lblSearch, new EventArgs());
            }
        }

        /// <summary>
        /// 显示近期打开的会议点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void panelRecentlyEvents_Click(object sender, EventArgs e)
        {
            // Recent events are those with LastActivedTime greater than 0, newest activity first.
            FilterCondition baseCondition = new FilterCondition
            {
                KeyName = "LastActivedTime",
                Value = 0,
                CompareType = FilterCompareType.Greater,
                OrderBy = new OrderByCondition
                {
                    OrderBy = OrderByType.Desc,
                    OrderKeyName = "LastActivedTime"
                }
            };

            // The emptiness check runs on the untrimmed text, so text made only of spaces still
            // adds a Like condition on an empty string.
            if (!string.IsNullOrEmpty(tbSearchInput.Text))
            {
                baseCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("Title", tbSearchInput.Text.Trim(), FilterCompareType.Like));
            }
            CurrentCondition = baseCondition;

            // The bold title font and the active icon mark the selected tab, and ShowEventByStatus
            // makes the opposite swap.
            panelAllEvents.TitleFont = CurrentParameter.CurrentSkin.DefaultFont;
            panelRecentlyEvents.TitleFont = CurrentParameter.CurrentSkin.DefaultBoldFont;

            #region 设置图标
            lblLeftPic.Image = Properties.Resources.Selectsession_icon_recentmeeting_active;
            lblRightPic.Image = Properties.Resources.Selectsession_icon_allmeeting;
            #endregion
            panelRecentlyEvents.Selected = true;
            panelAllEvents.Selected = false;
        }

        /// <summary>
        /// 显示会议列表根据会议状态
        /// </summary>
        /// <param name="status">会议状态</param>
        private void ShowEventByStatus(EventStatus status)
        {
            // The base filter keeps events whose UserId is not -1, newest EventId first, and joins
            // the sub-conditions with And.
            FilterCondition baseCondition = new FilterCondition
            {
                KeyName = "UserId",
                Value = -1,
                CompareType = FilterCompareType.NotEquals,
                OrderBy = new OrderByCondition
                {
                    OrderBy = OrderByType.Desc,
                    OrderKeyName = "EventId"
                },
                LogicType = FilterLogicType.And
            };

            if (!string.IsNullOrEmpty(tbSearchInput.Text))
            {
                baseCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("Title", tbSearchInput.Text.Trim(), FilterCompareType.Like));
            }

            // DateTime.Now is read when the filter is built, so "in progress" (DateTo on or after
            // now) and "ended" (DateTo before now) are judged at the moment of the click.
            if (status == EventStatus.Activing)
            {
                baseCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("DateTo", DateTime.Now, FilterCompareType.GreaterOrEqual));
                panelAllEvents.Title = SR.GetResource("进行中会议");
            }
            else if (status == EventStatus.Ended)
            {
                baseCondition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("DateTo", DateTime.Now, FilterCompareType.Less));
                panelAllEvents.Title = SR.GetResource("已过期会议");
            }
            else
            {
                // Any other status adds no date condition and only sets the title.
                panelAllEvents.Title = SR.GetResource("全部会议");
            }

            CurrentCondition = baseCondition;

            panelRecentlyEvents.TitleFont = CurrentParameter.CurrentSkin.DefaultFont;
            panelAllEvents.TitleFont = CurrentParameter.CurrentSkin.DefaultBoldFont;
            #region 设置图标
            lblLeftPic.Image = Properties.Resources.Selectsession_icon_recentmeeting;
            lblRightPic.Image = Properties.Resources.Selectsession_icon_allmeeting_active;
            #endregion
            // The status is stored so a later search can reapply it without opening the menu
            // again.
            panelAllEvents.Tag = status;
            panelAllEvents.Selected = true;
            panelRecentlyEvents.Selected = false;
        }

        /// <summary>
        /// 监听全局消息
        /// </summary>
        /// <param name="m">事件对象</param>
        protected override void WndProc(ref Message m)
        {
            // Normal message handling runs first, and the menu check only adds behavior on top of
            // it.
            base.WndProc(ref m);
            // 0x0210 is WM_PARENTNOTIFY, which this control gets when a mouse button goes down on
            // a child window (its low word is then a mouse message, not WM_CREATE/WM_DESTROY, which Mono
            // also sends while the menu itself is created). A click outside the open status menu closes it.
            if (m.Msg == WmParentNotify && (m.WParam.ToInt32() & 0xFFFF) >= 0x0201 && _ucSelectEventMenu != null && !_ucSelectEventMenu.IsDisposed)
            {
                // MousePosition is in screen coordinates, so the menu's client rectangle is
                // converted to screen coordinates before the test; a click inside the menu leaves
                // it open.
                if (!_ucSelectEventMenu.RectangleToScreen(_ucSelectEventMenu.ClientRectangle).Contains(MousePosition))
                {
                    // Disposing the menu raises its Disposed handler, which applies the status the
                    // menu holds.
                    _ucSelectEventMenu.Dispose();
                }
            }
        }

        /// <summary>
        /// 选择活动列表菜单点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void panelAllEvents_Click(object sender, EventArgs e)
        {
            if (_ucSelectEventMenu != null)
            {
                // The handler is detached before an open menu is disposed, so replacing that menu
                // does not also reload the list with its status.
                _ucSelectEventMenu.Disposed -= _ucSelectEventMenu_Disposed;
                _ucSelectEventMenu.Dispose();
            }
            _ucSelectEventMenu = new UcSelectEventMenu();
            _ucSelectEventMenu.Disposed += _ucSelectEventMenu_Disposed;
            // The menu is placed inside panelEventView, just below the 28-pixel top bar row.
            _ucSelectEventMenu.Location = new System.Drawing.Point(360, 28);
            panelEventView.Controls.Add(_ucSelectEventMenu);
            // Bringing the menu to the front keeps it above the event rows it overlaps.
            _ucSelectEventMenu.BringToFront();
        }

        /// <summary>
        /// 选择活动菜单销毁监听事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void _ucSelectEventMenu_Disposed(object sender, EventArgs e)
        {
            UcSelectEventMenu ucSelectEventMenu = (UcSelectEventMenu)sender;
            // The handler removes itself, because the menu no longer raises events once disposed.
            ucSelectEventMenu.Disposed -= _ucSelectEventMenu_Disposed;
            var activeEvents = ucSelectEventMenu.SelectedStatus;
            ShowEventByStatus(activeEvents);
        }

        /// <summary>
        /// 刷新列表按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lblRefresh_Click(object sender, EventArgs e)
        {
            // The refresh only starts here, and the list is redrawn when the presenter raises
            // EventRefreshCompleted.
            _presenter.RefreshUserAllEvents();
        }

        /// <summary>
        /// 刷新活动列表事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void _presenter_OnEventRefreshCompleted(object sender, EventArgs e)
        {
            // The current page is redrawn with the condition it already has, so tab, status and
            // search text are kept.
            RefreshCurrentPage();
        }

        /// <summary>
        /// 创建活动按钮点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void btnCreateEvent_Click(object sender, EventArgs e)
        {
            // This handler serves both the large create button and the create link in the empty
            // state.
            UcAddOrUpdateEvent ucAddOrUpdateEvent = new UcAddOrUpdateEvent(0);
            OwnerContainer.Show(ucAddOrUpdateEvent);
        }
        #endregion
    }
}
