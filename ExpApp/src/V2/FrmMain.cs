using Communication;
using ExpApp.Classes;
using ExpApp.V2.Editors;
using ExpApp.V2.Views;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.OAuth;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;

namespace ExpApp.V2
{
    public sealed partial class FrmMain : Form
    {
        #region 常量
        /// <summary>
        /// 签到状态显示标识
        /// </summary>
        private const string SignStateFlagName = "{签到状态}";

        /// <summary>
        /// 订阅事件名称标识
        /// </summary>
        private const string EventNameFlagName = "{会议名称}";

        /// <summary>
        /// 自定义内容显示标识
        /// </summary>
        private const string UserDefineFlagName = "自定义文本";

        internal const string SaveConfName = "默认样式";

        /// <summary>
        /// 指定通道端口
        /// </summary>
        private const int DefaultChannelPort = 3101;

        /// <summary>
        /// 通道端口分割标识
        /// </summary>
        private const string ArgSplitPortChar = "|";
        #endregion

        /// <summary>
        /// Set in the constructor before any view is built, so code elsewhere (for example
        /// tbSignInInput_KeyPress) can reach the running form and its CurrentParameter through
        /// FrmMain.Current.
        /// </summary>
        public static FrmMain Current { get; private set; }

        /// <summary>
        /// Created in ParseAndApplyArgs. The event fields are filled only when the argument carries
        /// at least three backtick-separated parts. IsEditState on this object decides whether
        /// sign-in commands and scanner input are acted on.
        /// </summary>
        public RunningParameter CurrentParameter { get; private set; }

        private static string _ownerProcessName;

        /// <summary>
        /// Remote proxy obtained in StartClient on the worker thread. Its ClientEvent is the single
        /// source of commands coming from the host.
        /// </summary>
        private RemotingObject _remotingObject;
        /// <summary>
        /// Stays 0 when there are no arguments. ParseAndApplyArgs then replaces any value of 0 or
        /// below with DefaultChannelPort.
        /// </summary>
        private int _channelPort;

        public FrmMain(string[] args)
        {
            // Double buffering with all painting done in WM_PAINT lets full-screen background
            // images and docked views repaint without flicker.
            SetStyle(
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            InitializeComponent();
            // Must precede InitWindow, since InitScreenViews passes CurrentParameter.StyleManager
            // to every view it builds.
            ParseAndApplyArgs(args);

            Current = this;
            InitWindow();

            // The remoting connection is made off the UI thread so the window appears without
            // waiting on the channel. Events raised through it arrive on other threads, which is
            // why the handlers that touch controls go through SafeRunMethod.
            var worker = new BackgroundWorker();
            worker.DoWork += StartClient;
            worker.RunWorkerAsync();

            // From here on, the form closes itself about once per second if the host process is no
            // longer found.
            monitorOwnerProcessTimer.Enabled = true;
        }

        private void ParseAndApplyArgs(string[] args)
        {
            CurrentParameter = new RunningParameter();
            if (args.Length > 0)
            {

                // Expected shape is "port|fields`eventId`eventName", with the fields separated by
                // '^'. Example: "4000|Name^Company`E1`Expo" gives port 4000, EventId "E1",
                // EventName "Expo" and EventFields ["Name","Company"].
                var arg = args[0];
                string anotherArg;
                this._channelPort = GetChannelPort(arg, out anotherArg);

                // When GetChannelPort found no usable port prefix, anotherArg is the whole
                // argument, and any "port|" text stays inside arr[0].
                var arr = anotherArg.Split('`');
                if (arr.Length > 2)
                {
                    CurrentParameter.EventId = arr[1];
                    CurrentParameter.EventName = arr[2];
                    // RemoveEmptyEntries drops the gaps left by doubled or trailing separators, so
                    // "a^^b^" gives ["a","b"].
                    CurrentParameter.EventFields = arr[0].Split(new char[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
                    CurrentParameter.StyleManager = new StyleManager(CurrentParameter.EventId);
                    // A relative path, so the folder depends on the working directory. The
                    // keyboard input handler reads its ini settings from here.
                    CurrentParameter.ConfigPath = System.IO.Path.Combine("expConf", CurrentParameter.EventId);
                }
            }

            // Catches both the no-argument case (field still 0) and a failed parse, because
            // int.TryParse sets result to 0 when it fails.
            if (_channelPort <= 0)
            {
                _channelPort = DefaultChannelPort;
            }
            CurrentParameter.ChannelPort = _channelPort;
        }

        private void InitWindow()
        {
            var screenAry = Screen.AllScreens;
            // The last entry of Screen.AllScreens is used as the extension display. With a single
            // monitor this is simply that monitor.
            var screen = screenAry[screenAry.Length - 1];

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            // A manual start position is required, otherwise Windows ignores Location. Placing the
            // form on the chosen screen first makes the maximize below fill that screen.
            Location = new Point(screen.Bounds.Left, screen.Bounds.Top);

            WindowState = FormWindowState.Normal;
            WindowState = FormWindowState.Maximized;

            // False in this Tag marks the toolbar as currently full height (128).
            // btnTopShrink_Click flips it on each click.
            btnTopShrink.Tag = false;

            ShowOrHideWaiting(false);

            labVer.Text += string.Format(" v{0}_{1}", Assembly.GetExecutingAssembly().GetName().Version.ToString(3), "ipc");

            InitScreenViews();
        }

        private void InitScreenViews()
        {
            // All four views are created hidden and fill-docked. ShowEditorAndEnsureMainMenuFront
            // makes the chosen one visible and brings it to the front. Views that are not shown
            // stay beneath it instead of being hidden.
            _welcomeScreenView = new UcCefWelcomeScreenView(CurrentParameter.StyleManager) { Visible = false, Dock = DockStyle.Fill };
            _signInResultScreenView = new UcCefSignInResultScreenView(CurrentParameter.StyleManager) { Visible = false, Dock = DockStyle.Fill };
            _keyboardSignInScreenView = new UcCefKbSignInScreenView(CurrentParameter.StyleManager) { Visible = false, Dock = DockStyle.Fill };
            _scanQrcodeSignInScreenView = new UcCefScanQrCodeScreenView(CurrentParameter.StyleManager) { Visible = false, Dock = DockStyle.Fill };
            this.Controls.Add(_welcomeScreenView);
            this.Controls.Add(_signInResultScreenView);
            this.Controls.Add(_keyboardSignInScreenView);
            this.Controls.Add(_scanQrcodeSignInScreenView);

            // OnLoad then calls ExitEditState, which shows the welcome screen, so after start-up
            // the welcome view is on top and last in _history.
            ShowScreenView(_signInResultScreenView);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after the handle exists, so the form always starts outside edit mode, showing
            // the welcome screen with the toolbar hidden.
            ExitEditState();
        }

        public static string OwnerProcessName
        {
            get
            {
                // Read once from the OwnerProcessName app setting, with a built-in default when
                // the setting is missing or empty. Every read lower-cases it, because the tick
                // handler compares against it.
                if (string.IsNullOrEmpty(_ownerProcessName))
                {
                    _ownerProcessName = ConfigurationManager.AppSettings["OwnerProcessName"];
                    if (string.IsNullOrEmpty(_ownerProcessName))
                    {
                        _ownerProcessName = "31会议助手";
                    }
                }
                return _ownerProcessName.ToLower();
            }
        }
         
        private void monitorOwnerProcessTimer_Tick(object sender, EventArgs e)
        {
            var found = false;
            // Stops at the first match. If none of the processes matches OwnerProcessName +
            // ".exe", the form closes, and the rest of this tick still runs on the closing form.
            var processes = Process.GetProcesses();
            foreach (var p in processes)
            {
                // A process that ends meanwhile has no name any more (InvalidOperationException): it is not the owner.
                try
                {
                    found = SignIn.Framework.Helper.SystemHelper.IsProcessOf(p, OwnerProcessName + ".exe");
                }
                catch (InvalidOperationException)
                {
                }

                if (found)
                {
                    break;
                }
            }
            if (!found)
            {
                Close();
            }
             
            // Only in touch mode outside editing: the "can't use" panel follows CanExtScreenSignIn
            // when the canUseTip setting is "1".
            if (CurrentParameter.IsTouch && !CurrentParameter.IsEditState)
            {
                if (CanUseTip)
                {
                    panelCantUse.Visible = !(CanExtScreenSignIn);
                }
                 
                // ExcucanUse is false while the sync-config dialog is open, so the message form is
                // not closed during that dialog.
                if (!CanExtScreenSignIn && ExcucanUse)
                {
                    CloseMsgForm();
                }
            }
        }

        private bool CanUseTip
        {
            get
            {
                // True only for the exact text "1". A missing key or any other value turns the tip
                // off.
                return (ConfigurationManager.AppSettings["canUseTip"] != null && ConfigurationManager.AppSettings["canUseTip"].Equals("1"));
            }
        }

        /// <summary>
        /// Turned on by the host's "startUse" command and off by "stopUse". The keyboard and QR
        /// screens, and scanner input, are refused while it is false.
        /// </summary>
        public bool CanExtScreenSignIn { get; set; }
         

        /// <summary>
        /// Cleared for the duration of btnSyncConfig_Click so that the monitor timer leaves the
        /// message form alone.
        /// </summary>
        internal bool ExcucanUse = true;

        /// <summary>
        /// 同步或异步方式切换工具。
        /// </summary>
        /// <param name="isAsync">是否异步。</param>
        public void ChangeCommuncationModel(bool isAsync)
        {
            // Passes the mode through to the relay object that forwards remote events to
            // RemotingObject_myEvent.
            _swapEngine.IsAsyncModel = isAsync;
        }

        #region ThinClient 客服端通道
        private int GetChannelPort(string arg, out string anotherArgs)
        {
            // Defaults to returning the whole argument untouched. The port prefix is only removed
            // when it parses to a positive number.
            anotherArgs = arg;

            var result = DefaultChannelPort;
            if (arg.Contains(ArgSplitPortChar))
            {
                // Example: "4000|rest" gives portText "4000". The result is 4000 and anotherArgs
                // is "rest". For "abc|rest" TryParse fails, the result becomes 0, and anotherArgs
                // stays "abc|rest".
                var portText = arg.Substring(0, arg.IndexOf(ArgSplitPortChar));
                if (!string.IsNullOrEmpty(portText) && int.TryParse(portText, out result) && result > 0)
                {
                    anotherArgs = arg.Substring(arg.IndexOf(ArgSplitPortChar) + 1);
                }
            }
            return result;
        }

        private TcpChannel getExpChannel()
        {
            // The server sink is needed even on this client side, because the host raises
            // ClientEvent back into this process, which therefore has to listen for those
            // callbacks.
            var serverProvider = new BinaryServerFormatterSinkProvider();  //创建一个服务端通道的描述
            var clientProvider = new BinaryClientFormatterSinkProvider();
            // Low restricts which types the binary formatter will deserialize from incoming calls.
            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
            IDictionary props = new Hashtable();
            // Port 0 lets the system choose a free port for the callback listener.
            // rejectRemoteRequests limits that listener to connections from the local machine.
            props["port"] = 0;
            props["rejectRemoteRequests"] = true;
            var channel = new TcpChannel(
                props,
                clientProvider,
                serverProvider
                );  //创建通道对象
            return channel;
        }

        /// <summary>
        /// Relay between the remote object and this form. The remote ClientEvent is attached to its
        /// OnClientEventSwap, and its ClientEventSwap raises RemotingObject_myEvent here.
        /// </summary>
        private readonly SwapEvent _swapEngine = new SwapEvent();
        private void StartClient(object sender, DoWorkEventArgs e)
        {
            TcpChannel channel = getExpChannel();
            // The second argument turns off channel security (ensureSecurity). The channel must be
            // registered before the proxy is created, so that callbacks have a listener.
            ChannelServices.RegisterChannel(channel, false);
            // Activator.GetObject only builds a proxy. The first real call to the host is the
            // ClientEvent subscription below, so a host missing on the port fails there, inside
            // this worker.
            _remotingObject = (RemotingObject)Activator.GetObject(typeof(RemotingObject)
                            , String.Format("tcp://localhost:{0}/pcQianDao", _channelPort));
           
            var swapEngine = _swapEngine;
            _remotingObject.ClientEvent += swapEngine.OnClientEventSwap;
            swapEngine.ClientEventSwap += RemotingObject_myEvent;
        }

        void RemotingObject_myEvent(string cmd)
        {
            // ParseCmd calls ShowCmd again, so label1 is written twice for each command.
            ShowCmd(cmd);
            ParseCmd(cmd);
        }
        #endregion

        #region 命令消息解析
        /// <summary>
        /// 命令消息解析
        /// </summary>
        /// <param name="cmd">会议助手发送过来的命令</param>
        private void ParseCmd(string cmd)
        {
            // Branches are tested in order and the first match wins. Prefix tests (startUse,
            // gotoSignSrc) accept trailing text. The other names must match the whole command,
            // ignoring case. Commands that match nothing are dropped.
            ShowCmd(cmd);
            // The main program sends "startUse:<spot title>" (SignInPresenter.SendCmdToExtScreen).
            if (cmd.StartsWith("startUse", StringComparison.OrdinalIgnoreCase))
            {
                this.SafeRunMethod(() =>
                {
                    CanExtScreenSignIn = true;
                    panelCantUse.Visible = false;
                });
            }
            else if (cmd.Equals("stopUse", StringComparison.OrdinalIgnoreCase))
            {
                // Only the flag changes here. The monitor timer shows panelCantUse on its next
                // tick when in touch mode, and the keyboard and QR entry points check the flag.
                CanExtScreenSignIn = false;
            }
            else if (cmd.Equals("close", StringComparison.OrdinalIgnoreCase))
            {
                Close();
            }
            else if (cmd.Equals("ViewState", StringComparison.OrdinalIgnoreCase))
            {
                this.SafeRunMethod(ExitEditState);
            }
            else if (cmd.Equals("EditState", StringComparison.OrdinalIgnoreCase))
            {
                this.SafeRunMethod(EnterEditState);
            }
            else if (cmd.Equals("txtErrorInput", StringComparison.OrdinalIgnoreCase))
            {
                // The five txt* commands pass their own name as the settings key, which the
                // keyboard and QR views turn into feedback text.
                ShowFeedbackTitle("txtErrorInput");
            }
            else if (cmd.Equals("txtRepeat", StringComparison.OrdinalIgnoreCase))
            {
                ShowFeedbackTitle("txtRepeat");
            }
            else if (cmd.Equals("txtNoUser", StringComparison.OrdinalIgnoreCase))
            {
                ShowFeedbackTitle("txtNoUser");
            }
            else if (cmd.Equals("txtOutside", StringComparison.OrdinalIgnoreCase))
            {
                ShowFeedbackTitle("txtOutside");
            }
            else if (cmd.Equals("txtWaiting", StringComparison.OrdinalIgnoreCase))
            {
                ShowFeedbackTitle("txtWaiting");
            }
            else if (cmd.StartsWith("gotoSignSrc", StringComparison.OrdinalIgnoreCase))
            {
                this.SafeRunMethod(() =>
                {
                    // Waiting is stopped only when the last shown editor is a
                    // UcWinSignInResultScreenView. Any other type skips straight to the welcome
                    // screen.
                    var lastView = _lastActivedEditor as UcWinSignInResultScreenView;
                    if (lastView != null)
                    {
                        lastView.StopWaitting();
                    }
                    GotoWelcomeScreen();
                });
            }
            else if (cmd.Contains(SignStateFlagName))
            {
                this.SafeRunMethod(() => GotoSignInResultScreen(cmd));
            }
        }

        private void ShowCmd(string cmd)
        {
            this.SafeRunMethod(() =>
            {
                label1.Text = cmd;
            });
        }
         
        private void ShowFeedbackTitle(string iniSettingName)
        {
            this.SafeRunMethod(() =>
            {
                // Both sign-in views receive the feedback whichever one is on screen, so the
                // hidden one holds the same message when it is shown later.
                if (_keyboardSignInScreenView != null) _keyboardSignInScreenView.ShowRealInfo(iniSettingName);
                if (_scanQrcodeSignInScreenView != null) _scanQrcodeSignInScreenView.ShowRealInfo(iniSettingName);
            });
        }
        #endregion

        #region 编辑状态（只有编辑状态下才能显示主菜单，以免遮挡样式样板）
        private void EnterEditState()
        {
            // The flag is set before switching screens, so GotoSignInResultScreen ignores incoming
            // result commands while editing.
            CurrentParameter.IsEditState = true;
            panelTools.Visible = true;
            // Marks the welcome tab as selected and the result tab as not selected, matching the
            // welcome editor shown next.
            btnWelcomeSrc.BackgroundImage = global::ExpApp.Properties.Resources.tt_hyYes;
            btnSignInResultSetting.BackgroundImage = global::ExpApp.Properties.Resources.tt_qdNo;
            GotoWelcomeScreenEditView();
        }

        private void ExitEditState()
        {
            // Clearing the edit flag lets result commands and scanner input work again. Leaving
            // for the welcome screen also turns the hidden input box off, through
            // ShowEditorAndEnsureMainMenuFront.
            panelTools.Visible = false;
            CurrentParameter.IsEditState = false;
            GotoWelcomeScreen();
        }
        #endregion

        #region 配置编辑器构建

        /// <summary>
        /// Shared by edit views and live screens. Anything that is not a UcScreenStyleEditor is
        /// only recorded as _lastActivedEditor, without being shown.
        /// </summary>
        private void ShowEditorAndEnsureMainMenuFront(IStyleEditor editor)
        {
            var ctrl = editor as UcScreenStyleEditor;
            if (ctrl != null)
            {
                // A control is added only once. Later calls reuse it and change only its
                // visibility and z-order.
                if (!this.Controls.Contains(ctrl))
                {
                    this.Controls.Add(ctrl);
                }
                ctrl.Dock = DockStyle.Fill;
                ctrl.Visible = true;

                // Copies the editor's background to the form, so the areas the editor does not
                // cover match it.
                ScreenStyleEditor_BackgroundChanged(ctrl, new EventArgs()); //刷新背景图片
                ctrl.BringToFront();
                // The toolbar goes above the editor so the menu stays reachable. When not editing
                // the toolbar is hidden anyway.
                panelTools.BringToFront();

                // Only the result screen accepts scanner input. Every other screen disables the
                // hidden text box and its focus timer.
                if (ctrl == _signInResultScreenView)
                {
                    WaitSignIn();
                }
                else
                {
                    timerFoucs.Enabled = false;
                    tbSignInInput.Enabled = false;
                }
            }

            // Recorded even for live screen views. CheckChangeAndSave, Review and Save later act
            // on whatever was shown last.
            _lastActivedEditor = editor;
        }

        private void CheckChangeAndSave()
        {
            // When nothing has changed, the editor is kept and reused. When something has changed,
            // it is disposed whatever the answer, and the Goto* methods rebuild it because they
            // check IsDisposed.
            if (_lastActivedEditor != null && _lastActivedEditor.HasChanged())
            {
                if (MessageBox.Show("当前配置已经发生更改，是否需要保存当前配置信息？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    _lastActivedEditor.SaveChange();
                }

                var ctrl = _lastActivedEditor as UserControl;
                if (ctrl != null)
                {
                    // The disposed control may be a live screen view. In that case the matching
                    // Goto method creates a new one the next time it is needed.
                    ctrl.Dispose();
                }
                _lastActivedEditor = null;
            }
        }

        private IStyleEditor _lastActivedEditor;
        UcScreenStyleEditor _welcomeScreenStyleEditor;
        UcSignInResultScreenStyleEditor _signInResultScreenStyleEditor;
        UcKeyboardSignInScreenStyleEditor _keyboardSignInScreenStyleEditor;
        UcScanQrcodeSignInScreenStyleEditor _scanQrcodeSignInScreenStyleEditor;
        UcCefWelcomeScreenView _welcomeScreenView;
        UcCefSignInResultScreenView _signInResultScreenView;
        UcCefKbSignInScreenView _keyboardSignInScreenView;
        UcCefScanQrCodeScreenView _scanQrcodeSignInScreenView;

        #region 欢迎屏设置
        private void btnWelcomeSrc_Click(object sender, EventArgs e)
        {
            CheckChangeAndSave();
            GotoWelcomeScreenEditView();

            btnWelcomeSrc.BackgroundImage = global::ExpApp.Properties.Resources.tt_hyYes;
            btnSignInResultSetting.BackgroundImage = global::ExpApp.Properties.Resources.tt_qdNo;
        }

        private void GotoWelcomeScreenEditView()
        {
            if (_welcomeScreenStyleEditor == null || _welcomeScreenStyleEditor.IsDisposed)
            {
                // Welcome and sign-in screen editors offer only two placeholders, custom text and
                // the event name. The result editor adds the sign-in state and the event fields.
                _welcomeScreenStyleEditor = new UcWelcomeScreenStyleEditor(CurrentParameter.StyleManager,
                                            new string[] { UserDefineFlagName, EventNameFlagName });
                _welcomeScreenStyleEditor.BackgroundChanged += ScreenStyleEditor_BackgroundChanged;
                _welcomeScreenStyleEditor.SaveScreenStyleChanged += _welcomeScreenStyleEditor_SaveScreenStyleChanged;
            }

            ShowEditorAndEnsureMainMenuFront(_welcomeScreenStyleEditor);
        }

        void _welcomeScreenStyleEditor_SaveScreenStyleChanged(object sender, SaveScreenStyleChangedEventArgs e)
        {
            if (_welcomeScreenView != null)
            {
                _welcomeScreenView.ReloadStyle();
            }
        }

        /// <summary>
        /// 当背景图片发生改变时的统一处理器
        /// </summary>
        private void ScreenStyleEditor_BackgroundChanged(object sender, EventArgs e)
        {
            var editControl = sender as Control;
            if (editControl != null)
            {
                this.BackgroundImage = editControl.BackgroundImage;
                // A Form rejects transparent back colours, so empty, Color.Transparent or ARGB
                // 0,0,0,0 (for example Color.FromArgb(0,0,0,0)) fall back to
                // ScreenStyle.DefaultBackColor.
                this.BackColor = editControl.BackColor.IsEmpty || 
                                editControl.BackColor == Color.Transparent ||
                                (editControl.BackColor.R == 0 && editControl.BackColor.G == 0 && editControl.BackColor.B == 0 && editControl.BackColor.A == 0)
                                ? ScreenStyle.DefaultBackColor
                                : editControl.BackColor;
            }
        }
        #endregion

        #region 签到结果屏

        private void GotoSignInResultScreenEditView()
        {
            if (_signInResultScreenStyleEditor == null || _signInResultScreenStyleEditor.IsDisposed)
            {
                // Each field is wrapped in braces, and the three inserts at index 0 leave the
                // fixed names in reverse order. Fields ["Name","Company"] give [EventNameFlagName,
                // SignStateFlagName, UserDefineFlagName, "{Name}", "{Company}"].
                var nameArr = new List<string>(CurrentParameter.EventFields.Select(t => "{" + t + "}").ToArray());
                nameArr.Insert(0, UserDefineFlagName);
                nameArr.Insert(0, SignStateFlagName);
                nameArr.Insert(0, EventNameFlagName);

                _signInResultScreenStyleEditor = new UcSignInResultScreenStyleEditor(CurrentParameter.StyleManager, nameArr);
                _signInResultScreenStyleEditor.BackgroundChanged += ScreenStyleEditor_BackgroundChanged;
                _signInResultScreenStyleEditor.SaveScreenStyleChanged += _signInResultScreenStyleEditor_SaveScreenStyleChanged;
            }

            ShowEditorAndEnsureMainMenuFront(_signInResultScreenStyleEditor);
        }

        void _signInResultScreenStyleEditor_SaveScreenStyleChanged(object sender, SaveScreenStyleChangedEventArgs e)
        {
            if (_signInResultScreenView != null)
            {
                _signInResultScreenView.ReloadStyle();
            }
        }

        private void btnSignSrc_Click(object sender, EventArgs e)
        {
            CheckChangeAndSave();
            GotoSignInResultScreenEditView();

            btnWelcomeSrc.BackgroundImage = global::ExpApp.Properties.Resources.tt_hyNo;
            btnSignInResultSetting.BackgroundImage = global::ExpApp.Properties.Resources.tt_qdYes;
        }
        #endregion

        #region 手工签到屏
        private void GotoKbSignInScreenEditView()
        {
            if (_keyboardSignInScreenStyleEditor == null || _keyboardSignInScreenStyleEditor.IsDisposed)
            {
                _keyboardSignInScreenStyleEditor = new UcKeyboardSignInScreenStyleEditor(CurrentParameter.StyleManager, new[] { UserDefineFlagName, EventNameFlagName });
                _keyboardSignInScreenStyleEditor.BackgroundChanged += ScreenStyleEditor_BackgroundChanged;
                _keyboardSignInScreenStyleEditor.SaveScreenStyleChanged += _keyboardSignInScreenStyleEditor_SaveScreenStyleChanged;
            }

            // Unlike the welcome and result editors, the keyboard and QR editors reload their
            // style every time they are opened, including when they are reused.
            _keyboardSignInScreenStyleEditor.ReloadStyle();
            ShowEditorAndEnsureMainMenuFront(_keyboardSignInScreenStyleEditor);
        }

        void _keyboardSignInScreenStyleEditor_SaveScreenStyleChanged(object sender, SaveScreenStyleChangedEventArgs e)
        {
            if (_keyboardSignInScreenView != null)
            {
                _keyboardSignInScreenView.ReloadStyle();
            }
        }

        private void btnKeyboardSetting_Click(Object sender, EventArgs e)
        {
            CheckChangeAndSave();
            GotoKbSignInScreenEditView();

            // Neither the keyboard nor the QR editor has its own toolbar image, so both tab images
            // are set to the unselected state.
            btnWelcomeSrc.BackgroundImage = global::ExpApp.Properties.Resources.tt_hyNo;
            btnSignInResultSetting.BackgroundImage = global::ExpApp.Properties.Resources.tt_qdNo;
        }
        #endregion

        #region 自助签到设置
        private void GotoScanQrcodeSreenEditView()
        {
            if (_scanQrcodeSignInScreenStyleEditor == null || _scanQrcodeSignInScreenStyleEditor.IsDisposed)
            {
                _scanQrcodeSignInScreenStyleEditor = new UcScanQrcodeSignInScreenStyleEditor(CurrentParameter.StyleManager, new[] { UserDefineFlagName, EventNameFlagName });
                _scanQrcodeSignInScreenStyleEditor.BackgroundChanged += ScreenStyleEditor_BackgroundChanged;
                _scanQrcodeSignInScreenStyleEditor.SaveScreenStyleChanged += _scanQrcodeSignInScreenStyleEditor_SaveScreenStyleChanged;
            }

            _scanQrcodeSignInScreenStyleEditor.ReloadStyle();
            ShowEditorAndEnsureMainMenuFront(_scanQrcodeSignInScreenStyleEditor);
        }

        void _scanQrcodeSignInScreenStyleEditor_SaveScreenStyleChanged(object sender, SaveScreenStyleChangedEventArgs e)
        {
            if (_scanQrcodeSignInScreenView != null)
            {
                _scanQrcodeSignInScreenView.ReloadStyle();
            }
        }

        private void btnScanQrcodeSetting_Click(object sender, EventArgs e)
        {
            CheckChangeAndSave();
            GotoScanQrcodeSreenEditView();

            btnWelcomeSrc.BackgroundImage = global::ExpApp.Properties.Resources.tt_hyNo;
            btnSignInResultSetting.BackgroundImage = global::ExpApp.Properties.Resources.tt_qdNo;
        }
        #endregion
        #endregion

        #region 操作请求转换
        private void ShowScreenView(UcScreenStyleEditor screen, string cmd = null)
        {
            ShowEditorAndEnsureMainMenuFront(screen);

            // Keeps _history free of duplicates, with the most recent screen last. History [W, R]
            // followed by showing W becomes [R, W].
            if (_history.Contains(screen))
            {
                _history.Remove(screen);
            }
            _history.Add(screen);

            // null leaves the screen as it is. An empty string (from Goback or the sign-in entry
            // points) resets the screen's status text.
            if (cmd != null)
            {
                screen.ShowRealInfo(cmd);          //第二次进入签到结果界面之后，需要把服务端最后一次结果传过去，否则界面还是第一次的状态
            }
        }

        readonly IList<UcScreenStyleEditor> _history = new List<UcScreenStyleEditor>();

        public void Goback()
        {
            // Drops the current screen and reshows the one beneath it. [R, K] becomes K removed
            // and R shown with an empty status. With one entry the history simply empties. A
            // disposed screen beneath is left in place and not shown.
            if (_history.Any())
            {
                var screen = this._history[this._history.Count - 1];
                this._history.Remove(screen);

                if (_history.Any())
                {
                    screen = this._history[this._history.Count - 1];
                    if (!screen.IsDisposed)
                    {
                        ShowScreenView(screen, cmd: "");
                    }
                }
            }
        }

        private void GotoWelcomeScreen()
        {
            if (_welcomeScreenView == null || _welcomeScreenView.IsDisposed)
            {
                _welcomeScreenView = new UcCefWelcomeScreenView(CurrentParameter.StyleManager) { Visible = false, Dock = DockStyle.Fill };
            }

            ShowScreenView(_welcomeScreenView);
        }

        private void GotoSignInResultScreen(string cmd)
        {
            // Result commands are ignored while editing, so a sign-in cannot cover the editor.
            if (CurrentParameter.IsEditState)
            {
                return;
            }

            if (_signInResultScreenView == null || _signInResultScreenView.IsDisposed)
            {
                _signInResultScreenView = new UcCefSignInResultScreenView(CurrentParameter.StyleManager) { Visible = false, Dock = DockStyle.Fill };
            }
            else
            {
                // A reused result view first stops its waiting state, and then receives the new
                // command text through ShowScreenView.
                _signInResultScreenView.StopWaitting();
            }

            ShowScreenView(_signInResultScreenView, cmd);
        }

        public void GotoKeyboardSignInScreen()
        {
            // When sign-in is not allowed, the tip panel is raised over everything and the screen
            // does not change.
            if (!CanExtScreenSignIn)
            {
                panelCantUse.Visible = true;
                panelCantUse.BringToFront();
                return;
            }
            panelCantUse.Visible = false;
            if (_keyboardSignInScreenView == null || _keyboardSignInScreenView.IsDisposed)
            {
                _keyboardSignInScreenView = new UcCefKbSignInScreenView(CurrentParameter.StyleManager) { Visible = false, Dock = DockStyle.Fill };
            }

            ShowScreenView(_keyboardSignInScreenView);
            // Resets the status after showing, so the previous feedback is not left on screen.
            _keyboardSignInScreenView.ShowRealInfo("");   //状态重置时，需要把空的状态信息传过去
        }

        public void GotoScanQrcodeSignInScreen()
        {
            if (!CanExtScreenSignIn)
            {
                panelCantUse.Visible = true;
                panelCantUse.BringToFront();
                return;
            }
            panelCantUse.Visible = false;
            if (_scanQrcodeSignInScreenView == null || _scanQrcodeSignInScreenView.IsDisposed)
            {
                _scanQrcodeSignInScreenView = new UcCefScanQrCodeScreenView(CurrentParameter.StyleManager) { Visible = false, Dock = DockStyle.Fill };
            }

            ShowScreenView(_scanQrcodeSignInScreenView);
            // Same reset as the keyboard screen, so earlier feedback does not remain.
            _scanQrcodeSignInScreenView.ShowRealInfo("");
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Pending edits are offered for saving before leaving edit mode, and then the welcome
            // screen is shown.
            CheckChangeAndSave();
            ExitEditState();
        }

        /// <summary>
        /// 关闭FormMsg提示框的方法。
        /// </summary>
        private void CloseMsgForm()
        {
            if (formMsg != null)
            {
                formMsg.Close();
            }
        }

        FormMsg formMsg;
        internal void ShowOrHideWaiting(bool isShow)
        {
            panelShowProgress.Visible = isShow;
        }
        private void btnSyncConfig_Click(object sender, EventArgs e)
        {
            // Keeps the monitor timer from closing the message form while the request and dialog
            // run. The HTTP call is made on the UI thread.
            ExcucanUse = false;

            var url = OAuthBase.BuildUri("/event/GetUploadExpAppConfig.ashx?eid=" + CurrentParameter.EventId);
            var setting = HttpHelper.GetUrlContent(url, HttpMethod.GET);
            // An empty response is taken to mean nothing has been uploaded for this event.
            // Otherwise the dialog gets the content and the style manager's config path.
            if (!string.IsNullOrEmpty(setting))
            {
                var frmSyncConfig = new FrmSyncConfig(setting, CurrentParameter.StyleManager.ConfigPath);
                if (frmSyncConfig.ShowDialog(this) == DialogResult.OK)
                {
                    // Only an OK result reloads styles, so cancelling leaves every open editor and
                    // view as it was.
                    ReloadAllStyleBySyncConfig();
                }
            }
            else
            {
                MessageBox.Show("尚未上传同步数据");
            }

            ExcucanUse = true;
        }

        private void ReloadAllStyleBySyncConfig()
        {
            // Reloads the last shown editor and each live view that still exists. Disposed or
            // never-built views are skipped.
            if (_lastActivedEditor != null)
            {
                _lastActivedEditor.ReloadStyle();
            }

            if (_welcomeScreenView != null && !_welcomeScreenView.IsDisposed)
            {
                _welcomeScreenView.ReloadStyle();
            }

            if (_signInResultScreenView != null && !_signInResultScreenView.IsDisposed)
            {
                _signInResultScreenView.ReloadStyle();
            }

            if (_scanQrcodeSignInScreenView != null && !_scanQrcodeSignInScreenView.IsDisposed)
            {
                _scanQrcodeSignInScreenView.ReloadStyle();
            }

            if (_keyboardSignInScreenView != null && !_keyboardSignInScreenView.IsDisposed)
            {
                _keyboardSignInScreenView.ReloadStyle();
            }
        }


        private void btnTopShrink_Click(object sender, EventArgs e)
        {
            // Tag false means full height. The first click shrinks the toolbar to 41, the height
            // of btnTopShrink alone, and swaps the icon. The next click restores 128.
            if (btnTopShrink.Tag == null) btnTopShrink.Tag = false;
            var isExpended = (bool)btnTopShrink.Tag;
            if (isExpended)
            {
                panelTools.Height = 128;
                btnTopShrink.Image = global::ExpApp.Properties.Resources.btnTopShrinkIcon1;
            }
            else
            {
                panelTools.Height = 41;
                btnTopShrink.Image = global::ExpApp.Properties.Resources.btnTopShrinkIcon2;
            }
            btnTopShrink.Tag = !isExpended;
        }

        private int _mouseLeaveSeconds;
        private void timerHideMenu_Tick(object sender, EventArgs e)
        {
            // The timer ticks every 1000 ms. The count passes 1 on the second tick, so the menu
            // hides about two seconds after the pointer leaves.
            _mouseLeaveSeconds++;
            if (_mouseLeaveSeconds > 1)
            {
                HideSignInScreenSettingMenu();
            }
        }

        private void btnSignInSetting_Click(object sender, EventArgs e)
        {
            ShowSignInScreenSettingMenu();
        }

        /// <summary>
        /// The menu's own two buttons share these enter/leave handlers, so moving onto the menu
        /// stops the hide timer and keeps it open.
        /// </summary>
        private void btnSignInSetting_MouseEnter(object sender, EventArgs e)
        {
            ShowSignInScreenSettingMenu();
        }

        private void btnSignInSetting_MouseLeave(object sender, EventArgs e)
        {
            StartHideMenuTimer();
        }

        private void StartHideMenuTimer()
        {
            // Resetting the count restarts the two-tick delay each time the pointer leaves again.
            _mouseLeaveSeconds = 0;
            timerHideMenu.Enabled = true;
        }

        private void StopHideMenuTimer()
        {
            _mouseLeaveSeconds = 0;
            timerHideMenu.Enabled = false;
        }

        private void ShowSignInScreenSettingMenu()
        {
            StopHideMenuTimer();

            if (!tableLayoutPanelMenu.Visible)
            {
                // Placed under btnSignInSetting, one button width (102) into the toolbar,
                // overlapping its bottom by 5 pixels. A toolbar at (270,0) and 128 high puts the
                // menu at (372,123).
                tableLayoutPanelMenu.Location = new Point(this.panelTools.Location.X + btnWelcomeSrc.Width, panelTools.Bottom - 5);
                tableLayoutPanelMenu.Visible = true;
                tableLayoutPanelMenu.BringToFront();
            }
        }

        private void HideSignInScreenSettingMenu()
        {
            tableLayoutPanelMenu.Visible = false;
            // Resets the settings button image when the menu closes.
            btnSignInSetting.BackgroundImage = global::ExpApp.Properties.Resources.btnSignInSetting;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // 0x210 is WM_PARENTNOTIFY, which the form receives when a mouse button is pressed
            // over one of its child controls.
            if (m.Msg == 0x210)
            {
                HideFloatLayer();
            }
        }

        private void HideFloatLayer()
        {
            StopHideMenuTimer();
            // A click inside the menu leaves it open, so its buttons can handle the click. A click
            // anywhere else closes it immediately.
            if (!tableLayoutPanelMenu.RectangleToScreen(tableLayoutPanelMenu.ClientRectangle).Contains(MousePosition))
            {
                HideSignInScreenSettingMenu();
            }
        }
        private void btnReview_Click(object sender, EventArgs e)
        {
            if (_lastActivedEditor != null)
            {
                // The toolbar is hidden during preview. btnStopPreview is the only way back, and
                // it shows the toolbar again.
                _lastActivedEditor.ShowPreview();
            }
            panelTools.Visible = false;
            btnStopPreview.Visible = true;
            btnStopPreview.BringToFront();
        }

        private void btnStopPreview_Click(object sender, EventArgs e)
        {
            if (_lastActivedEditor != null)
            {
                _lastActivedEditor.StopPreview();
            }
            panelTools.Visible = true;
            btnStopPreview.Visible = false;
        }

        private void btnStopPreview_MouseEnter(object sender, EventArgs e)
        {
            this.btnStopPreview.BackgroundImage = global::ExpApp.Properties.Resources.关闭01;
        }

        private void btnStopPreview_MouseLeave(object sender, EventArgs e)
        {
            this.btnStopPreview.BackgroundImage = global::ExpApp.Properties.Resources.关闭02;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Unsaved editor changes are written locally before the upload dialog opens. The
            // dialog opens even when there is nothing to save.
            if (_lastActivedEditor != null && _lastActivedEditor.HasChanged())
            {
                _lastActivedEditor.SaveChange();
            }

            var frm = new FrmSaveConfigToServer();
            frm.ShowDialog(this);
        }

        private void WaitSignIn()
        {
            tbSignInInput.Enabled = true;
            tbSignInInput.Visible = true;
            // Placed at the form's width and height, just outside the client area, so it cannot be
            // seen but can still take focus and receive scanner keystrokes.
            tbSignInInput.Location = new Point(this.Width, this.Height);
            tbSignInInput.BringToFront();
            tbSignInInput.Focus();

            // Another control may take focus after this call. The timer keeps retrying every 200
            // ms until the box holds focus.
            if (!timerFoucs.Enabled) timerFoucs.Enabled = true;
        }

        private void tbSignInInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Acts on Enter only, when the box is not empty, editing is off, sign-in is allowed
            // and the ckbSm setting in the event's ini file is "1". Whitespace-only text passes
            // the check and is sent as an empty string.
            if (e.KeyChar == '\r' && !string.IsNullOrEmpty(tbSignInInput.Text) && !CurrentParameter.IsEditState && CanExtScreenSignIn && IniHelper.IniReadValueDefault("Setting", "ckbSm", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1"))
            {
                string deviceCode = tbSignInInput.Text.Trim();
                // Cleared before the send, so the next scan starts with an empty box while this
                // one is being sent.
                tbSignInInput.Text = "";

                var worker = new BackgroundWorker();
                worker.DoWork += (o, args) =>
                {
                    // The send runs on a background worker so the UI thread is not held. The code
                    // travels as the worker argument, with a fixed device label.
                    QDServiceHelper.ExternalDeviceReadData("触摸屏", args.Argument.ToString());
                };
                worker.RunWorkerAsync(deviceCode);
            }
        }

        private void timerFoucs_Tick(object sender, EventArgs e)
        {
            // The timer turns itself off once focus has been gained. WaitSignIn turns it on again
            // when needed.
            if (!tbSignInInput.Focused)
            {
                tbSignInInput.Focus();
            }
            else timerFoucs.Enabled = false;
        }

        public void ReloadStyleBySettingChanged()
        {
            // Refreshes the welcome editor and view from the changed settings. The keyboard and QR
            // views are only reset with an empty status, and the result screen is left untouched.
            if (_welcomeScreenStyleEditor != null && !_welcomeScreenStyleEditor.IsDisposed)
            {
                _welcomeScreenStyleEditor.ReloadStyle();
            }

            if (_welcomeScreenView != null && !_welcomeScreenView.IsDisposed)
            {
                _welcomeScreenView.ReloadStyle();
            }

            if (_keyboardSignInScreenView != null && !_keyboardSignInScreenView.IsDisposed)
            {
                _keyboardSignInScreenView.ShowRealInfo("");
            }

            if (_scanQrcodeSignInScreenView != null && !_scanQrcodeSignInScreenView.IsDisposed)
            {
                _scanQrcodeSignInScreenView.ShowRealInfo("");
            }
        }
    }
}
