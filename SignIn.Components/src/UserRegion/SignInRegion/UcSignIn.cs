/*
 * Runs on-site check-in at the currently active spot. A code typed or scanned into the input box
 * goes, trimmed, to SignInPresenter, which reports back through the SignInResult property. Setting
 * SignInResult updates the result and guest labels and lays a result view over the whole control,
 * chosen by success and by whether the guest may enter this spot. When that view is removed, focus
 * returns to the input box. The spot title follows ApplicationFramework.ActivedSpot, and
 * SendToExtScreen registers or unregisters a single-check-in external screen with
 * ExtScreenManager.
 */
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.ExtScreen;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters;
using SignIn.ViewInterfaces;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SignInRegion
{
    /// <summary>
    /// 现场签到界面：在当前签到点输入（扫码）签到码签到，并显示签到结果
    /// </summary>
    public class UcSignIn : UcBase, ISignInView
    {
        private readonly SignInPresenter _presenter;
        private readonly Label lblSpot;
        private readonly TextBox tbInput;
        private readonly Label lblResult;
        private readonly Label lblJoin;
        /// <summary>
        /// Last result set by the presenter; setting null clears both result labels.
        /// </summary>
        private SignInWithCodeResult _signInResult;
        /// <summary>
        /// The result view now covering the control, if any; each new result removes and disposes
        /// the previous one before adding its own.
        /// </summary>
        private UcBase _resultView;

        public UcSignIn()
        {
            BackColor = Color.White;
            CanReciveExternalData = true;
            lblSpot = new Label
            {
                Dock = DockStyle.Top, Height = 70, TextAlign = ContentAlignment.BottomCenter,
                Font = new Font("微软雅黑", 24F, FontStyle.Bold, GraphicsUnit.Pixel), ForeColor = Color.FromArgb(51, 51, 51),
            };
            var inputPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60, Padding = new Padding(200, 14, 20, 10) };
            tbInput = new TextBox { Width = 360, Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Pixel) };
            tbInput.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Suppressing the key press keeps Enter from reaching the text box once the
                    // code is submitted.
                    e.SuppressKeyPress = true;
                    DoSignIn(tbInput.Text);
                }
            };
            var btnSignIn = new Button { Text = SR.GetResource("签到"), Size = new Size(90, 32), FlatStyle = FlatStyle.Flat };
            btnSignIn.Click += (s, e) => DoSignIn(tbInput.Text);
            var btnChangeSpot = new Button { Text = SR.GetResource("切换签到点"), Size = new Size(110, 32), FlatStyle = FlatStyle.Flat };
            // The spot picker opens in the owner container with this event's spots and the active
            // spot as the current choice.
            btnChangeSpot.Click += (s, e) => OwnerContainer.Show(new V6.SignInRegion.UcSelectSignInSpot(_presenter.GetCurrentEventSpots(), CurrentSpot));
            // Starts checked only if a single-check-in screen is already registered, since the
            // getter asks the manager.
            var chkExtScreen = new CheckBox { Text = SR.GetResource("发送到外接屏"), AutoSize = true, Margin = new Padding(12, 8, 3, 3), Checked = SendToExtScreen };
            chkExtScreen.CheckedChanged += (s, e) => SendToExtScreen = chkExtScreen.Checked;
            inputPanel.Controls.AddRange(new Control[] { tbInput, btnSignIn, btnChangeSpot, chkExtScreen });
            lblResult = new Label
            {
                Dock = DockStyle.Top, Height = 80, TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("微软雅黑", 30F, FontStyle.Bold, GraphicsUnit.Pixel),
            };
            lblJoin = new Label
            {
                Dock = DockStyle.Top, Height = 120, TextAlign = ContentAlignment.TopCenter,
                Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Pixel), ForeColor = Color.FromArgb(75, 96, 107),
            };
            Controls.Add(lblJoin);
            Controls.Add(lblResult);
            Controls.Add(inputPanel);
            // Top-docked controls stack from the last one added, so the spot title is on top, then
            // the input row, the result line and the guest line.
            Controls.Add(lblSpot);
            _presenter = new SignInPresenter(this);
            // The result views play the hint tones, which need the engine loaded.
            SignInHintToneEngine.DefaultHintToneManager.Init();
            // Result views leave by being removed from Controls, so this is where the input box
            // regains focus for the next scan.
            ControlRemoved += (s, e) => { if (e.Control == _resultView) tbInput.Focus(); };
            Load += (s, e) =>
            {
                // Pushes the active spot's title into the header.
                CurrentEntity = CurrentSpot;
                tbInput.Focus();
            };
        }

        /// <summary>
        /// Reading returns the active spot; writing stores nothing and only shows the given spot's
        /// title, or blank for null.
        /// </summary>
        public CLSpot CurrentEntity
        {
            get { return CurrentSpot; }
            set { lblSpot.Text = value == null ? "" : value.Title; }
        }

        public CLSpot CurrentSpot { get { return ApplicationFramework.ActivedSpot; } }

        /// <summary>
        /// This view only signs guests in.
        /// </summary>
        public SignInDirection Direction { get { return SignInDirection.In; } }

        /// <summary>
        /// 转发签到结果到外接屏：打开时启动外接屏（SignIn.ExternalScreen.exe）并登记为单人签到屏，关闭时注销并结束它
        /// </summary>
        public bool SendToExtScreen
        {
            get { ExtScreenInfo screen; return ExtScreenManager.Instance.Exist(ExtScreenType.SingleSignIn, out screen); }
            set
            {
                // With two monitors the screen-index argument is 1, the last screen; the whole
                // argument string is quoted so it reaches the program as one argument.
                ExtScreenInfo screen;
                // Acts only on a change: it registers when asked on and none exists, and
                // unregisters when asked off and one exists, so setting the same state again does
                // nothing.
                if (ExtScreenManager.Instance.Exist(ExtScreenType.SingleSignIn, out screen))
                {
                    if (!value) ExtScreenManager.Instance.UnRegistExtScreen(screen);
                }
                else if (value)
                {
                    // 参数 "屏幕序号|屏幕类型|命令|成功开闸|闸机IP"，屏幕类型的值与外接屏的一致（1 单人签到）
                    ExtScreenManager.Instance.RegistExtScreen(new ExtScreenInfo
                    {
                        ScreenType = ExtScreenType.SingleSignIn,
                        ScreenAppFullPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.ExtScreen.ManagerV2ProgramName),
                        StartArguments = string.Format("\"{0}|{1}|{2}|{3}|{4}\"", Screen.AllScreens.Length - 1, (int)ExtScreenType.SingleSignIn, ExtScreenCmds.ViewState,
                            ApplicationFramework.IsSignInSuccessOpenWingGate, ApplicationFramework.DefaultWingGateIpAddress)
                    });
                }
            }
        }

        public bool NeedAutoAndCardInfo { get; set; }

        public bool CanReciveExternalData { get; set; }

        public void DoSignIn(string inputCode, bool isFromExtScreen = false, string inputFromType = "")
        {
            // Blank or whitespace input is ignored, so an empty Enter press never reaches the
            // presenter.
            if (string.IsNullOrWhiteSpace(inputCode)) return;
            _presenter.DoSignIn(inputCode.Trim(), isFromExtScreen, inputFromType);
        }

        /// <summary>
        /// 签到结果：成功、重复签到或失败的提示，以及来宾姓名
        /// </summary>
        public SignInWithCodeResult SignInResult
        {
            get { return _signInResult; }
            set
            {
                _signInResult = value;
                // The input is cleared and refocused for every result, including null, so the next
                // scan starts fresh.
                tbInput.Text = "";
                tbInput.Focus();
                if (value == null)
                {
                    lblResult.Text = lblJoin.Text = "";
                    return;
                }
                // Only the first returned guest is shown.
                var join = value.UserList != null ? value.UserList.FirstOrDefault() : null;
                // A join found but not allowed at this spot (CanScan false) is refused, with the spot's message.
                var passed = value.IsSuccess && value.CanScan;
                // Blue is used only for a new, allowed check-in; repeats, refusals and failures
                // are red. For example, IsSuccess, CanScan and IsRepeat all true gives the repeat
                // text in red.
                lblResult.ForeColor = passed && !value.IsRepeat ? Color.FromArgb(21, 139, 239) : Color.FromArgb(193, 0, 0);
                lblResult.Text = passed
                    ? (value.IsRepeat ? SR.GetResource("重复签到") : SR.GetResource("签到成功"))
                    : (string.IsNullOrEmpty(value.Message) ? SR.GetResource("签到失败") : value.Message);
                // The name line carries the result message as its second line only when the guest
                // passed; otherwise that message is already in the result line, or was empty and
                // replaced by the generic failure text.
                lblJoin.Text = join == null ? "" : join.RealName + Environment.NewLine + (passed ? value.Message : "");
                ShowResultView(value);
            }
        }

        /// <summary>
        /// 签到结果页：成功（含重复签到）、不在允许名单内、失败，铺满本界面；结果页“继续”时移除自身，回到输入框
        /// </summary>
        private void ShowResultView(SignInWithCodeResult result)
        {
            // Removing the old view fires ControlRemoved, which refocuses the input, before the
            // view is disposed.
            if (_resultView != null)
            {
                Controls.Remove(_resultView);
                _resultView.Dispose();
            }
            // Counted once and handed to whichever view is built.
            var signInCount = GetSpotSignInCount();
            // There are three cases: success with CanScan gets the success view, success without
            // CanScan the not-allowed view, and any failure the failed view.
            if (result.IsSuccess && result.CanScan)
                _resultView = new UcSignInSuccessView(this);
            else if (result.IsSuccess)
                _resultView = new UcSignInNotAllowView(this, result, signInCount);
            else
                _resultView = new UcSignInFailedView(this, result, signInCount);
            // Over the whole screen: docked, it would get only the room the top rows leave.
            _resultView.Bounds = ClientRectangle;
            // Anchored on all sides so the view keeps covering the control when it resizes.
            _resultView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(_resultView);
            // Brought to front so it covers the top-docked rows rather than sitting behind them.
            _resultView.BringToFront();
            (_resultView as UcSignInSuccessView)?.DisplaySignInResult(result, signInCount, 0);
        }

        private int GetSpotSignInCount()
        {
            try
            {
                // The model's count is cast to int for the result views.
                return (int)BusinessInterfaceVisitor.GetInterface<IScanLogModel>().GetSpotSignInCount(CurrentSpot.EventId, CurrentSpot.SpotId);
            }
            catch (Exception ex)
            {
                // Any failure, including the exception from having no active spot, is logged and
                // counted as 0, so the result still displays.
                SignIn.Common.Logger.Error(ex);
                return 0;
            }
        }
    }
}
