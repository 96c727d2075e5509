/*
 * The main window shell. It hosts one user control at a time in panelContainer, and Show replaces
 * same-type screens or, for an owner screen, all screens. The navigation buttons lead to event
 * selection or the event home, check-in, reports and the device center. It switches the run mode
 * between auto, online and offline, raising leave-mode events and framework notifications, and
 * shows the mode, progress and device state in the status bar. Load wires the handlers, creates
 * the ContainerPresenter and, when a user is logged in, starts UserBadStatusMonitor; the message
 * filter records the time of the last key press or click. Closing asks for confirmation while
 * background work runs, and FormClosed undoes the Load registrations and clears the static
 * Instance.
 */
using SignIn.Common.Enums;
using SignIn.Core.Interface;
using SignIn.Framework.ServiceVisitors;
using SignIn.Components.BaseControls;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Network;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using SignIn.Presenters.Monitors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components
{
    /// <summary>
    /// 主界面外壳：在 panelContainer 中承载各界面，切换网络模式，显示当前用户与状态栏
    /// </summary>
    public sealed partial class FrmMain
    {
        /// <summary>
        /// 当前的主界面（载入后）
        /// </summary>
        public static FrmMain Instance { get; private set; }

        /// <summary>
        /// Created in Load after the first screen is shown; members that use ?. do nothing until
        /// then.
        /// </summary>
        private ContainerPresenter _presenter;
        /// <summary>
        /// Exists only if a user was logged in at Load; stopped on logout and when the form closes.
        /// </summary>
        private UserBadStatusMonitor _userBadStatusMonitor;
        /// <summary>
        /// The mouse-down point in panelTitle coordinates while a title-bar drag is in progress,
        /// and null otherwise.
        /// </summary>
        private Point? _dragStart;

        #region IContainerView / ISingleEntityOperationView

        /// <summary>
        /// Passes straight through to ApplicationFramework.App, so the view and the framework share
        /// one config object.
        /// </summary>
        public AppConfig CurrentEntity { get { return ApplicationFramework.App; } set { ApplicationFramework.App = value; } }

        [Obsolete("界面已停用")]
        public string Version { get; set; }

        public string UserName
        {
            get { return lblUserName.Text; }
            set { lblUserName.Text = value; }
        }

        /// <summary>
        /// 在主区域显示一个界面，盖在前一个界面上（界面关闭 Dispose 时回到前一个）；
        /// 同类界面已显示时先移除旧的，用户区的所有者（IsOwner，如会议列表）移除其它全部界面
        /// </summary>
        public void Show(UserControl uc)
        {
            // A null control is ignored. A call from another thread re-enters on the UI thread
            // through Invoke and waits for it to finish.
            if (uc == null) return;
            if (InvokeRequired)
            {
                Invoke(new Action(() => Show(uc)));
                return;
            }
            panelContainer.SuspendLayout();
            // An owner screen (a UcBase with IsOwner) clears every other screen; any other screen
            // replaces only screens of its own type.
            var isOwner = uc is UserRegion.UcBase && ((UserRegion.UcBase)uc).IsOwner;
            // ToList copies the matches before the loop removes them from the collection. The
            // control being shown is excluded, so showing an instance that is already present only
            // brings it to the front. For example, showing a new UcSignIn removes the old
            // UcSignIn, while screens of other types stay underneath.
            foreach (var old in panelContainer.Controls.OfType<UserControl>().Where(c => c != uc && (isOwner || c.GetType() == uc.GetType())).ToList())
            {
                panelContainer.Controls.Remove(old);
                // Removed screens are disposed and cannot be shown again; callers create new
                // instances.
                old.Dispose();
            }
            uc.Dock = DockStyle.Fill;
            // BringToFront puts the control at index 0 of panelContainer.Controls, which
            // IsActivedControl and RefreshCurrentDevice read as the current screen.
            if (!panelContainer.Controls.Contains(uc)) panelContainer.Controls.Add(uc);
            uc.BringToFront();
            panelContainer.ResumeLayout();
        }

        /// <summary>
        /// Counts every control in the panel, not only user controls.
        /// </summary>
        public int Count { get { return panelContainer.Controls.Count; } }

        public void Remove(UserControl uc)
        {
            // Unlike Show, Remove and Clear detach controls without disposing them.
            panelContainer.Controls.Remove(uc);
        }

        public void Clear()
        {
            panelContainer.Controls.Clear();
        }

        public void RefreshTerms()
        {
            // Refreshing terms is done by running StartSignIn again.
            StartSignIn();
        }

        public void SaveAppConfig()
        {
            // Saves only while a user is logged in and only once the presenter exists.
            if (ApplicationFramework.CurrentUser != null) _presenter?.SaveCurrrentConfig();
        }

        /// <summary>
        /// 开始现场签到（当前会议的签到界面）
        /// </summary>
        public void StartSignIn()
        {
            if (ApplicationFramework.CurrentEvent == null)
            {
                ShowWarning(SR.GetResource("请先选择会议！"));
                return;
            }
            var spot = ApplicationFramework.ActivedSpot;
            // A null spot list from the model counts as empty, and recycled spots are filtered
            // out.
            var spots = (BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetEventSpots(ApplicationFramework.CurrentEvent.EventId) ?? new List<CLSpot>())
                .Where(t => !t.IsRecycled).ToList();
            // A spot stopped (recycled) since it was chosen takes no more check-ins: another is chosen.
            if (spot == null || !spots.Any(t => t.SpotId == spot.SpotId))
            {
                // With no usable spot there is nothing to choose from. Otherwise the selection
                // screen opens, given the previous spot, which may be null.
                if (spots.Count == 0)
                {
                    ShowWarning(SR.GetResource("当前会议没有签到点！"));
                    return;
                }
                Show(new V6.SignInRegion.UcSelectSignInSpot(spots, spot));
                return;
            }
            // Reached only when the active spot is still among the meeting's non-recycled spots.
            Show(new UserRegion.SignInRegion.UcSignIn());
        }

        public bool IsActivedControl(UserControl userControl)
        {
            // Index 0 is the screen Show brought to the front last.
            return userControl != null && panelContainer.Controls.Count > 0 && panelContainer.Controls[0] == userControl;
        }

        public bool RfidReaderConnected { get; private set; }

        public bool IdCardReaderConnected { get; private set; }

        public void CheckCanChangeNetworkState(UserControl control)
        {
            // The network-mode label cannot be used while any background worker runs.
            lblChangeNetworkStatus.Enabled = !ApplicationFramework.HasWorkingBackgroundWorker();
        }

        public void ShowNetworkDiagnosticReport(NetworkDiagnosticReport report)
        {
            // Only the local-connection part of the report is shown; nothing is shown when it is
            // missing.
            if (report == null || report.LocalConnectionReport == null) return;
            var item = report.LocalConnectionReport;
            // For an Ok result with an empty diagnostic message, the text is just the localized
            // "本地网络：" followed by "正常".
            var msg = SR.GetResource("本地网络：") + (item.Result == DiagnosticResult.Ok ? SR.GetResource("正常") : SR.GetResource("异常"))
                + (string.IsNullOrEmpty(item.DiagnosticMessage) ? "" : Environment.NewLine + item.DiagnosticMessage);
            ShowMessage(msg, SR.GetResource("网络检测"));
        }

        public void ShowCustomeIcon(string path = "")
        {
            try
            {
                // An empty or missing path shows the built-in logo. If loading the image fails,
                // the error is logged and the current logo stays.
                picLogo.Image = string.IsNullOrEmpty(path) || !System.IO.File.Exists(path) ? Properties.Resources.logo : Image.FromFile(path);
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
        }

        public void StartWxSignInPrintManange()
        {
            Show(new UserRegion.JoinListRegion.PrintChestCard.UcWxSignInPrint());
        }

        public void ShowUserBadStatusException(BadUserStatusException ex)
        {
            // Handling is delegated to BadUserStatusExceptionHandler, together with the presenter.
            BadUserStatusExceptionHandler.Handle(this, ex, _presenter);
        }

        /// <summary>
        /// 设备消息（未读）：在状态栏显示数量，点击消息按钮时打开
        /// </summary>
        public void ShowDeviceMessagesListView(List<SignInEventDevice> devices, bool? isRead = null)
        {
            // Only isRead reaches the list screen; the device-message box passes false to show
            // unread messages.
            Show(new UserRegion.DeviceCenter.UcRecivedDeviceMessageList(isRead));
        }

        /// <summary>
        /// 签到设备中心（工具箱）
        /// </summary>
        public void RefreshControlCenter()
        {
            Show(new UserRegion.DeviceCenter.UcCefDeviceCenter());
        }

        /// <summary>
        /// 保存当前设备（经设备模型存到本地与云端）；设备中心正显示时重新载入，显示新的设备名称
        /// </summary>
        public void RefreshCurrentDevice()
        {
            try
            {
                // If saving fails, the error is shown, but the device center is still reloaded
                // below.
                BusinessInterfaceVisitor.GetInterface<ISignInDeviceModel>().AddOrUpdate(ApplicationFramework.CurrentDevice);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            // Reloads only when the device center is the front screen, so it shows the new device
            // name.
            if (panelContainer.Controls.Count > 0 && panelContainer.Controls[0] is UserRegion.DeviceCenter.UcCefDeviceCenter) RefreshControlCenter();
        }

        public event EventHandler<RunNetworkChangeOutOnlineStateEventArgs> NetworkChangeOutOnlineState;

        public event EventHandler<RunNetworkChangeOutOfflineStateEventArgs> NetworkChangeOutOfflineState;

        public event EventHandler<RunNetworkChangeOutAutoStateEventArgs> NetworkChangeOutAutoState;

        public void LogoutSuccessed()
        {
            // DialogResult Retry tells whoever showed this form that the user logged out, and
            // makes FormClosing skip the background-work question.
            _userBadStatusMonitor?.Stop();
            DialogResult = DialogResult.Retry;
            Close();
        }

        public void SynchEventData()
        {
            // Uploads only when a meeting is selected and the presenter exists.
            if (ApplicationFramework.CurrentEvent != null) _presenter?.DoUploadData(true);
        }

        public void SynchEventJoins()
        {
            SynchEventData();
        }

        public void ShowCanSignInCountInsufficient(long notSignInCount, long canSignInCount)
        {
            ShowWarning(string.Format(SR.GetResource("可签到人数不足：未签到{0}人，剩余可签到{1}人。"), notSignInCount, canSignInCount));
        }

        public void ShowCanSignInCountIsEmpty()
        {
            // The quota dialog is shown through FrmProgress.ShowAnyForm; OK opens the purchase
            // page.
            if (FrmProgress.ShowAnyForm(this, new FrmCanSignInCountIsEmpty(), DialogResult.None) == DialogResult.OK)
            {
                BuyCanSignInJoinCount();
            }
        }

        public void BuyCanSignInJoinCount()
        {
            if (ApplicationFramework.CurrentEvent != null && ApplicationFramework.CurrentUser != null)
            {
                // The page address comes from Get31ValidPath, built from the user id, the event id
                // and the path template. Nothing opens without a current event and user.
                HttpHelper.OpenUrl(HttpHelper.Get31ValidPath(ApplicationFramework.CurrentUser.UserId, ApplicationFramework.CurrentEvent.EventId, "{1}/{0}/manage/signinStatistics"));
            }
        }

        public void NavgateReport(ReportType reportType, bool refresh = false)
        {
            if (ApplicationFramework.CurrentEvent == null)
            {
                ShowWarning(SR.GetResource("请先选择会议！"));
                return;
            }
            // An existing report screen is reused so it keeps its state. Show then only brings it
            // to the front, because it skips the instance being shown.
            var uc = panelContainer.Controls.OfType<V6.Report.UcReportManagement>().FirstOrDefault() ?? new V6.Report.UcReportManagement();
            Show(uc);
            uc.NavgateFromReportType(reportType, refresh);
        }

        public void AttachImportPhotoTask(BackgroundRunUploadTask log)
        {
            // ShowWaiting, ShowProgress through it, and this method all disable timerHideProgress,
            // which HideProgress enables.
            timerHideProgress.Enabled = false;
            panelProgress.Visible = true;
            tableLayoutPanelProgress.Visible = true;
        }

        #endregion

        #region IViewBase

        public void ShowMessage(string message, string title = "提示") { RoundForm.ShowMessageBox(this, message, title, MessageBoxIcon.Information); }

        public void ShowWarning(string warning, string title = "警告") { RoundForm.ShowMessageBox(this, warning, title, MessageBoxIcon.Warning); }

        public void ShowError(string error, string title = "错误") { RoundForm.ShowMessageBox(this, error, title, MessageBoxIcon.Error); }

        public DialogResult ShowQuestion(string question, string title = "提示", MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1) { return RoundForm.ShowMessageBox(this, question, title, MessageBoxIcon.Question, defaultButton); }

        public void HandleException(Exception ex)
        {
            // Routed to ExceptionHandler, with this form as the owner.
            ExceptionHandler.HandleException(this, ex);
        }

        /// <summary>
        /// 等待层：状态栏的载入提示
        /// </summary>
        public void ShowWaiting()
        {
            timerHideProgress.Enabled = false;
            // Each new wait resets the status text to the localized "正在载入...".
            lblUserStatus.Text = SR.GetResource("正在载入...");
            panelProgress.Visible = true;
            tableLayoutPanelProgress.Visible = true;
        }

        public bool HasWaitLayer()
        {
            // True only while both the progress panel and its table are visible.
            return panelProgress.Visible && tableLayoutPanelProgress.Visible;
        }

        public void ShowProgress(int progress, string useState = "", bool showInWaitingLayer = true)
        {
            // Shows the wait layer first if it is hidden. For example, useState "上传" with progress
            // 40 gives "上传 40%", and an empty useState gives "40%" after Trim.
            if (!HasWaitLayer()) ShowWaiting();
            lblUserStatus.Text = string.Format("{0} {1}%", useState, progress).Trim();
        }

        public void HideProgress()
        {
            // Only starts timerHideProgress; HideWaiting is the one that hides the panels at once.
            timerHideProgress.Enabled = true;
        }

        public void HideWaiting()
        {
            tableLayoutPanelProgress.Visible = false;
            panelProgress.Visible = false;
        }

        public Action<Action> UiInvoke
        {
            // Returns a delegate that runs the action on the UI thread and waits for it when
            // called from another thread.
            get { return action => { if (InvokeRequired) Invoke(action); else action(); }; }
        }

        public ToolTip DefaultToolTip { get { return toolTip; } }

        #endregion

        #region IMessageFilter

        /// <summary>
        /// Win32 message ids for a key press and a left-button press.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100, WM_LBUTTONDOWN = 0x0201;

        /// <summary>
        /// 记录用户最后操作时间（登录超时由 UserBadStatusMonitor 检查）
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // Only key presses and left clicks count as activity; mouse movement does not.
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_LBUTTONDOWN)
            {
                if (CurrentEntity != null) CurrentEntity.LastOperationTime = DateTime.Now;
                if (ApplicationFramework.CurrentUser != null) ApplicationFramework.CurrentUser.LastOperationTime = DateTime.Now;
            }
            // Returning false lets every message continue to its window as usual.
            return false;
        }

        #endregion

        #region 窗体与按钮事件

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Instance is set before the DesignMode check, so it is set in the designer too.
            Instance = this;
            if (DesignMode) return;
            // The filter applies to every window on this thread's message loop. It is removed in
            // FormClosed.
            Application.AddMessageFilter(this);
            // 未选网络模式时以设计器中勾选的“智能模式”启动
            if (ApplicationFramework.CurrentParameter.NetworkState == RunNetworkState.Unkown) ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.Auto);
            // Runs after the possible switch to Auto above, so the menu ticks and label match the
            // stored mode.
            ShowNetworkState();
            // Goes through UiInvoke so it works whichever thread raises CurrentEventChanged.
            ApplicationFramework.CurrentEventChanged += (s, args) => UiInvoke(() => btnStartSignIn.Visible = ApplicationFramework.CurrentEvent != null);
            // Without a meeting, Home opens event selection; with one, it opens that meeting's
            // home.
            btnHome.Click += (s, args) => Show(ApplicationFramework.CurrentEvent == null ? (UserControl)new UserRegion.UcSelectEvent() : new UserRegion.EventHome.UcEventHome(ApplicationFramework.CurrentEvent.EventId));
            btnStartSignIn.Click += (s, args) => StartSignIn();
            btnReport.Click += (s, args) => NavgateReport(ReportType.ScanLog);
            btnToolBox.Click += (s, args) => RefreshControlCenter();
            // 签到点账号登录后直接进入该签到点的签到界面
            if (ApplicationFramework.CurrentUser != null) Show(ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId ? (UserControl)new UserRegion.SignInRegion.UcSignIn() : new UserRegion.UcSelectEvent());
            // Created only after the first screen is shown; SaveAppConfig below needs it, so this
            // order must stay.
            _presenter = new ContainerPresenter(this);
            _presenter.InitView();
            if (ApplicationFramework.CurrentUser != null)
            {
                UserName = ApplicationFramework.CurrentUser.UserName;
                SaveAppConfig();
                _userBadStatusMonitor = new UserBadStatusMonitor(this);
                // Monitor events can arrive off the UI thread, so the dialog is shown through
                // UiInvoke.
                _userBadStatusMonitor.RecivedUserBadStatusException += (s, args) => UiInvoke(() => ShowUserBadStatusException(args.Exception));
                _userBadStatusMonitor.Start();
            }
            // On a self-service machine, the sign machine is opened from the timer tick rather
            // than during Load.
            if (ApplicationFramework.IsWorkingBySelfServiceMachine) timerOpenSignMachine.Enabled = true;
            // A status change sets the label to the device type plus the localized "已连接" or "已断开".
            this.RegisteHandler<ExternalDeviceStatusChangedEventArgs>(Framework.Constants.DispatcherKeys.ExternalDeviceStatusChanging, (s, args) => UiInvoke(() =>
                lblExtDevice.Text = args.DeviceType + SR.GetResource(args.IsConnected ? "已连接" : "已断开")));
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The question appears only for a user close that is not a logout (Retry) while
            // background work runs. Any answer other than Yes keeps the window open.
            if (e.CloseReason == CloseReason.UserClosing && DialogResult != DialogResult.Retry && ApplicationFramework.HasWorkingBackgroundWorker()
                && ShowQuestion(SR.GetResource("还有数据正在后台处理，确定要退出吗？")) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.RemoveMessageFilter(this);
            _userBadStatusMonitor?.Stop();
            // Cleared only when it still points at this form, so a newer main window keeps its
            // registration.
            if (Instance == this) Instance = null;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnMax_Click(object sender, EventArgs e)
        {
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void tableLayoutPanel3_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the title area toggles maximize the same way as the button.
            btnMax_Click(sender, e);
        }

        private void btnSetTop_Click(object sender, EventArgs e)
        {
            TopMost = !TopMost;
        }

        private void timerTopmost_Tick(object sender, EventArgs e)
        {
        }

        private void btnSystemSetting_Click(object sender, EventArgs e)
        {
            var c = (Control)sender;
            // The menu opens right-aligned with the button and 2 pixels below it.
            contextMenuStripSystemSetting.Show(c, new Point(c.Width - contextMenuStripSystemSetting.Width, c.Height + 2));
        }

        private void systemSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmProgress.ShowAnyForm(this, new FrmSystemConfig(), DialogResult.None);
        }

        private void btnStartNetworkDiagnosticate_Click(object sender, EventArgs e)
        {
            var diagnostor = new NetworkDiagnostor();
            diagnostor.StartNetworkDiagnosticate();
            // The report is read right after StartNetworkDiagnosticate returns and shown in a
            // message box.
            ShowNetworkDiagnosticReport(diagnostor.GetReport());
        }

        private void checkNetworkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnStartNetworkDiagnosticate_Click(sender, e);
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HttpHelper.OpenUrl(Builtin.Application.WwwUri);
        }

        private void downloadMobileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HttpHelper.OpenUrl(string.Format("{0}/download", Builtin.Application.WwwUri));
        }

        private void extScreenMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void aboutUsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the window title followed by " v" and the version from the current parameters.
            ShowMessage(Text + " v" + ApplicationFramework.CurrentParameter.Version, aboutUsToolStripMenuItem.Text);
        }

        private void lblFeedback_Click(object sender, EventArgs e)
        {
            var c = (Control)sender;
            contextMenuStripFeedback.Show(c, new Point(0, c.Height + 2));
        }

        private void toolStripMenuItemGiveFeedback_Click(object sender, EventArgs e)
        {
            HttpHelper.OpenUrl(Builtin.Application.WwwUri);
        }

        /// <summary>
        /// 发送错误日志：由平台程序（SignIn.Platform.exe）完成
        /// </summary>
        private void toolStripMenuItemSendErrorLog_Click(object sender, EventArgs e)
        {
            try
            {
                // The program is looked up in the application's base directory; a failure to start
                // it is shown to the user.
                var exe = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SignIn.Platform.exe");
                System.Diagnostics.Process.Start(Framework.Helper.SystemHelper.GetExeStartInfo(exe, ""));
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void panelTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging starts only with the left button and only in the normal state, so a
            // maximized window is not moved.
            if (e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal) _dragStart = e.Location;
        }

        private void panelTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (_dragStart.HasValue)
            {
                // e is relative to the panel, which moves with the form, so the point grabbed
                // stays under the cursor. For example, a start of (10,5) and a move to (15,7)
                // shift the form by (+5,+2).
                Location = new Point(Location.X + e.X - _dragStart.Value.X, Location.Y + e.Y - _dragStart.Value.Y);
            }
        }

        private void panelTitle_MouseUp(object sender, MouseEventArgs e)
        {
            _dragStart = null;
        }

        private void timerHideNav_Tick(object sender, EventArgs e)
        {
            timerHideNav.Enabled = false;
        }

        /// <summary>
        /// 打开自助签到机，并隐藏本程序
        /// </summary>
        private void timerOpenSignMachine_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick runs once.
            timerOpenSignMachine.Enabled = false;
            OpenSignMachine();
            SignIn.Presenters.SignMachine.ExcuteSignMachineService.OpenSiginMachineHiden31SiginIn(this);
        }

        /// <summary>
        /// 启动自助签到机（已启动则不再启动）。参数：签到服务地址、本进程ID、当前用户的授权码（可无）
        /// </summary>
        public static void OpenSignMachine()
        {
            Framework.ExtScreen.ExtScreenInfo signMachine;
            // Nothing happens if a sign-machine screen is already registered.
            if (Framework.ExtScreen.ExtScreenManager.Instance.Exist(Framework.ExtScreen.ExtScreenType.SignMachine, out signMachine)) return;
            try
            {
                // The LAN host's address is preferred, with QDServiceHelper's base URL as the
                // fallback when it is empty.
                var serviceAddress = SignIn.Presenters.LanServices.LanServiceHost.Instance.LanServiceBaseAddress;
                if (string.IsNullOrEmpty(serviceAddress))
                    serviceAddress = SignIn.Framework.Helper.LanService.QDServiceHelper.GetServiceBaseUrl;
                Framework.ExtScreen.ExtScreenManager.Instance.RegistExtScreen(new Framework.ExtScreen.ExtScreenInfo
                {
                    ScreenType = Framework.ExtScreen.ExtScreenType.SignMachine,
                    ScreenAppFullPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.ExtScreen.SignInSelfServiceName),
                    StartArguments = "\"" + serviceAddress + "\" " + System.Diagnostics.Process.GetCurrentProcess().Id + " " + ApplicationFramework.CurrentUser?.AuthAccessCode
                });
            }
            catch (Exception ex)
            {
                // Failures are only logged; the user sees no message.
                SignIn.Common.Logger.Error(ex);
            }
        }

        /// <summary>
        /// A single message box is reused across ticks and created again after it is disposed.
        /// </summary>
        private UserRegion.Main.UcDeviceMessageBox _deviceMessageBox;

        /// <summary>
        /// 每 30 秒查询本设备的未读消息，有则在右下角显示消息框；点击后查看详情或未读消息列表
        /// </summary>
        private void timerReciveDeviceMessage_Tick(object sender, EventArgs e)
        {
            // Nothing is queried until both a meeting and a device are set.
            if (ApplicationFramework.CurrentEvent == null || ApplicationFramework.CurrentDevice == null) return;
            try
            {
                // A page of size 1 is enough: Total says whether anything is unread, and the box
                // shows the first message.
                var pager = BusinessInterfaceVisitor.GetInterface<IDeviceMessageModel>().GetUnreadDeviceMessagesPage(ApplicationFramework.CurrentEvent.EventId, ApplicationFramework.CurrentDevice.DeviceCode, 1, 1);
                if (pager == null || pager.Total <= 0) return;
                if (_deviceMessageBox == null || _deviceMessageBox.IsDisposed)
                {
                    var box = _deviceMessageBox = new UserRegion.Main.UcDeviceMessageBox();
                    // The local box is captured so the handler refers to this box even after the
                    // field is replaced. Closing it after "view more" opens the unread list.
                    box.Disposed += (s, args) => { if (box.IsViewMore) ShowDeviceMessagesListView(null, false); };
                    Controls.Add(box);
                    // The box is placed 10 pixels from the right and 40 from the bottom of the
                    // client area when it is created.
                    box.Location = new Point(ClientSize.Width - box.Width - 10, ClientSize.Height - box.Height - 40);
                    box.BringToFront();
                }
                _deviceMessageBox.ShowMessageDetails(pager);
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
        }

        private void lblExtDevice_DoubleClick(object sender, EventArgs e)
        {
            // Only starts the timer; the tick disables it before launching, so one double-click
            // launches one process.
            timerStartExternalDeviceManager.Enabled = true;
        }

        private void timerStartExternalDeviceManager_Tick(object sender, EventArgs e)
        {
            // 启动外接设备管理程序：参数为签到服务地址和本进程ID，本进程退出时它也退出
            timerStartExternalDeviceManager.Enabled = false;
            try
            {
                var exePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExternalDeviceManager.exe");
                var serviceAddress = SignIn.Presenters.LanServices.LanServiceHost.Instance.LanServiceBaseAddress;
                if (string.IsNullOrEmpty(serviceAddress))
                    serviceAddress = SignIn.Framework.Helper.LanService.QDServiceHelper.GetServiceBaseUrl;
                // The manager gets the same service address, resolved the same way as in
                // OpenSignMachine, and this process's id.
                System.Diagnostics.Process.Start(SignIn.Framework.Helper.SystemHelper.GetExeStartInfo(exePath,
                    "\"" + serviceAddress + "\" " + System.Diagnostics.Process.GetCurrentProcess().Id));
            }
            catch (Exception ex)
            {
                SignIn.Common.Logger.Error(ex);
            }
        }

        /// <summary>
        /// 用户菜单（注销、用户信息、设备信息）
        /// </summary>
        private void ShowUserMenu(Control anchor)
        {
            if (ApplicationFramework.CurrentUser == null) return;
            // Calling again while the menu is open closes it. Disposing it still runs the Disposed
            // handler below with whatever item was selected.
            if (_userMenu != null && !_userMenu.IsDisposed)
            {
                _userMenu.Dispose();
                return;
            }
            var menu = _userMenu = new UserRegion.Main.UcUserInfo();
            // The selected item is acted on only when the menu is disposed.
            menu.Disposed += (s, e) => OnUserMenuSelected(menu.SelectMenuItemName);
            Controls.Add(menu);
            var location = PointToClient(anchor.PointToScreen(new Point(0, anchor.Height)));
            // The anchor's bottom-left is converted to form coordinates, and X is clamped so the
            // menu stays inside the client area. For example, with a client width of 800, a menu
            // width of 200 and an anchor at 700, X becomes 600; a menu wider than the client goes
            // to 0.
            menu.Location = new Point(Math.Max(0, Math.Min(location.X, ClientSize.Width - menu.Width)), location.Y);
            menu.BringToFront();
        }

        private UserRegion.Main.UcUserInfo _userMenu;

        private void OnUserMenuSelected(string menuItemName)
        {
            if (menuItemName == UserRegion.Main.UcUserInfo.UserInfoMenuItem)
            {
                // Shows the user's name and login id.
                ShowMessage(string.Format(SR.GetResource("当前用户：{0}（{1}）"), ApplicationFramework.CurrentUser.UserName, ApplicationFramework.CurrentUser.LoginId), SR.GetResource("个人信息"));
            }
            else if (menuItemName == UserRegion.Main.UcUserInfo.DeviceInfoMenuItem && ApplicationFramework.CurrentDevice != null)
            {
                var form = new UserRegion.Main.FrmDeviceInfo();
                // On OK the new name is stored on the current device and saved through
                // RefreshCurrentDevice.
                if (FrmProgress.ShowAnyForm(this, form) == DialogResult.OK)
                {
                    ApplicationFramework.CurrentDevice.DeviceName = form.DeviceName;
                    RefreshCurrentDevice();
                }
            }
            else if (menuItemName == UserRegion.Main.UcUserInfo.LogoutMenuItem
                && ShowQuestion(string.Format(SR.GetResource("当前用户：{0}，是否注销？"), ApplicationFramework.CurrentUser.UserName)) == DialogResult.Yes)
            {
                // Logs out through the presenter, then closes the form with the Retry result.
                _presenter.LogoutApp();
                LogoutSuccessed();
            }
        }

        #endregion

        #region 网络模式

        private void autoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeNetworkState(RunNetworkState.Auto);
        }

        private void onlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeNetworkState(RunNetworkState.Online);
        }

        private void offlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeNetworkState(RunNetworkState.Offline);
        }

        /// <summary>
        /// 切换运行的网络模式：先通知离开旧模式，再切换并显示
        /// </summary>
        private void ChangeNetworkState(RunNetworkState state)
        {
            var parameter = ApplicationFramework.CurrentParameter;
            var old = parameter.NetworkState;
            // Choosing the current mode does nothing and raises no events.
            if (old == state) return;
            // The leave event for the old mode fires before the switch, so handlers still see the
            // old mode in the parameters.
            if (old == RunNetworkState.Online) NetworkChangeOutOnlineState?.Invoke(this, new RunNetworkChangeOutOnlineStateEventArgs(state, false));
            else if (old == RunNetworkState.Offline) NetworkChangeOutOfflineState?.Invoke(this, new RunNetworkChangeOutOfflineStateEventArgs(state, true));
            else if (old == RunNetworkState.Auto) NetworkChangeOutAutoState?.Invoke(this, new RunNetworkChangeOutAutoStateEventArgs(state, false));
            parameter.ChangeNetworkState(state);
            ShowNetworkState();
            // Back online, what was recorded offline is uploaded; plug-ins (SignIn.Plugin.SignInDeviceManager) log each switch.
            if (state == RunNetworkState.Online)
            {
                // Data is uploaded only when coming from Offline with a meeting selected. From
                // Auto, or with no meeting, uploaded stays null and both counts in the
                // notification are 0.
                var uploaded = old == RunNetworkState.Offline && ApplicationFramework.CurrentEvent != null ? _presenter?.DoUploadData(true) : null;
                ApplicationFramework.Notify(Framework.Constants.DispatcherKeys.ChangeNetworkToOnlineSuccessed, new ChangeNetworkToOnlineSuccessedEventArgs(uploaded?.JoinModifyLogs?.Count ?? 0, uploaded?.ScanLogs?.Count ?? 0, old));
            }
            else if (state == RunNetworkState.Offline)
            {
                // The offline notification carries the previous mode; it has no counts.
                ApplicationFramework.Notify(Framework.Constants.DispatcherKeys.ChangeNetworkToOfflineSuccessed, new ChangeNetworkToOfflineSuccessedEventArgs(false, old));
            }
        }

        private void ShowNetworkState()
        {
            var state = ApplicationFramework.CurrentParameter.NetworkState;
            autoToolStripMenuItem.Checked = state == RunNetworkState.Auto;
            onlineToolStripMenuItem.Checked = state == RunNetworkState.Online;
            offlineToolStripMenuItem.Checked = state == RunNetworkState.Offline;
            // The label repeats the ticked menu item's text, so label and menu read the same; an
            // unknown mode shows the localized "未知" and no icon.
            lblNetworkState.Text = "   " + (state == RunNetworkState.Auto ? autoToolStripMenuItem.Text
                : state == RunNetworkState.Online ? onlineToolStripMenuItem.Text
                : state == RunNetworkState.Offline ? offlineToolStripMenuItem.Text : SR.GetResource("未知"));
            lblNetworkState.Image = state == RunNetworkState.Auto ? Properties.Resources.changeNetwork_icon_auto
                : state == RunNetworkState.Online ? Properties.Resources.changeNetwork_icon_online
                : state == RunNetworkState.Offline ? Properties.Resources.changeNetwork_icon_offline : null;
        }

        #endregion
    }
}
