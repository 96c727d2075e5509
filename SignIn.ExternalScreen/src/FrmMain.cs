/*
 * Runs a borderless full-screen window on a configured display that hosts an embedded browser view
 * and drives it from text commands sent by the owner process. The constructor subscribes to the
 * communicator events, and OnLoad starts the communicator, sizes the window to the chosen screen,
 * starts the LAN card service on a background worker, and opens the first page. Incoming messages
 * are matched against command constants and forwarded to the browser view. Each navigation first
 * makes sure the browser control is docked and in front. An Alt+C key press in the browser opens a
 * reusable video window.
 */
using CefSharp;
using Communication;
using Newtonsoft.Json;
using SignIn.Cef;
using SignIn.Common;
using SignIn.Entity;
using SignIn.ExternalScreen.Classes;
using SignIn.ExternalScreen.Constants;
using SignIn.ExternalScreen.Entites;
using SignIn.SelfService.Core.Business;
using SignIn.ExternalScreen.Properties;
using SignIn.ExternalScreen.Services;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Helper;
using SignIn.OpenCV;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Resource = SignIn.Framework.Resource;

namespace SignIn.ExternalScreen
{
    public class FrmMain : Form
    {
        /// <summary>
        /// Created once in the constructor and added to panelMain lazily by ShowWebScreen, so every
        /// screen change reuses the same browser control.
        /// </summary>
        UcCefWebScreen _cefWebScreen;
        /// <summary>
        /// Runs CardServiceHost.StartLanService off the UI thread so OnLoad is not blocked by it.
        /// </summary>
        BackgroundWorker _serviceWorker;

        /// <summary>
        /// Created on first Alt+C and created again only after it has been disposed.
        /// </summary>
        FrmVideo _frmVideo;

        private IContainer components;
        private Panel panelMain;

        public FrmMain()
        {
            InitializeComponent();

            _serviceWorker = new BackgroundWorker();
            _serviceWorker.DoWork += _serviceWorker_DoWork;

            _cefWebScreen = new UcCefWebScreen();
            _cefWebScreen.WebView.KeyArrived += WebView_KeyArrived;

            // Handlers are attached here, before OnLoad calls Communicator.Default.Start, so no
            // message arriving after start is missed by this form.
            InitCommunicator();

            ShowInTaskbar = false;
        }

        private void _serviceWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            CardServiceHost.Instance.StartLanService();
        }

        private void InitCommunicator()
        {
            Communicator.Default.OwnerProcessExited += Default_OnOwnerProcessExited;
            Communicator.Default.RecivedOwnerProcessMessage += Default_OnRecivedOwnerProcessMessage;
        }


        private void Default_OnOwnerProcessExited(object sender, EventArgs e)
        {
            //父进程已经退出，则退出程序
            Application.Exit();
        }

        /// <summary>
        /// The first matching branch wins and unmatched messages are ignored. Some commands are
        /// matched by StartsWith because they carry a payload after the command text, while the
        /// rest must match exactly.
        /// </summary>
        private void Default_OnRecivedOwnerProcessMessage(object sender, RecivedOwnerProcessMessageEventArgs e)
        {
            var msg = e.Message;
            // 进入外接大屏状态
            if (msg.StartsWith(SignIn.Framework.Constants.ExtScreenCmds.StartUse))
            {
                _cefWebScreen.StartExtScreenSignIn();
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.StopUse)
            {
                _cefWebScreen.StopExtScreenSignIn();
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.ErrorInput)
            {
                _cefWebScreen.ShowErrorInputErrorMessage();
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.MobileOrSignInCodeRepeat)
            {
                _cefWebScreen.ShowMobileOrSignInCodeRepeatErrorMessage();
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.NotFoundJoin)
            {
                _cefWebScreen.ShowJoinNotFoundErrorMessage();
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.NotAllowSignIn)
            {
                _cefWebScreen.ShowJoinNotAllowErrorMessage();
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.WaitSignInFeedback)
            {
                _cefWebScreen.ShowSignInWaittingMessage();
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.EditState)
            {
                GotoEditWelcomeScreen();
            }
            else if (msg.StartsWith(SignIn.Framework.Constants.ExtScreenCmds.GotoSignIn))
            {
                // With IsUserSingleSignInOneResult set, the pending face sign-in is cancelled
                // instead of navigating back to the welcome page.
                if (Configs.IsUserSingleSignInOneResult)
                {
                    _cefWebScreen.CancelSuspendFaceSignIn();
                }
                else
                {
                    GotoWelcomeScreen();
                }
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.Close)
            {
                Application.Exit();
            }
            else if (msg.Contains("\"UserList\"")) //签到结果
            {
                var result = JSONHelper.Deserialize<SignInWithCodeResult>(msg);
                if (result != null)
                {
                    ShowSignInResult(result);
                }
            }
            else if (msg.StartsWith(SignIn.Framework.Constants.ExtScreenCmds.ShowPayUrlQrcode))
            {
                // Skips the command text plus one separator character. For example, with a
                // 10-character command at index 0, the URL starts at index 11.
                var url = msg.Substring(msg.IndexOf(SignIn.Framework.Constants.ExtScreenCmds.ShowPayUrlQrcode) + SignIn.Framework.Constants.ExtScreenCmds.ShowPayUrlQrcode.Length + 1);
                _cefWebScreen.ShowJoinPayUrlQrcode(url);
            }
            else if (msg.StartsWith(SignIn.Framework.Constants.ExtScreenCmds.HidePayUrlQrcode))
            {
                _cefWebScreen.HideJoinPayUrlQrcode();
            }
            else if (msg.StartsWith(SignIn.Framework.Constants.ExtScreenCmds.ShowInvoiceInputUrlQrcode))
            {
                var url = msg.Substring(msg.IndexOf(SignIn.Framework.Constants.ExtScreenCmds.ShowInvoiceInputUrlQrcode) + SignIn.Framework.Constants.ExtScreenCmds.ShowInvoiceInputUrlQrcode.Length + 1);
                _cefWebScreen.ShowInputInvoiceUrlQrcode(url);
            }
            else if (msg.StartsWith(SignIn.Framework.Constants.ExtScreenCmds.HideInvoiceInputUrlQrcode))
            {
                _cefWebScreen.HideInputInvoiceUrlQrcode();
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.SignInCountIsEmpty)
            {
                _cefWebScreen.ShowSignInCountIsEmpty();
            }
            else if (msg.StartsWith(SignIn.Framework.Constants.ExtScreenCmds.WingGateSettingChanged))
            {
                // The payload after the command and one separator is split on MultiselectSplitChar
                // with empty parts removed. The first part is the open flag, which stays false
                // when missing or when bool.TryParse fails. The second part is the default IP
                // address, which is empty when missing.
                var param = msg.Substring(msg.IndexOf(SignIn.Framework.Constants.ExtScreenCmds.WingGateSettingChanged) + SignIn.Framework.Constants.ExtScreenCmds.WingGateSettingChanged.Length + 1);
                var paramArr = param.Split(new char[] { KeyChars.MultiselectSplitChar }, StringSplitOptions.RemoveEmptyEntries);
                var isOpen = false;
                if (paramArr.Length > 0)
                {
                    bool.TryParse(paramArr[0], out isOpen);
                }
                var defaultIpAddress = "";
                if (paramArr.Length > 1)
                {
                    defaultIpAddress = paramArr[1];
                }
                ApplicationFramework.IsSignInSuccessOpenWingGate = isOpen;
                ApplicationFramework.DefaultWingGateIpAddress = defaultIpAddress;
            }
            else if (msg == SignIn.Framework.Constants.ExtScreenCmds.Refresh)
            {
                _cefWebScreen.ReloadPage();
            }
        }

        private void InitScreenSetting()
        {
            // An index outside Screen.AllScreens throws IndexOutOfRangeException. The window takes
            // the full bounds of that screen, including the taskbar area.
            var screen = Screen.AllScreens[Configs.DisplayScreenIndex];
            this.Location = new Point(screen.Bounds.Location.X, screen.Bounds.Location.Y);
            this.Size = new Size(screen.Bounds.Size.Width, screen.Bounds.Size.Height);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitScreenSetting();

            Communicator.Default.Start();
            _serviceWorker.RunWorkerAsync();

            // GotoExternalScreen reads BeginExtScreenCmd to decide whether to open in edit state,
            // so EmptyBeginConfigsCmd must run after it. Otherwise the edit flag would always be
            // lost.
            if (IsCanGotoExternalScreen())
            {
                GotoExternalScreen();
            }
            else
            {
                GotoWelcomeScreen();
            }
            //启动时候，都先清空默认配置中的命令
            EmptyBeginConfigsCmd();
        }

        /// <summary>
        /// The control is added and docked only on the first call; later calls just bring it in
        /// front of anything else in the panel.
        /// </summary>
        private void ShowWebScreen()
        {
            if (!panelMain.Controls.Contains(_cefWebScreen))
            {
                _cefWebScreen.Dock = DockStyle.Fill;
                this.panelMain.Controls.Add(_cefWebScreen);
            }
            _cefWebScreen.BringToFront();
        }

        public void GotoWelcomeScreen()
        {
            ShowWebScreen();
            _cefWebScreen.GotoWelcomeScreen(Configs.UsedSignInResultScreenType);
        }
        public void GotoEditWelcomeScreen()
        {
            ShowWebScreen();
            _cefWebScreen.GotoEditWelcomeScreen();
        }
        public void GotoCardScreen()
        {
            ShowWebScreen();
            // Same as GotoWelcomeScreen, but passes the fixed value 2 in place of the configured
            // UsedSignInResultScreenType.
            _cefWebScreen.GotoWelcomeScreen(2);
        }

        //显示签到结果
        public void ShowSignInResult(SignInWithCodeResult result)
        {
            _cefWebScreen.ShowSignInResult(result);
        }

        private void EmptyBeginConfigsCmd()
        {
            Configs.BeginExtScreenCmd = string.Empty;
        }

        private void WebView_KeyArrived(IWebBrowser browser, KeyType type, int code, CefEventFlags modifiers, bool isSystemKey)
        {
            // alt + c 
            if (modifiers == CefEventFlags.AltDown && code == 'C')
            {
                if (_frmVideo == null || _frmVideo.IsDisposed)
                {
                    _frmVideo = new FrmVideo();
                }
                _frmVideo.Show();
                var baseScreen = Screen.AllScreens[0];
                // Centres the window on the working area of the first entry in Screen.AllScreens.
                // For example, a 1920x1040 area and an 800x600 window give the position (560,
                // 220).
                _frmVideo.SetDesktopLocation((baseScreen.WorkingArea.Width - _frmVideo.Width) / 2, (baseScreen.WorkingArea.Height - _frmVideo.Height) / 2);
            }
        }

        /// <summary>
        /// A positive CustomScreenType overrides UsedSignInResultScreenType. For example, a used
        /// type of 1 with a custom type of 0 gives 1, and a custom type of 5 gives 5.
        /// </summary>
        public int GetCurrentScreenType()
        {
            var screenType = Configs.UsedSignInResultScreenType;
            var customScreenType = Configs.CustomScreenType;
            if (customScreenType > 0)
            {
                screenType = customScreenType;
            }
            return screenType;
        }

        /// <summary>
        /// True only when some entry in TemplateScreenConstants.Templates has a ScreenType whose
        /// integer value equals the current screen type. Otherwise OnLoad falls back to the welcome
        /// screen.
        /// </summary>
        public bool IsCanGotoExternalScreen()
        {
            var screenType = GetCurrentScreenType();
            return TemplateScreenConstants.Templates.Any(t => (int)t.ScreenType == screenType);
        }

        public void GotoExternalScreen()
        {
            ShowWebScreen();
            var screenType = GetCurrentScreenType();
            // Edit state applies only when the startup command stored in configuration equals the
            // EditState command exactly.
            var isEditState = Configs.BeginExtScreenCmd == SignIn.Framework.Constants.ExtScreenCmds.EditState;
            _cefWebScreen.GotoExternalScreen(screenType, isEditState);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a borderless window with no control box and a 800x600 starting size, which
        /// InitScreenSetting overrides on load. The title is looked up through the resource table.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new Panel();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Margin = new Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(800, 600);
            this.panelMain.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.panelMain);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Resource.SR.GetResource("31会议助手外接屏程序");
            this.AccessibleName = "31会议助手外接屏程序";
            this.ResumeLayout(false);
        }
    }
}
