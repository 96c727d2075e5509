/*
 * Builds the event's home page: title and time labels, a row of buttons, and the event's spot list
 * docked to the right. EventHomePresenter is created last and initialised on Load. Setting
 * CurrentEntity redraws both labels. After a refresh completes, the handler sets CurrentEntity
 * from the current event and reloads the spot list.
 */
using SignIn.Entity;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.EventHome
{
    /// <summary>
    /// 会议首页：当前会议的标题、时间与地点，开始现场签到、刷新会议数据、签到记录、参会人员、编辑会议、返回会议列表；右侧为会议的签到点列表
    /// </summary>
    public class UcEventHome : UcBase, IEventHomeView
    {
        private readonly long _eventId;
        private readonly EventHomePresenter _presenter;
        private readonly Label lblTitle;
        private readonly Label lblInfo;

        public UcEventHome(long eventId)
        {
            _eventId = eventId;
            BackColor = Color.White;
            lblTitle = new Label
            {
                Dock = DockStyle.Top, Height = 70, AutoEllipsis = true, TextAlign = ContentAlignment.BottomCenter,
                Font = new Font("微软雅黑", 26F, FontStyle.Bold, GraphicsUnit.Pixel), ForeColor = Color.FromArgb(51, 51, 51),
            };
            lblInfo = new Label
            {
                Dock = DockStyle.Top, Height = 60, TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel), ForeColor = Color.FromArgb(123, 141, 168),
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 106, Padding = new Padding(20, 10, 20, 10), FlowDirection = FlowDirection.LeftToRight };
            buttons.Controls.Add(CreateButton(SR.GetResource("开始现场签到"), (s, e) => OwnerContainer.StartSignIn()));
            buttons.Controls.Add(CreateButton(SR.GetResource("刷新会议数据"), (s, e) => _presenter.RefreshEventData()));
            // Each screen button builds a fresh control on every click and hands it to
            // OwnerContainer.
            buttons.Controls.Add(CreateButton(SR.GetResource("签到记录"), (s, e) => OwnerContainer.Show(new V6.SignInRegion.UcScanLogList(_eventId))));
            buttons.Controls.Add(CreateButton(SR.GetResource("参会人员"), (s, e) => OwnerContainer.Show(new JoinListRegion.UcJoinList(_eventId))));
            buttons.Controls.Add(CreateButton(SR.GetResource("编辑会议"), (s, e) => OwnerContainer.Show(new UcAddOrUpdateEvent(_eventId))));
            buttons.Controls.Add(CreateButton(SR.GetResource("返回会议列表"), (s, e) => OwnerContainer.Show(new UcSelectEvent())));
            var spotList = new SubUserRegion.SUcSpotList { Dock = DockStyle.Right };
            // The spot list asks the host to show its group picker. The picker is added to fill
            // the control and brought to front, so it lies over the home page.
            spotList.ShowSelectSpotGroup = view =>
            {
                view.Dock = DockStyle.Fill;
                Controls.Add(view);
                view.BringToFront();
            };
            // Docking runs in the reverse of adding: the spot list takes the full right edge
            // first, then the title, info and buttons stack from the top in that order.
            Controls.Add(buttons);
            Controls.Add(lblInfo);
            Controls.Add(lblTitle);
            Controls.Add(spotList);
            _presenter = new EventHomePresenter(this);
            // 刷新会议数据：会议信息刷新后，再刷新签到点列表的全部数据（签到点、分组、会议数据、胸卡模板）
            _presenter.OnRefreshEventCompleted += (s, e) => UiInvoke(() => { CurrentEntity = Framework.ApplicationFramework.CurrentEvent; spotList.RefreshAllData(); });
            Load += (s, e) =>
            {
                // Skipped in the designer; the presenter takes the id as a string.
                if (!DesignMode) _presenter.InitView(_eventId.ToString());
            };
        }

        public override bool IsOwner { get { return true; } }

        private static Button CreateButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, Size = new Size(150, 36), FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            button.Click += click;
            return button;
        }

        private CLEvent _currentEntity;

        public CLEvent CurrentEntity
        {
            get { return _currentEntity; }
            // A null event clears both labels. Otherwise the info line shows start and end to the
            // minute and, after four spaces, the address.
            set
            {
                _currentEntity = value;
                lblTitle.Text = value == null ? "" : value.Title;
                lblInfo.Text = value == null ? "" : string.Format("{0:yyyy-MM-dd HH:mm} ~ {1:yyyy-MM-dd HH:mm}    {2}", value.DateFrom, value.DateTo, value.Address);
            }
        }

        public void ShowNotHavePhotoJoinCountWarn(long count)
        {
            // The count is formatted into the translated message.
            ShowWarning(string.Format(SR.GetResource("有{0}位参会人员没有照片。"), count));
        }
    }
}
