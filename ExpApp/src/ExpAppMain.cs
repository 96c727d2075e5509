/*
 * Runs a borderless, full-screen sign-in display on a chosen monitor, fed with commands from a
 * host process over .NET Remoting, and doubles as an editor for that display's layout. The
 * constructor splits the first argument into a port and backtick-separated event data, shows the
 * form on monitor 1, and connects on a background worker to the host's "pcQianDao" object. Each
 * command goes through _swapEngine to RemotingObject_myEvent and ParseCmd, which toggles CanUse,
 * window placement or edit mode, shows feedback titles, or reloads the active screen and fills
 * macro labels through ShowDisplayInfo. Each screen's background image, color and element list
 * live under ExpConfPath: LoadScreenStyle reads them and SaveConfToIni writes them back. Almost
 * every method reads _activedScreenType and IsEditState, so callers set both before calling
 * SafeSetSrceen, and a one-second timer closes the form once the owner process is gone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Windows.Forms;
using Communication;
using ExpApp.Classes;
using ExpApp.GraphElement;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.OAuth;
using Button = System.Windows.Forms.Button;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using DialogResult = System.Windows.Forms.DialogResult;
using Label = System.Windows.Forms.Label;
using MessageBox = System.Windows.Forms.MessageBox;

namespace ExpApp
{
    /// <summary>
    /// 主界面
    /// </summary>
    public sealed partial class ExpAppMain : Form
    {
        /// <summary>
        /// 当前实例对象
        /// </summary>
        public static ExpAppMain Current { get; private set; }

        #region 配置文件索引值

        /// <summary>
        /// Each section name is used twice: as the INI section for that screen's keys, and as the
        /// file name (ExpConfPath\section) that SerializeHelper reads and writes the screen's
        /// element list from.
        /// </summary>
        private const string IniConfigWelSectionName = "WelComeSrc";
        private const string IniConfigSignInSectionName = "SignSrc";
        /// <summary>
        /// The color is stored as the decimal text of Color.ToArgb() and the image as a file name
        /// relative to ExpConfPath; LoadBgColor, LoadBgImage, IfNeedSave and SaveConfToIni all use
        /// this format.
        /// </summary>
        private const string IniConfigBgColorKeyName = "backgroundcolor";
        private const string IniConfigBgImageKeyName = "backgroundsrc";

        #endregion
        //屏幕默认背景图
        private const string ScreenDefaultBgImageFileName = "bg.jpg";

        #region 上传关键字
        /// <summary>
        /// These are macro placeholders. A stage label whose Tag hashtable has a "macrodef" equal
        /// to one of them gets its text from the matching "{key}~value" field of a data command.
        /// For SignTypeFlagName the value is not shown directly: it is a key in the Setting section
        /// that gives the shown text and color.
        /// </summary>
        private const string SignFlagName = "{签到信息文本}";
        private const string SignTypeFlagName = "{签到状态}";
        private const string EventNameFlagName = "{会议名称}";

        private const string ZipToSubscribeTo = "#*#";
        /// <summary>
        /// Used when the OwnerProcessName app setting is missing or empty; the getter lowercases
        /// the result before monitorOwnerProcessTimer_Tick compares it.
        /// </summary>
        private const string DefaultOwnerProcessName = "31会议助手";

        #endregion

        #region 通信
        //通信进程初始端口
        private const int DefaultChannelPort = 3101;
        /// <summary>
        /// Separates the port from the rest of the first argument, e.g. "3105|rest" gives port 3105
        /// and "rest".
        /// </summary>
        private const string ArgSplitPortChar = "|";
        #endregion

        //返回链接的名称
        private const string GoBackTitle = "返回";
        //当前屏幕类型
        private ScreenTypes _activedScreenType = ScreenTypes.WelcomeScreen;
        /// <summary>
        /// True while the layout editor is active. It sets whether _panelStage accepts edits,
        /// whether InitLeftTool builds the toolbox, and whether keyboard, scan, print and back
        /// actions are ignored.
        /// </summary>
        internal bool IsEditState;
        /// <summary>
        /// 欢迎屏
        /// </summary>
        private Image _welcomeScreenImage;
        /// <summary>
        /// 签到屏
        /// </summary>
        private Image _signInScreenImage;
        //会议关键字
        private string[] _eventFields;
        /// <summary>
        /// Fallback for {会议名称} when a command carries none; ShowDisplayInfo overwrites it whenever
        /// a command brings a non-empty value.
        /// </summary>
        internal string EventName;
        /// <summary>
        /// Set from the startup arguments or from a "{eventid}" field in ShowDisplayInfo; each time
        /// it changes, ExpConfPath is rebuilt as "expConf\" plus this id.
        /// </summary>
        internal string EventId;

        /// <summary>
        /// 当前配置路径
        /// </summary>
        internal string ExpConfPath;
        internal Image ImgBg;
        /// <summary>
        /// Recomputed by every data command from the presence of "^{IfPrint}~1". It chooses between
        /// the print and back buttons on the result screen and lets DoParsePrintInfo build the
        /// print data.
        /// </summary>
        private bool _canPrint;

        /// <summary>
        /// Starts false. The "startUse" and "stopUse" commands flip it. While false, the keyboard,
        /// scan and print actions return at once, and on touch devices the timer forces the welcome
        /// screen.
        /// </summary>
        internal bool CanUse;




        #region 版本监控


        //检查当前配置
        private int _count;

        /// <summary>
        /// Lazily filled cache behind OwnerProcessName; it is static, so it is read once per
        /// process.
        /// </summary>
        private static string _ownerProcessName;



        /// <summary>
        /// 要拥有此进程的拥有者进程名称，如果没有则此进程自行推出
        /// </summary>
        public static string OwnerProcessName
        {
            get
            {
                // Resolved on first use: app setting first, then DefaultOwnerProcessName.
                // Lowercasing on each return keeps the comparison with lowercased process names
                // case-insensitive.
                if (string.IsNullOrEmpty(_ownerProcessName))
                {
                    _ownerProcessName = ConfigurationManager.AppSettings["OwnerProcessName"];
                    if (string.IsNullOrEmpty(_ownerProcessName))
                    {
                        _ownerProcessName = DefaultOwnerProcessName;
                    }
                }
                return _ownerProcessName.ToLower();
            }
        }

        #endregion

        #region IPC

        /// <summary>
        /// Proxy obtained in StartClient; its ClientEvent is the only inbound command source and is
        /// forwarded through _swapEngine.
        /// </summary>
        private RemotingObject _remotingObject;

        /// <summary>
        /// Always greater than zero after ParseAndApplyArgs, which falls back to
        /// DefaultChannelPort.
        /// </summary>
        private int _channelPort;

        #endregion

        #region 普通用户

        /// <summary>
        /// Fill-docked canvas that holds every layout element of the active screen. LoadDetailItems
        /// clears and refills it on each screen load and also moves the four designer buttons into
        /// it. IsReadOnly is kept equal to !IsEditState.
        /// </summary>
        private readonly PanelEx _panelStage = new PanelEx
        {
            Dock = DockStyle.Fill,
            BackColor = Color.Transparent,
            IsReadOnly = false
        };

        /// <summary>
        /// 数字签到键盘对象
        /// </summary>
        internal readonly NumKeyboard numKeyboard1 = new NumKeyboard { Visible = false };

        /// <summary>
        /// 扫码签到对象
        /// </summary>
        internal readonly Saoma saoma1 = new Saoma { Visible = false };

        #endregion


        /// <summary>
        /// 当前的欢迎屏背景图
        /// </summary>
        internal string WelcomeScreenBgImageName { get; private set; }

        /// <summary>
        /// 当前的欢迎屏背景Color
        /// </summary>
        internal Color WelcomeScreenBgColor { get; private set; }
        /// <summary>
        /// 当前的签到结果屏背景图
        /// </summary>
        internal string SignInScreenBgImageName { get; private set; }

        /// <summary>
        /// 当前的签到结果背景Color
        /// </summary>
        internal Color SignInScreenBgColor { get; private set; }
        /// <summary>
        /// Tracks background files picked in this session. The sign-in pick starts at the default
        /// name, and btnBgImg_Click copies the welcome pick into it while it still holds that
        /// default.
        /// </summary>
        private string _newWelScreenBgImageFileName = ScreenDefaultBgImageFileName;
        private string _newSignInScreenBgImageFileName = ScreenDefaultBgImageFileName;
        /// <summary>
        /// This field has the same name as its enum type; its Tile value is used for every
        /// background set on the form and on both overlays.
        /// </summary>
        private ImageLayout ImageLayout = ImageLayout.Tile;
        private string _temMsg = string.Empty;
        /// <summary>
        /// File name of the background currently on the form. LoadBgImage reloads from disk when
        /// the wanted name differs from it.
        /// </summary>
        private string _runningBgImage = string.Empty;
        internal string SaveConfName = "默认样式";
        /// <summary>
        /// Cleared while saving, previewing or syncing so the timer does not force the welcome
        /// screen mid-operation; each of those paths sets it back to true when done (preview in
        /// btnReturnEdit_Click).
        /// </summary>
        internal bool ExcucanUse = true;

        /// <summary>
        /// 是否平板运行环境
        /// </summary>
        private bool IsTouch
        {
            // Read again on every access. It uses the platform's tablet detection first, and only
            // if that is false the IsTouch app setting, where only "1" counts.
            get
            {
                //如果系统检测自身是TabletPC环境则失败检测配置文件
                var isTouch = Classes.RunningParameter.IsTabletPC;
                if (!isTouch)
                {
                    isTouch = ConfigurationManager.AppSettings["IsTouch"] != null && ConfigurationManager.AppSettings["IsTouch"].Equals("1");
                }
                return isTouch;
            }
        }


        /// <summary>
        /// 是否存在优盾检测过程
        /// </summary>
        private bool CanUseTip
        {
            get
            {
                // Only the value "1" enables it; then the timer shows panelCantUse whenever CanUse
                // is false.
                return ConfigurationManager.AppSettings["canUseTip"] != null && ConfigurationManager.AppSettings["canUseTip"].Equals("1");
            }
        }

        /// <summary>
        /// Relays the proxy's ClientEvent into its own ClientEventSwap event;
        /// ChangeCommuncationModel toggles its IsAsyncModel.
        /// </summary>
        private readonly SwapEvent _swapEngine = new SwapEvent();

        /// <summary>
        /// Order matters: the designer controls must exist before InitWindow uses them, and
        /// ExpConfPath must be parsed from args before InitWindow loads the welcome screen from it.
        /// </summary>
        public ExpAppMain(string[] args)
        {
            // Double buffering cuts flicker when the full-screen background image and many
            // transparent controls repaint.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer |
                 ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            InitializeComponent();
            ParseAndApplyArgs(args);//解析启动扩展屏后附加的参数，如：通信端口
            InitWindow();//初始化扩展屏

            //启动单向信息接收服务器启动优先级高
            var workerServer = new BackgroundWorker();
            // StartClient runs on a pool thread so connecting does not hold up the form; UI work
            // triggered by commands is wrapped in SafeRunMethod.
            workerServer.DoWork += StartClient;
            workerServer.RunWorkerAsync();
            // The designer sets this timer to a 1000 ms interval, so the owner check runs about
            // once per second.
            monitorOwnerProcessTimer.Enabled = true;
            // Hooked once here; AutoBackWelcomeScreen only starts the worker, so the handler is
            // never added twice.
            _autoGoBackBgWorker.DoWork += _autoGoBackBgWorker_DoWork;
            _autoGoBackBgWorker.WorkerSupportsCancellation = true;
            // Published only after full initialization, so code using Current sees a form with its
            // channel worker already started.
            Current = this;
        }

        /// <summary>
        /// 解析程序启动时带的参数
        /// </summary>
        /// <param name="args"></param>
        private void ParseAndApplyArgs(string[] args)
        {
            // Only args[0] is read. Example "3105|Name^Phone`123`Expo": port 3105, arr =
            // ["Name^Phone","123","Expo"], EventId "123", ExpConfPath "expConf\123", EventName
            // "Expo", _eventFields ["Name","Phone"].
            if (args.Length > 0)
            {
                var arg = args[0];
                string anotherArgs;
                _channelPort = GetChannelPort(arg, out anotherArgs);

                var arr = anotherArgs.Split(new[] { '`' });
                // Fewer than three backtick parts leave EventId, ExpConfPath, EventName and
                // _eventFields unset.
                if (arr.Length > 2)
                {
                    EventId = arr[1];
                    ExpConfPath = "expConf\\" + EventId;
                    EventName = arr[2];
                    _eventFields = arr[0].Split(new[] { '^' }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
            //如果解析到的端口号无效(小于等于0)则使用默认端口号
            if (_channelPort <= 0)
            {
                _channelPort = DefaultChannelPort;
            }
        }
        /// <summary>
        /// Sets up the form once: placement, overlays, editor chrome hidden, and the welcome screen
        /// in view mode.
        /// </summary>
        private void InitWindow()
        {
            // Index 1 is the second monitor; ShowOnMonitor falls back to index 0 when only one
            // screen exists.
            ShowOnMonitor(1);
            // Controls added first are frontmost in WinForms z-order, so the keyboard and scan
            // overlays sit above _panelStage.
            Controls.Add(numKeyboard1);
            Controls.Add(saoma1);
            Controls.Add(_panelStage);

            // These Tags are the toggle state read by picLeftShowHide_Click and
            // btnTopShrink_Click; false means the panel is expanded.
            btnLeftShrink.Tag = false;
            btnTopShrink.Tag = false;
            // The form starts in view mode; the toolbox appears only on the "EditState" command.
            ExitEditStateToolBox();
         
            //初始化签到扩展屏主界面显示
            _activedScreenType = ScreenTypes.WelcomeScreen;

            // Loads the welcome screen's image, color and elements; this needs ExpConfPath set by
            // ParseAndApplyArgs.
            SafeSetSrceen();


            btnReturnEdit.Visible = false;
            ShowOrHideWaiting(false);

            labVer.Text += $@" v{Assembly.GetExecutingAssembly().GetName().Version.ToString(3)}_ipc";
            
        }


        #region 版本监控

        /// <summary>
        /// Runs every second on the UI thread. It first closes the form when no process with the
        /// owner name exists, then applies the CanUse rules on touch devices in view mode.
        /// </summary>
        private void monitorOwnerProcessTimer_Tick(object sender, EventArgs e)
        {
            var hasOwner = false;
            // The order has no effect on the result; the loop stops at the first process whose
            // lowercased name equals OwnerProcessName.
            var prs = Process.GetProcesses().OrderBy(t=>t.ProcessName.ToLower());
            foreach (var process in prs)
            {
                if (process.ProcessName.ToLower() == OwnerProcessName)
                {
                    hasOwner = true;
                }
                if (hasOwner)
                {
                    break;
                }
            }
            if (!hasOwner) //父进程不存在 自行关闭
            {
                Close();
            }

            // Outside touch mode or while editing, CanUse never changes what is shown.
            if (IsTouch && !IsEditState)
            {
                //如果存在检测过程则显示或隐藏文本
                if (CanUseTip)
                {
                    panelCantUse.Visible = !CanUse;
                }
                //如果不能用就不能操作签到屏
                if (!CanUse && _activedScreenType != ScreenTypes.WelcomeScreen&&ExcucanUse)
                {
                    // Any open feedback dialog is closed first so it does not stay over the
                    // welcome screen.
                    CloseMsgForm();
                    _activedScreenType = ScreenTypes.WelcomeScreen;
                    SafeSetSrceen();
                }
            }


        }
        #endregion
        /// <summary>
        /// Public switch for the host side: sets whether _swapEngine raises converted events in
        /// async mode.
        /// </summary>
        public void ChangeCommuncationModel(bool isAsync)
        {
            _swapEngine.IsAsyncModel = isAsync;
        }


        /// <summary>
        /// 获取扩展屏切换屏幕通信管道端口
        /// </summary>
        /// <param name="arg">传入主程序携带的参数，多个以“|”分隔，第一个为通信端口，其余携带参数直接返回</param>
        /// <param name="anotherArgs">返回其余携带信息据此信息继续解析</param>
        /// <returns>如果没有端口号或者没有版本号匹配则返回默认端口号</returns>
        private int GetChannelPort(string arg, out string anotherArgs)
        {
            // Example "3105|x" gives 3105 and "x". For "abc|x", TryParse fails and sets port to 0,
            // so 0 is returned with the whole arg; ParseAndApplyArgs then replaces 0 with the
            // default. For "|x" the empty prefix keeps port at 3101. Without "|" the whole arg is
            // returned unchanged.
            anotherArgs = arg;
            var port = DefaultChannelPort;
            if (arg.Contains(ArgSplitPortChar))
            {
                var str = arg.Substring(0, arg.IndexOf(ArgSplitPortChar, StringComparison.Ordinal));
                if (!string.IsNullOrEmpty(str) && int.TryParse(str, out port) && port > 0)
                {
                    anotherArgs = arg.Substring(arg.IndexOf(ArgSplitPortChar, StringComparison.Ordinal) + 1);
                }
            }
            return port;
        }


        /// <summary>
        /// Builds the local remoting channel used to receive callback events from the host.
        /// </summary>
        private TcpChannel getExpChannel()
        {
            var tcpServerChannelSinkProvider = new BinaryServerFormatterSinkProvider();//创建一个服务端提供者的类
            var tcpClientChannelSinkProvider = new BinaryClientFormatterSinkProvider();//创建一个客户端提供者的类
            tcpServerChannelSinkProvider.TypeFilterLevel = TypeFilterLevel.Low;

            // Port 0 lets the OS pick any free port, so this channel never competes with the
            // host's fixed port.
            var dic = new Dictionary<string, int> { { "port", 0 } };
            //创建信道，服务端与客户端的名称不能重复
            return new TcpChannel(dic,
                tcpClientChannelSinkProvider,
                tcpServerChannelSinkProvider);
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. Activator.GetObject only creates a proxy for the
        /// well-known URI; the connection is used when the event subscription below is made.
        /// </summary>
        private void StartClient(object sender, DoWorkEventArgs e)
        {
            var channel = getExpChannel();
            ChannelServices.RegisterChannel(channel, false);
            _remotingObject = (RemotingObject)Activator.GetObject(typeof(RemotingObject), $"tcp://localhost:{_channelPort}/pcQianDao");

            //使用字段中的事件转换器，ChangeCommuncationModel 改的就是它
            var swap = _swapEngine;
            //增加事件名称转换委托
            _remotingObject.ClientEvent += swap.OnClientEventSwap;
            //关联转换后的事件
            swap.ClientEventSwap += RemotingObject_myEvent;
        }


        /// <summary>
        /// Every command is first written to the hidden label1, then parsed.
        /// </summary>
        private void RemotingObject_myEvent(string cmd)
        {
            ShowCmd(cmd);
            ParseCmd(cmd);
        }

        /// <summary>
        /// Control words are matched case-insensitively and end the method early. Anything after
        /// the feedback words is a data command: it updates _canPrint, stops any countdown, reloads
        /// the active screen, and fills fields when '^' separators are present.
        /// </summary>
        private void ParseCmd(string cmd)
        {
            #region 快捷方式控制指令

            if (cmd.Equals("startUse", StringComparison.OrdinalIgnoreCase))
            {
                CanUse = true;
                return;
            }
            if (cmd.Equals("stopUse", StringComparison.OrdinalIgnoreCase))
            {
                CanUse = false;
                return;
            }
            if (cmd.Equals("close", StringComparison.OrdinalIgnoreCase))
            {
                Close();
                return;
            }
            if (cmd.Equals("showMain", StringComparison.OrdinalIgnoreCase))
            {
                this.SafeRunMethod(() =>
                {
                    ShowOnMonitor(0);
                });
                return;
            }
            if (cmd.Equals("showExp", StringComparison.OrdinalIgnoreCase))
            {
                this.SafeRunMethod(() =>
                {
                    ShowOnMonitor(1);
                });
                return;
            }
            if (cmd.Equals("ViewState", StringComparison.OrdinalIgnoreCase))
            {
                this.SafeRunMethod(ExitEditStateScreen);
                return;
            }
            if (cmd.Equals("EditState", StringComparison.OrdinalIgnoreCase))
            {
                this.SafeRunMethod(EnterEditStateScreen);
                return;
            }
            // Runs for every command that is not a control word, including the feedback words, so
            // buttons disabled by "txtWaiting" come back on the next command.
            this.SafeRunMethod(() => numKeyboard1.EnableallBtn(true));
            this.SafeRunMethod(() => saoma1.EnableallBtn(true));
            if (cmd.Equals("txtRepeat", StringComparison.OrdinalIgnoreCase))
            {
                ShowFeedbackTitle("txtRepeat");
                return;
            }
            if (cmd.Equals("txtNoUser", StringComparison.OrdinalIgnoreCase))
            {
                ShowFeedbackTitle("txtNoUser");
                return;
            }
            if (cmd.Equals("txtOutside", StringComparison.OrdinalIgnoreCase))
            {
                ShowFeedbackTitle("txtOutside");
                return;
            }
            if (cmd.Equals("txtWaiting", StringComparison.OrdinalIgnoreCase))
            {
                ShowFeedbackTitle("txtWaiting");
                return;
            }

            // E.g. "...^{IfPrint}~1^..." gives true; "~0" or no such field gives false.
            _canPrint = cmd.Contains("^{IfPrint}~1");
            // A command starting with "gotoSignSrc" sets the active screen to WelcomeScreen; other
            // data commands keep the current screen type.
            if (cmd.StartsWith("gotoSignSrc", StringComparison.OrdinalIgnoreCase))
            {
                _activedScreenType = ScreenTypes.WelcomeScreen;
            }

            #endregion

            // Tells a running _autoGoBackBgWorker loop to stop at its next one-second check.
            _ifBackOver = true;
            SafeSetSrceen();
            // Only commands with at least one '^' carry fields; others just reload the screen.
            if (cmd.Split(new[] { '^' }).Length > 1)
            {
                this.SafeRunMethod(() => ShowDisplayInfo(cmd));
            }
        }

        private void ShowCmd(string cmd)
        {
            this.SafeRunMethod(() =>
            {
                label1.Text = cmd;
            });
        }

        /// <summary>
        /// Passes the same key to both overlays. "txtWaiting" also disables their buttons until the
        /// next non-control command re-enables them in ParseCmd.
        /// </summary>
        private void ShowFeedbackTitle(string iniSeName)
        {
            this.SafeRunMethod(() =>
                {
                    numKeyboard1.LoadTitle(iniSeName);
                    saoma1.LoadTitle(iniSeName);
                    if (iniSeName.Equals("txtWaiting", StringComparison.OrdinalIgnoreCase))
                    {
                        numKeyboard1.EnableallBtn(false);
                        saoma1.EnableallBtn(false);
                    }
                });
        }

        /// <summary>
        /// Loads the active screen in a fixed order: default files if needed, button visibility,
        /// background image, background color, then the element list. Each later step can override
        /// visibility set by an earlier one.
        /// </summary>
        private void LoadScreenStyle()
        {
            _panelStage.IsReadOnly = !IsEditState;

            // conf.ini marks the folder as initialized; without it the embedded defaults are
            // copied in so the reads below find files.
            if (!File.Exists(ExpConfPath + "\\conf.ini"))
            {
                LoadDefaultScreenStyle();
            }

            //操作按钮可见性
            OperateBtnVis();

            //按屏幕传递背景图
            LoadBgImage();

            //按屏幕传递背景色
            LoadBgColor();

            //按屏幕加载控件位置
            LoadDetailItems();
            // In view mode the result screen shows the back button only when Setting/ckbSm is "1",
            // and only then starts the countdown back to welcome.
            if (!IsEditState && _activedScreenType == ScreenTypes.SignInResultScreen)
            {
                btnSrcWel.Visible = IniHelper.IniReadValueDefault("Setting", "ckbSm", ExpConfPath).Equals("1");
                if (btnSrcWel.Visible)
                {
                    AutoBackWelcomeScreen();
                }
            }


            // Without touch input none of the four action buttons is shown, whatever the layout or
            // state says.
            if (!IsTouch)
            {
                btnJianPan.Visible = false;
                btnSrcWel.Visible = false;
                btnSaoma.Visible = false;
                btnPrint.Visible = false;
            }
        }

        /// <summary>
        /// Picks the background file for the active screen, reloads it from disk only when the
        /// cached bitmap does not match, then shares the sign-in bitmap with both overlays.
        /// </summary>
        private void LoadBgImage()
        {
            //读取导致背景必须替换
            string bgFileName = "";
            Image sessionimg = null;
            //欢迎屏恢复
            if (_activedScreenType == ScreenTypes.WelcomeScreen)
            {
                // A name that is empty or still the default is replaced from the INI, so a saved
                // custom background takes over from bg.jpg.
                if (string.IsNullOrEmpty(WelcomeScreenBgImageName) || WelcomeScreenBgImageName == ScreenDefaultBgImageFileName)
                {
                    WelcomeScreenBgImageName = IniHelper.IniReadValueDefault(IniConfigWelSectionName, IniConfigBgImageKeyName, ExpConfPath);
                }

                bgFileName = WelcomeScreenBgImageName;
                sessionimg = _welcomeScreenImage;
            }
            else if (_activedScreenType == ScreenTypes.SignInResultScreen)
            {
                if (string.IsNullOrEmpty(SignInScreenBgImageName) || SignInScreenBgImageName == ScreenDefaultBgImageFileName)
                {
                    SignInScreenBgImageName = IniHelper.IniReadValueDefault(IniConfigSignInSectionName, IniConfigBgImageKeyName, ExpConfPath);
                }
                bgFileName = SignInScreenBgImageName;
                sessionimg = _signInScreenImage;
            }
            // A missing name falls back to bg.jpg in the config folder.
            bgFileName = string.IsNullOrEmpty(bgFileName) ? ScreenDefaultBgImageFileName : bgFileName;
            // Reloads when any of these holds: the name differs from what is on screen, nothing is
            // cached, or the cached bitmap's Tag (its file name) is missing or different.
            if (bgFileName != _runningBgImage || sessionimg == null || sessionimg.Tag == null || sessionimg.Tag.ToString() != bgFileName)
            {
                // If the file is missing, sessionimg keeps the cached bitmap, which may be null,
                // and that becomes the background.
                if (File.Exists(ExpConfPath + "\\" + bgFileName))
                {
                    using (var fs = new FileStream(ExpConfPath + "\\" + bgFileName, FileMode.Open, FileAccess.Read))
                    {
                        // The whole file is read into memory and the file closed before decoding,
                        // so the file on disk stays free to be replaced by later copies.
                        var by = new byte[fs.Length];
                        fs.Read(by, 0, by.Length);
                        fs.Close();

                        // The MemoryStream is not disposed here; a GDI+ Bitmap built from a stream
                        // needs that stream for its whole lifetime.
                        var ms = new MemoryStream(by);
                        sessionimg = new Bitmap(ms);
                        sessionimg.Tag = bgFileName;
                    }
                }
            }
            // These lines run whether or not a reload happened, so the cache and name always match
            // what is displayed.
            BackgroundImage = sessionimg;
            BackgroundImageLayout = ImageLayout;
            _runningBgImage = bgFileName;
            if (_activedScreenType == ScreenTypes.WelcomeScreen)
            {
                _welcomeScreenImage = sessionimg;
                WelcomeScreenBgImageName = bgFileName;
            }
            else if (_activedScreenType == ScreenTypes.SignInResultScreen)
            {
                _signInScreenImage = sessionimg;
                SignInScreenBgImageName = bgFileName;
            }

            // Both overlays always get the sign-in bitmap, which is null until the result screen
            // or EnsurnSignInBgImageLoaded has loaded it.
            saoma1.BackgroundImage = _signInScreenImage;
            saoma1.BackgroundImageLayout = ImageLayout;
            numKeyboard1.BackgroundImage = _signInScreenImage;
            numKeyboard1.BackgroundImageLayout = ImageLayout;
        }

        /// <summary>
        /// Sets the active screen's color property from the INI when it is empty or differs from
        /// the form's BackColor; this method does not assign BackColor itself.
        /// </summary>
        private void LoadBgColor()
        {
            bool isWel = _activedScreenType == ScreenTypes.WelcomeScreen;

            var activedColor = isWel ? WelcomeScreenBgColor : SignInScreenBgColor;
            var secName = isWel ? IniConfigWelSectionName : IniConfigSignInSectionName;
            if (activedColor == Color.Empty || activedColor != BackColor)
            {
                //读取导致背景必须替换
                var bgColor = IniHelper.IniReadValueDefault(secName, IniConfigBgColorKeyName, ExpConfPath);
                // SafeGetInt gives 0 for missing or invalid text, and Color.FromArgb(0) is fully
                // transparent black; "-16777216" (0xFF000000) gives opaque black.
                activedColor = Color.FromArgb(SafeGetInt(bgColor));

            }

            if (isWel)
            {
                WelcomeScreenBgColor = activedColor;
            }
            else
            {
                SignInScreenBgColor = activedColor;
            }
        }

        /// <summary>
        /// Rebuilds _panelStage from the serialized element list of the active screen. GeButton
        /// entries named after the four designer buttons restyle and re-parent those buttons; other
        /// GeButton entries are skipped, and every other entry becomes a new control with a
        /// right-click menu.
        /// </summary>
        private void LoadDetailItems()
        {
            bool isWel = _activedScreenType == ScreenTypes.WelcomeScreen;
            var secName = isWel ? IniConfigWelSectionName : IniConfigSignInSectionName;
            var ges = SerializeHelper.DesrializeFromFile<List<GeBase>>(ExpConfPath + "\\" + secName);
            _panelStage.SuspendLayout();
            _panelStage.Controls.Clear();
            foreach (var ge in ges)
            {
                //如果是按钮
                if (ge is GeButton)
                {
                    if (ge.Name == "btnSrcWel")
                    {
                        GeButton.InitSystemButton(btnSrcWel, ge as GeButton);
                        _panelStage.AddControl(btnSrcWel);
                    }
                    else if (ge.Name == "btnJianPan")
                    {
                        GeButton.InitSystemButton(btnJianPan, ge as GeButton);
                        _panelStage.AddControl(btnJianPan);
                    }
                    else if (ge.Name == "btnSaoma")
                    {
                        GeButton.InitSystemButton(btnSaoma, ge as GeButton);
                        _panelStage.AddControl(btnSaoma);
                    }
                    else if (ge.Name == "btnPrint")
                    {
                        GeButton.InitSystemButton(btnPrint, ge as GeButton);
                        _panelStage.AddControl(btnPrint);
                    }
                }
                else
                {//按控件恢复
                    var ctr = ge.ConvertToControl(IsEditState);
                    // A Tag hashtable from the element gets "editstate" as the text
                    // "True"/"False"; a new hashtable stores it as a bool. Other code compares
                    // against both forms.
                    if (ctr.Tag is Hashtable)
                    {
                        (ctr.Tag as Hashtable).Remove("editstate");
                        (ctr.Tag as Hashtable).Add("editstate", IsEditState.ToString());
                    }
                    else
                    {
                        var hashtable = new Hashtable() { { "editstate", IsEditState } };
                        ctr.Tag = hashtable;
                    }

                    // Lookup is by Name, so of several elements with the same name only the first
                    // is kept.
                    if (!_panelStage.Controls.ContainsKey(ctr.Name))
                    {
                        ctr.MouseClick += ShowMenu;
                        _panelStage.AddControl(ctr);
                    }
                }
            }
            // Passing false skips an immediate layout pass after the bulk add.
            _panelStage.ResumeLayout(false);
        }

        /// <summary>
        /// Writes the four embedded "ExpApp.res.&lt;name&gt;" resources into the config folder,
        /// overwriting any file with the same name (FileMode.Create).
        /// </summary>
        private void LoadDefaultScreenStyle()
        {
            Directory.CreateDirectory(ExpConfPath);
            string[] defaultfileNames = { ScreenDefaultBgImageFileName, "conf.ini", "SignSrc.bin", "WelComeSrc.bin" };
            foreach (var fileName in defaultfileNames)
            {
                // Each file is tried on its own and failures are swallowed, so one unreadable
                // resource does not stop the others from being copied.
                try
                {

                    using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ExpApp.res." + fileName))
                    {
                        var bytes = new byte[stream.Length];
                        stream.Read(bytes, 0, (int)stream.Length);
                        stream.Close();

                        using (var fs = new FileStream(ExpConfPath + "\\" + fileName, FileMode.Create))
                        {
                            fs.Write(bytes, 0, bytes.Length);
                            fs.Flush();
                            fs.Close();
                        }
                    }

                }
                catch (Exception)
                {

                }

            }
        }

        /// <summary>
        /// 操作欢迎屏与签到结果屏按钮可见性
        /// </summary>
        private void OperateBtnVis()
        {
            // Welcome screen: stops the countdown, hides back and print, shows manual sign-in, and
            // shows scan only when Setting/ckbSm is "1". Result screen: shows both back and print
            // in edit mode, exactly one of them in view mode depending on _canPrint, and hides
            // both overlays.
            bool isWelcomeScreen = _activedScreenType == ScreenTypes.WelcomeScreen;
            if (isWelcomeScreen)
            {
                if (_autoGoBackBgWorker.IsBusy)
                {
                    _autoGoBackBgWorker.CancelAsync();
                }
                btnSrcWel.Visible = false;
                btnPrint.Visible = false;
                btnJianPan.Visible = true;
                btnSaoma.Visible = IniHelper.IniReadValueDefault("Setting", "ckbSm", ExpConfPath).Equals("1");
            }
            else
            {
                if (IsEditState)
                {
                    btnSrcWel.Visible = true;
                    btnPrint.Visible = true;
                }
                else
                {
                    btnSrcWel.Visible = !_canPrint;
                    btnPrint.Visible = _canPrint;
                }

                btnJianPan.Visible = false;
                btnSaoma.Visible = false;
                numKeyboard1.ShowBtn(false);
                numKeyboard1.Visible = false;
                saoma1.ShowBtn(false);
                saoma1.Visible = false;
            }
        }
        /// <summary>
        /// 签到结果屏倒计时后自动切换欢迎屏
        /// </summary>
        private readonly BackgroundWorker _autoGoBackBgWorker = new BackgroundWorker();
        /// <summary>
        /// Clears _ifBackOver so the loop keeps counting. A worker already running is not
        /// restarted, so a repeated call continues the existing countdown.
        /// </summary>
        private void AutoBackWelcomeScreen()
        {
            _ifBackOver = false;
            if (!_autoGoBackBgWorker.IsBusy)
            {
                _autoGoBackBgWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread, so every UI change goes through Invoke. Example with
        /// Setting/txtYs = "5": the back button reads "返回(5)秒" down to "返回(1)秒", one per second,
        /// then the form switches to welcome. A value of 0, missing or invalid means 10 seconds.
        /// </summary>
        private void _autoGoBackBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var totalSeconds = SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtYs", ExpConfPath)).Equals(0)
                ? 10 : SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtYs", ExpConfPath));
            for (var i = totalSeconds; i > 0; i--)
            {
                if (e.Cancel)
                {
                    return;
                }
                // A user action or data command sets _ifBackOver, and entering edit sets
                // IsEditState; either stops the countdown and restores the plain title.
                if (_ifBackOver || IsEditState)
                {
                    Invoke(new Action(() => { btnSrcWel.Text = GoBackTitle; }));
                    return;
                }
                // The loop variable is copied so the lambda shows this second's value.
                var tmpSeconds = i;
                Invoke(new Action(() =>
                {
                    btnSrcWel.Text = string.Format("{0}({1})秒", GoBackTitle, tmpSeconds);
                }));
                Thread.Sleep(1000);
            }

            // After the full count: switch to welcome, clear the macro fields, then reopen
            // whichever overlay was last used.
            _activedScreenType = ScreenTypes.WelcomeScreen;

            SafeSetSrceen();

            Invoke(new Action(() => ShowDisplayInfo("")));

            Invoke(new Action(ShowLastActivedControl));
        }

        /// <summary>
        /// 验证当前操作是否需要保存
        /// </summary>
        /// <returns></returns>
        private bool IfNeedSave()
        {
            // Returns true when the active screen differs from its saved state. The background
            // name and ARGB color are checked first; only if both match are the stage controls
            // (TableLayoutPanel excluded) converted and compared with the serialized list.
            var isNeedSave = false;
            string sectionName = "";
            if (_activedScreenType == ScreenTypes.WelcomeScreen)
            {
                string pictureName = IniHelper.IniReadValueDefault(IniConfigWelSectionName, IniConfigBgImageKeyName, ExpConfPath);
                string styleArgs = IniHelper.IniReadValueDefault(IniConfigWelSectionName, IniConfigBgColorKeyName, ExpConfPath);
                isNeedSave = !(pictureName.Equals(WelcomeScreenBgImageName) && styleArgs.Equals(WelcomeScreenBgColor.ToArgb().ToString()));
                sectionName = IniConfigWelSectionName;
            }
            else if (_activedScreenType == ScreenTypes.SignInResultScreen)
            {
                string pictureName = IniHelper.IniReadValueDefault(IniConfigSignInSectionName, IniConfigBgImageKeyName, ExpConfPath);
                string styleArgs = IniHelper.IniReadValueDefault(IniConfigSignInSectionName, IniConfigBgColorKeyName, ExpConfPath);
                isNeedSave = !pictureName.Equals(SignInScreenBgImageName) || !SignInScreenBgColor.ToArgb().ToString().Equals(styleArgs);

                sectionName = IniConfigSignInSectionName;
            }

            //验证文件是否存在
            if (!isNeedSave && !string.IsNullOrEmpty(sectionName))
            {
                var ges = SerializeHelper.DesrializeFromFile<List<GeBase>>(ExpConfPath + "\\" + sectionName);
                var ctgl = new List<GeBase>();
                foreach (Control control in _panelStage.Controls)
                {
                    if (!(control is TableLayoutPanel))
                    {
                        ctgl.Add(GeBase.ConvertToGe(control));
                    }
                }

                // compareObject sorts both lists in place before comparing them.
                isNeedSave = !compareObject(ges, ctgl);
            }

            return isNeedSave;
        }

        /// <summary>
        /// Lists of different sizes differ at once. Otherwise both are sorted in place with
        /// GeBaseComparer so matching elements line up by position, and every pair must pass
        /// GeBase.Compare.
        /// </summary>
        private bool compareObject(List<GeBase> obj1, List<GeBase> obj2)
        {
            var boo = obj1.Count.Equals(obj2.Count);
            if (!boo)
            {
                return false;
            }
            obj1.Sort(new GeBaseComparer());
            obj2.Sort(new GeBaseComparer());
            for (var i = 0; i < obj1.Count; i++)
            {
                boo = boo && obj1[i].Compare(obj2[i]);
            }

            return boo;
        }

        /// <summary>
        /// Persists only the active screen: its background name and ARGB color go to the INI, and
        /// its stage controls (TableLayoutPanel excluded) are converted and serialized to the
        /// section file.
        /// </summary>
        private void SaveConfToIni()
        {
            string sectionName = "";
            if (_activedScreenType == ScreenTypes.WelcomeScreen)
            {

                sectionName = IniConfigWelSectionName;

                IniHelper.IniWriteValueDefault(IniConfigWelSectionName, IniConfigBgImageKeyName, WelcomeScreenBgImageName, ExpConfPath);
                IniHelper.IniWriteValueDefault(IniConfigWelSectionName, IniConfigBgColorKeyName, WelcomeScreenBgColor.ToArgb().ToString(), ExpConfPath);

                //当签到结果屏背景为空或者与欢迎屏一样时，切换欢迎屏时二者相同
                var sessionSignBgName = IniHelper.IniReadValueDefault(IniConfigSignInSectionName, IniConfigBgImageKeyName, ExpConfPath);
                // When the sign-in background is unset or default, it is set to the welcome
                // background and written to the INI, so both screens share one image until the
                // sign-in screen gets its own.
                if (string.IsNullOrEmpty(sessionSignBgName) || sessionSignBgName== ScreenDefaultBgImageFileName)
                {
                    SignInScreenBgImageName = WelcomeScreenBgImageName;
                    IniHelper.IniWriteValueDefault(IniConfigSignInSectionName, IniConfigBgImageKeyName, SignInScreenBgImageName, ExpConfPath);
                }
                else
                {
                    SignInScreenBgImageName = sessionSignBgName;
                }
            }
            else if (_activedScreenType == ScreenTypes.SignInResultScreen)
            {
                sectionName = IniConfigSignInSectionName;
                IniHelper.IniWriteValueDefault(IniConfigSignInSectionName, IniConfigBgImageKeyName, SignInScreenBgImageName, ExpConfPath);
                IniHelper.IniWriteValueDefault(IniConfigSignInSectionName, IniConfigBgColorKeyName, SignInScreenBgColor.ToArgb().ToString(), ExpConfPath);
            }

            if (!string.IsNullOrEmpty(sectionName))
            {
                var geis = new List<GeBase>();
                foreach (Control control in _panelStage.Controls)
                {
                    if (!(control is TableLayoutPanel))
                    {
                        geis.Add(GeBase.ConvertToGe(control));
                    }
                }
                SerializeHelper.SerializeToFile(geis, ExpConfPath + "\\" + sectionName);
            }
        }

        private bool _ifBackOver = false;
        /// <summary>
        /// 给主界面接收cmd真正实现
        /// </summary>
        /// <param name="newText"></param>
        private void ShowDisplayInfo(string newText)
        {
            var hasInfo = new Dictionary<string, string>();

            // Later duplicate keys replace earlier ones through the Remove then Add pair.
            for (var i = 0; i < newText.Split(new[] { '^' }).Length; i++)
            {
                var feild = newText.Split(new[] { '^' })[i] ?? "";
                var arr = feild.Split('~');

                var value = arr.Length > 1 ? arr[1] : string.Empty;

                if (!string.IsNullOrEmpty(arr[0]))
                {
                    // "{eventid}" changes ExpConfPath at once, so INI reads later in this call use
                    // the new event's folder.
                    if (arr[0].Equals("{eventid}"))
                    {
                        EventId = arr[1];
                        ExpConfPath = "expConf\\" + EventId;
                        continue;
                    }
                    hasInfo.Remove(arr[0]);
                    hasInfo.Add(arr[0], value);
                }
            }
            // A missing or empty event name is filled from the stored EventName so that label is
            // never blanked.
            if (!hasInfo.ContainsKey(EventNameFlagName) || string.IsNullOrEmpty(hasInfo[EventNameFlagName]))
            {
                hasInfo.Remove(EventNameFlagName);
                hasInfo.Add(EventNameFlagName, EventName);
            }
            else
            {
                EventName = hasInfo[EventNameFlagName];
            }
            _panelStage.BeginUpdate();
            foreach (Control control in _panelStage.Controls)
            {
                //如果是签到信息文本或者会议名称文本赋值

                if (control is Label && control.Tag is Hashtable && (control.Tag as Hashtable).ContainsKey("macrodef"))
                {
                    if ((control.Tag as Hashtable)["macrodef"].ToString().Equals(SignTypeFlagName))
                    {
                        // The sign-state value is a Setting key. The text comes from that key and
                        // the color from the key with "txt" replaced by "btn" plus "Color", e.g.
                        // txtRepeat -> btnRepeatColor.
                        control.Text = IniHelper.IniReadValueDefault("Setting", hasInfo[SignTypeFlagName], ExpConfPath);
                        control.ForeColor = Color.FromArgb(SafeGetInt(IniHelper.IniReadValueDefault("Setting", hasInfo[SignTypeFlagName].Replace("txt", "btn") + "Color", ExpConfPath)));
                    }
                    else
                    {
                        // Macro labels whose key is absent are cleared to empty text.
                        control.Text = hasInfo.ContainsKey((control.Tag as Hashtable)["macrodef"].ToString()) ? hasInfo[(control.Tag as Hashtable)["macrodef"].ToString()] : "";
                    }
                }

                else if (control is PictureBox && control.Tag is Hashtable && (control.Tag as Hashtable).ContainsKey("macrodef"))
                {
                    // The old image is disposed first. The field value is treated as a file path
                    // and loaded only when the file exists; otherwise the picture is cleared.
                    if ((control as PictureBox).Image != null)
                    {
                        (control as PictureBox).Image.Dispose();
                    }

                    if (hasInfo.ContainsKey((control.Tag as Hashtable)["macrodef"].ToString()) && !string.IsNullOrEmpty(hasInfo[(control.Tag as Hashtable)["macrodef"].ToString()]) && File.Exists(hasInfo[(control.Tag as Hashtable)["macrodef"].ToString()]))
                    {
                        (control as PictureBox).Image = new Bitmap(hasInfo[(control.Tag as Hashtable)["macrodef"].ToString()]);
                    }
                    else
                    {
                        (control as PictureBox).Image = null;
                    }
                }
            }
            _panelStage.EndUpdate();

            DoParsePrintInfo(newText);
        }

        /// <summary>
        /// 让此窗体在指定扩展屏顶部显示（全屏覆盖扩展屏）
        /// </summary>
        /// <param name="showOnMonitor">显示的屏幕索引</param>
        private void ShowOnMonitor(int showOnMonitor)
        {
            // An index beyond the connected screens falls back to the primary screen (0).
            var monitors = Screen.AllScreens;
            if (showOnMonitor >= monitors.Length)
            {
                showOnMonitor = 0;
            }
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            //把窗口移动到指定屏幕的左上角
            Location = new Point(monitors[showOnMonitor].Bounds.Left,
                monitors[showOnMonitor].Bounds.Top);

            //把窗口最大化放到扩展屏上
            WindowState = FormWindowState.Normal;
            // Setting Normal first makes the maximize apply to the new location even when the form
            // is already maximized on another screen.
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// 关闭编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Asks only when IfNeedSave reports changes; OK discards them and leaves edit mode,
            // Cancel stays in the editor.
            if (IfNeedSave())
            {
                if (MessageBox.Show(@"当前操作尚未保存，确认关闭编辑页面？", @"提示",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return;
                }
            }
            ExitEditStateScreen();
        }

        /// <summary>
        /// 背景设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBgImg_Click(object sender, EventArgs e)
        {
            // The title shows the resolution of the last screen when more than one exists,
            // otherwise of the only screen. Only FileName, the first selected file, is used below.
            var ofb = new OpenFileDialog
            {
                Multiselect = true,
                Title = @"请选择拓展屏背景图片jpg格式，200K以内，最低分辨率:" +
                        Screen.AllScreens[(Screen.AllScreens.Length > 1) ? Screen.AllScreens.Length - 1 : 0].Bounds.Width +
                        "*" + Screen.AllScreens[(Screen.AllScreens.Length > 1) ? Screen.AllScreens.Length - 1 : 0].Bounds.Height,
                Filter = @"图片文件|*.jpg"
            };

            if (ofb.ShowDialog() == DialogResult.OK)
            {
                // A file outside the startup folder is copied into the config folder under a new
                // GUID name. A file already inside is used by its path relative to the config
                // folder, e.g. StartupPath\expConf\123\a.jpg becomes "a.jpg".
                _newWelScreenBgImageFileName = Guid.NewGuid() + ".jpg";
                var ss = Application.StartupPath + "\\" + ExpConfPath;


                if (!ofb.FileName.StartsWith(Application.StartupPath))//复制的文件
                {
                    File.Copy(ofb.FileName, ss + "\\" + _newWelScreenBgImageFileName, true);
                }
                else
                {
                    _newWelScreenBgImageFileName = ofb.FileName.Replace(ss + "\\", "");
                }

                using (var fs = new FileStream(ExpConfPath + "\\" + _newWelScreenBgImageFileName, FileMode.Open, FileAccess.Read))
                {

                    var by = new byte[fs.Length];
                    fs.Read(by, 0, by.Length);
                    fs.Close();
                    var ms = new MemoryStream(by);

                    BackgroundImage = new Bitmap(ms);
                    BackgroundImageLayout = ImageLayout;
                    // The change lives only in memory until SaveConfToIni writes it.
                    WelcomeScreenBgImageName = _newWelScreenBgImageFileName;
                    _runningBgImage = _newWelScreenBgImageFileName;

                    
                    // While the sign-in screen has no pick of its own, it follows the welcome
                    // background.
                    if (_newSignInScreenBgImageFileName == ScreenDefaultBgImageFileName)
                    {
                        _newSignInScreenBgImageFileName = _newWelScreenBgImageFileName;
                        SignInScreenBgImageName = _newSignInScreenBgImageFileName;
                    }
                }
            }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBgColor_Click(object sender, EventArgs e)
        {
            var f = new ColorDialog
            {
                AllowFullOpen = true,
                FullOpen = true,
                ShowHelp = true,
                Color = WelcomeScreenBgColor
            };

            //更改页面背景色时
            if (f.ShowDialog() == DialogResult.OK)
            {
                // Applied to the form at once; written to the INI only when the screen is saved.
                WelcomeScreenBgColor = f.Color;
                BackColor = WelcomeScreenBgColor;
            }
        }

        /// <summary>
        /// 恢复背景默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBgInit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(@"确定要恢复默认背景？", @"提示", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
            {
                var file = ScreenDefaultBgImageFileName;

                // The sign-in background is reset too only when it was sharing the welcome image;
                // a separate sign-in image is kept.
                var isSame = WelcomeScreenBgImageName == SignInScreenBgImageName;
                WelcomeScreenBgImageName = file;
                if (isSame)
                {
                    SignInScreenBgImageName = file;
                }

                using (var fs = new FileStream(ExpConfPath + "\\" + file, FileMode.Open, FileAccess.Read))
                {
                    var by = new byte[fs.Length];
                    fs.Read(by, 0, by.Length);
                    fs.Close();
                    var ms = new MemoryStream(by);
                    BackgroundImage = new Bitmap(ms);
                    BackgroundImageLayout = ImageLayout;
                    // The form shows a fixed blue, but WelcomeScreenBgColor is left unchanged, so
                    // saving keeps the previously chosen color value.
                    BackColor = Color.FromArgb(0, 130, 202);
                    _runningBgImage = file;
                }

            }
        }

        /// <summary>
        /// 屏幕参数设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfigSrc_Click(object sender, EventArgs e)
        {
            // Modal settings dialog; afterwards the scan button follows the possibly changed
            // Setting/ckbSm value.
            var f = new SrcSetting(this);
            f.ShowDialog();
            btnSaoma.Visible = IniHelper.IniReadValueDefault("Setting", "ckbSm", ExpConfPath).Equals("1");
        }

        /// <summary>
        /// 签到背景设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetSignInScreenBgImg_Click(object sender, EventArgs e)
        {
            var ofb = new OpenFileDialog
            {
                Multiselect = true,
                Title = @"请选择拓展屏背景图片jpg格式，200K以内，最低分辨率:" +
                        Screen.AllScreens[(Screen.AllScreens.Length > 1) ? Screen.AllScreens.Length - 1 : 0].Bounds.Width +
                        "*" + Screen.AllScreens[(Screen.AllScreens.Length > 1) ? Screen.AllScreens.Length - 1 : 0].Bounds.Height,
                Filter = @"图片文件|*.jpg"
            };

            if (ofb.ShowDialog() == DialogResult.OK)
            {

                // Same copy-or-relative-path rule as btnBgImg_Click, but only the sign-in
                // background changes.
                _newSignInScreenBgImageFileName = Guid.NewGuid() + ".jpg";
                var ss = Application.StartupPath + "\\" + ExpConfPath;


                if (!ofb.FileName.StartsWith(Application.StartupPath))//复制的文件
                {
                    File.Copy(ofb.FileName, ss + "\\" + _newSignInScreenBgImageFileName, true);
                }
                else
                {
                    _newSignInScreenBgImageFileName = ofb.FileName.Replace(ss + "\\", "");
                }

                using (var fs = new FileStream(ExpConfPath + "\\" + _newSignInScreenBgImageFileName, FileMode.Open, FileAccess.Read))
                {

                    var by = new byte[fs.Length];
                    fs.Read(by, 0, by.Length);
                    fs.Close();
                    var ms = new MemoryStream(by);

                    BackgroundImage = new Bitmap(ms);
                    BackgroundImageLayout = ImageLayout;
                    SignInScreenBgImageName = _newSignInScreenBgImageFileName;
                    _runningBgImage = _newSignInScreenBgImageFileName;
                }
            }
        }

        /// <summary>
        /// 签到背景颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetSignInScreenBgColor_Click(object sender, EventArgs e)
        {
            var f = new ColorDialog
            {
                AllowFullOpen = true,
                FullOpen = true,
                ShowHelp = true,
                Color = SignInScreenBgColor
            };

            //更改页面背景色时
            if (f.ShowDialog() == DialogResult.OK)
            {
                // Applied to the form at once; persisted only by SaveConfToIni.
                SignInScreenBgColor = f.Color;
                BackColor = SignInScreenBgColor;
            }
        }

        /// <summary>
        /// 恢复签到背景默认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInitSignInScreenBg_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(@"确定要恢复默认背景？", @"提示", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
            {
                var file = ScreenDefaultBgImageFileName;

                // Only the sign-in name is reset; the welcome background stays. As on the welcome
                // screen, the fixed blue is shown but the stored color is left unchanged.
                SignInScreenBgImageName = file;

                using (var fs = new FileStream(ExpConfPath + "\\" + file, FileMode.Open, FileAccess.Read))
                {
                    var by = new byte[fs.Length];
                    fs.Read(by, 0, by.Length);
                    fs.Close();
                    var ms = new MemoryStream(by);
                    BackgroundImage = new Bitmap(ms);
                    BackgroundImageLayout = ImageLayout;
                    BackColor = Color.FromArgb(0, 130, 202);
                    _runningBgImage = file;
                }

            }
        }

        /// <summary>
        /// Applies IsEditState to the current screen: button visibility, stage borders, placeholder
        /// texts and Tag "editstate" entries, then rebuilds the left toolbox (a no-op outside edit
        /// mode).
        /// </summary>
        internal void SetEditStateScreen()
        {
            _panelStage.IsReadOnly = !IsEditState;
            if (_activedScreenType == ScreenTypes.WelcomeScreen || _activedScreenType == ScreenTypes.SignInResultScreen)
            {
                bool isWelcomeScreen = _activedScreenType == ScreenTypes.WelcomeScreen;
                if (IsEditState)
                {
                    if (isWelcomeScreen)
                    {
                        // On entering edit mode the previous visibility is saved in Tag and the
                        // button is forced visible so it can be positioned; btnPrint.Tag also
                        // holds print data from DoParsePrintInfo, which this replaces.
                        btnJianPan.Tag = btnJianPan.Visible;
                        btnJianPan.Visible = true;
                        btnSaoma.Tag = btnSaoma.Visible;
                        btnSaoma.Visible = true;
                    }
                    else
                    {
                        btnSrcWel.Tag = btnSrcWel.Visible;
                        btnSrcWel.Visible = true;
                        btnPrint.Tag = btnPrint.Visible;
                        btnPrint.Visible = true;
                    }
                }
                else
                {
                    // Leaving edit mode sets visibility by fixed rules rather than from the saved
                    // Tag values.
                    if (isWelcomeScreen)
                    {
                        btnJianPan.Visible = true;
                        btnSaoma.Visible = IniHelper.IniReadValueDefault("Setting", "ckbSm", ExpConfPath).Equals("1");
                    }
                    else
                    {
                        btnSrcWel.Visible = true;
                        btnPrint.Visible = true;
                    }
                }
            }
            else
            {
                // Other screen types hide all four buttons after recording their visibility.
                btnJianPan.Tag = btnJianPan.Visible;
                btnSaoma.Tag = btnSaoma.Visible;
                btnSrcWel.Tag = btnSrcWel.Visible;
                btnPrint.Tag = btnPrint.Visible;
                btnJianPan.Visible = false;
                btnSaoma.Visible = false;
                btnPrint.Visible = false;
                btnSrcWel.Visible = false;
            }

            panelCantUse.Visible = false;
            _panelStage.BeginUpdate();
            foreach (Control control in _panelStage.Controls)
            {
                if (control is Label)
                {
                   
                    (control as Label).BorderStyle = IsEditState ? BorderStyle.FixedSingle : BorderStyle.None;
                    //更改为操作的操作字段
                    var hashtable = control.Tag as Hashtable;
                    // A label whose macrodef is wrapped in braces shows the placeholder itself,
                    // e.g. "{会议名称}"; ShowDisplayInfo puts real values back in view mode.
                    control.Text = hashtable != null && hashtable.ContainsKey("macrodef") && (hashtable["macrodef"].ToString().StartsWith("{") && hashtable["macrodef"].ToString().EndsWith("}")) ? (control.Tag as Hashtable)["macrodef"].ToString() : control.Text;

                }
                else if (control is PictureBox)
                {
                    //照片组件如果位置发生变化只具体区分
                    if (control.Tag != null)
                    {
                        (control as PictureBox).BorderStyle = IsEditState ? BorderStyle.FixedSingle : BorderStyle.None;
                        (control as PictureBox).Image = Properties.Resources.DefaultTx;
                    }

                }
                else if (control is Panel)
                {
                    (control as Panel).BorderStyle = IsEditState ? BorderStyle.FixedSingle : BorderStyle.None;
                }
                if (control.Tag is Hashtable)
                {
                    (control.Tag as Hashtable).Remove("editstate");
                    (control.Tag as Hashtable).Add("editstate", IsEditState.ToString());
                }
                else
                {
                    var hashtable = new Hashtable() { { "editstate", IsEditState.ToString() } };
                    control.Tag = hashtable;
                }
            }
            _panelStage.EndUpdate();
            InitLeftTool();
        }

        #region 编辑屏幕(完成)

        /// <summary>
        /// 退出编辑屏幕
        /// </summary>
        private void ExitEditStateScreen()
        {
            // Order matters: clear the flag and pick the welcome screen before SetEditStateScreen
            // and the reload read them, then clear the macro fields.
            IsEditState = false;

            //预览模式返回时退出编辑模式界面需要切换至欢迎屏
            _activedScreenType = ScreenTypes.WelcomeScreen;
            SetEditStateScreen();
            ExitEditStateToolBox();
            SafeSetSrceen();
            ShowDisplayInfo("");
        }

        /// <summary>
        /// 进入编辑屏幕
        /// </summary>
        private void EnterEditStateScreen()
        {
            // Overlays are hidden and labels that ShowNumkeyboard or ShowSaoma hid are shown again
            // before the editor appears.
            saoma1.Visible = false;
            saoma1.ShowBtn(false);
            numKeyboard1.Visible = false;
            numKeyboard1.ShowBtn(false);
            ShowOrHideText(true);
            IsEditState = true;
            SetEditStateScreen();
            EnterEditStateToolBox();
        }
        #endregion

        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Turns edit mode off before SetEditStateScreen so borders and placeholders are reset
            // before the controls are serialized. ExcucanUse stays false for the whole save and
            // name dialog.
            ExcucanUse = false;
            IsEditState = false;

            SetEditStateScreen();


            SaveConfToIni();

            AsyncUpload();
            ExcucanUse = true;
        }
        private void AsyncUpload()
        {
            var s = new SaveName(this);
            s.ShowDialog(this);
        }

            /// <summary>
            /// Runs LoadScreenStyle then InitLeftTool as one unit through SafeRunMethod; callers
            /// set _activedScreenType and IsEditState before calling.
            /// </summary>
            private void SafeSetSrceen()
            {
                this.SafeRunMethod(() =>
                {
                    LoadScreenStyle();
                    InitLeftTool();
                });
            }

            #region 工具条、菜单控件相关


            /// <summary>
            /// 欢迎屏页签
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void btnWelcomeSrc_Click(object sender, EventArgs e)
            {
                // IfNeedSave runs before _activedScreenType changes, so the screen being left is
                // the one offered for saving.
                if (IfNeedSave())
                {
                    if (MessageBox.Show("是否要保存当前屏幕配置信息？", @"提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SaveConfToIni();
                    }
                }
                btnWelcomeSrc.BackgroundImage = Properties.Resources.tt_hyYes;
                btnSignInResultSetting.BackgroundImage = Properties.Resources.tt_qdNo;
                HideSignInScreenSettingMenu();
                IsEditState = true;

                _activedScreenType = ScreenTypes.WelcomeScreen;
                SafeSetSrceen();
        }

            /// <summary>
            /// 签到结果屏页签
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void btnSignSrc_Click(object sender, EventArgs e)
            {
                // Same flow as the welcome tab, switching the editor to the result screen.
                if (IfNeedSave())
                {
                    if (MessageBox.Show("是否要保存当前屏幕配置信息？", @"提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SaveConfToIni();
                    }
                }
                btnWelcomeSrc.BackgroundImage = Properties.Resources.tt_hyNo;
                btnSignInResultSetting.BackgroundImage = Properties.Resources.tt_qdYes;
                HideSignInScreenSettingMenu();
                IsEditState = true;
                _activedScreenType = ScreenTypes.SignInResultScreen;
                SafeSetSrceen();
            }

            private void EnterEditStateToolBox()
            {
                // Shows the top toolbar, left toolbox and its shrink button; ExitEditStateToolBox
                // hides the same three.
                panelTools.Visible = true;
                panelToolLeft.Visible = true;
                btnLeftShrink.Visible = true;
            }

            private void ExitEditStateToolBox()
            {
                panelTools.Visible = false;
                panelToolLeft.Visible = false;
                btnLeftShrink.Visible = false;
            }

            /// <summary>
            /// 新增编辑背景按钮
            /// </summary>
            private void CreateLeftToolBtn(string txt)
            {
                CreateLeftToolBtnCommon(txt, btnInsertField_Click);
            }

            /// <summary>
            /// Tag holds the button text, which btnInsertField_Click reads as the macro or element
            /// kind to insert.
            /// </summary>
            private void CreateLeftToolBtnCommon(string txt, EventHandler eventHandler)
            {
                var btn = new Button
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Right,
                    BackColor = Color.FromArgb(242, 252, 246),
                    BackgroundImage = Properties.Resources.textBg,
                    FlatAppearance = { BorderSize = 0 },
                    FlatStyle = FlatStyle.Flat,
                    Font = new Font("微软雅黑", 9F, FontStyle.Regular,
                        GraphicsUnit.Point, ((byte)(134))),
                    BackgroundImageLayout = ImageLayout.Stretch,
                    Margin = new Padding(0),
                    Size = new Size(121, 36),
                    Tag = txt,
                    Text = txt,
                    UseVisualStyleBackColor = false
                };
                btn.Click += eventHandler;
                panelToolLeft.Controls.Add(btn);
            }

            /// <summary>
            /// Rebuilds the whole left toolbox on each call, only in edit mode. Order: header,
            /// screen-specific background buttons, region background, text header, custom text,
            /// event name, and on the result screen the sign state plus each event field wrapped in
            /// braces, e.g. "Phone" -&gt; "{Phone}".
            /// </summary>
            private void InitLeftTool()
            {
                if (!IsEditState)
                {
                    return;
                }
                panelToolLeft.Controls.Clear();

                var pictureBoxTop = new PictureBox
                {
                    Image = Properties.Resources.tl_Bg,
                    Location = new Point(0, 0),
                    Margin = new Padding(0),
                    Size = new Size(121, 46)
                };
                panelToolLeft.Controls.Add(pictureBoxTop);

                if (_activedScreenType == ScreenTypes.WelcomeScreen)
                {
                    CreateLeftToolBtnCommon("上传背景图", btnBgImg_Click);
                    CreateLeftToolBtnCommon("恢复默认背景", btnBgInit_Click);
                }
                else if (_activedScreenType == ScreenTypes.SignInResultScreen)
                {
                    CreateLeftToolBtnCommon("上传背景图", btnSetSignInScreenBgImg_Click);
                    CreateLeftToolBtnCommon("恢复默认背景", btnInitSignInScreenBg_Click);
                    CreateLeftToolBtnCommon("屏幕参数设置", btnConfigSrc_Click);
                }


                CreateLeftToolBtn("区域背景");
                var pictureBoxMd = new PictureBox
                {
                    Image = Properties.Resources.tl_Txt,
                    Location = new Point(0, 0),
                    Margin = new Padding(0),
                    Size = new Size(121, 46)
                };
                panelToolLeft.Controls.Add(pictureBoxMd);
                CreateLeftToolBtn("自定义文本");
                CreateLeftToolBtn(EventNameFlagName);
                if (_activedScreenType == ScreenTypes.SignInResultScreen)
                {
                    CreateLeftToolBtn(SignTypeFlagName);
                    for (var i = 0; i < _eventFields.Length; i++)
                    {
                        CreateLeftToolBtn("{" + _eventFields[i] + "}");
                    }
                }

                var pictureBoxBottom = new PictureBox
                {
                    Image = Properties.Resources.textBt,
                    Margin = new Padding(0),
                    Size = new Size(121, 12)
                };
                // Puts the shrink button back at the expanded-toolbox position.
                btnLeftShrink.Location = new Point(122, 200);

                panelToolLeft.Controls.Add(pictureBoxBottom);
            }

            /// <summary>
            /// Each inserted element gets a new GUID name so the ContainsKey check in
            /// LoadDetailItems keeps it. It is placed at (20, 300), form width minus 40 wide, 32
            /// high, centered, with the default font.
            /// </summary>
            private void btnInsertField_Click(object sender, EventArgs e)
            {
                var btn = (Button)sender;

                var top = 300;
                var nameR = Guid.NewGuid().ToString();
                AddControlToPanel(nameR, btn.Tag.ToString(), btn.Tag.ToString(), 20, top, Width - 40, 32, "", 1, false);


            }

            /// <summary>
            /// "{头像}" creates a 150x200 picture at (500, 500) with the default image, "区域背景" a
            /// 350x100 lavender panel at (300, 300), and anything else a label. Only brace-wrapped
            /// texts get a "macrodef" in the label Tag, so custom text is never replaced by command
            /// data.
            /// </summary>
            private void AddControlToPanel(string name, string text, string macrodefStr, int left, int top, int width, int height, string font, int align, bool rotate)
            {
                if ((macrodefStr == "{头像}"))
                {
                    var pb = new PictureBox
                    {
                        Name = name,
                        Text = text,
                        Left = 500,
                        Top = 500,
                        Width = 150,
                        Height = 200,
                        BorderStyle = BorderStyle.FixedSingle,
                        Tag = new Hashtable { { "macrodef", macrodefStr }, { "editstate", IsEditState.ToString() } },
                    };
                    pb.MouseClick += ShowMenu;
                    pb.Image = Properties.Resources.DefaultTx;
                    pb.SizeMode = PictureBoxSizeMode.Zoom;
                    _panelStage.AddControl(pb);
                    return;
                }
                if (macrodefStr == "区域背景")
                {
                    var pb = new Panel
                    {
                        Name = name,
                        Text = text,
                        Left = 300,
                        Top = 300,
                        Width = 350,
                        Height = 100,
                        BorderStyle = BorderStyle.FixedSingle,
                        Tag = new Hashtable { { "editstate", IsEditState.ToString() } },
                    };
                    pb.MouseClick += ShowMenu;
                    pb.BackColor = Color.Lavender;
                    _panelStage.AddControl(pb);
                    return;
                }
                {
                    var fc = new FontConverter();
                    var label = new Label
                    {
                        Name = name,
                        Text = text
                    };
                    if (macrodefStr.StartsWith("{") && macrodefStr.EndsWith("}"))
                    {
                        label.Tag = new Hashtable { { "macrodef", macrodefStr }, { "editstate", IsEditState.ToString() } };
                    }
                    else
                    {
                        label.Tag = new Hashtable { { "editstate", IsEditState.ToString() } };
                    }

                    // 1 centers, 0 aligns left, any other value aligns right.
                    label.TextAlign = align == 1 ? ContentAlignment.TopCenter : (align == 0 ? ContentAlignment.TopLeft : ContentAlignment.TopRight);
                    label.BackColor = Color.Transparent;
                    label.ForeColor = Color.Black;
                    // FontConverter returns null for an empty string, so the default "" gives 宋体
                    // 14, or 16 when the name is "EventTitle".
                    var fn = (Font)fc.ConvertFromInvariantString(font);
                    label.Font = null == fn ? new Font("宋体", (name == "EventTitle") ? 16 : 14) : fn;
                    label.Left = left;
                    label.Top = top;
                    label.Width = width;
                    label.Height = height;
                    label.BorderStyle = BorderStyle.FixedSingle;
                    label.MouseClick += ShowMenu;
                    _panelStage.AddControl(label);
                }
            }

            /// <summary>
            /// Tag false means the toolbox is shown: a click hides it and moves the button to x=0,
            /// and the next click shows it again at x=122. Tag is flipped each time.
            /// </summary>
            private void picLeftShowHide_Click(object sender, EventArgs e)
            {
                if (btnLeftShrink.Tag == null)
                {
                    btnLeftShrink.Tag = false;
                }
                var leftShow = (bool)btnLeftShrink.Tag;
                int top = 200;
                int left;
                if (leftShow)
                {
                    panelToolLeft.Visible = true;
                    left = 122;
                    btnLeftShrink.BackgroundImage = Properties.Resources.btnLeftShrink2;
                }
                else
                {
                    panelToolLeft.Visible = false;
                    left = 0;
                    btnLeftShrink.BackgroundImage = Properties.Resources.btnLeftShrink1;
                }
                btnLeftShrink.Tag = !leftShow;

                btnLeftShrink.Location = new Point(left, top);
            }

            /// <summary>
            /// Gives the vertical middle of the toolbox's used area. Example: lowest child bottom
            /// 400, panel height 265 and top 120 give 265/2 + 120 = 252.
            /// </summary>
            private int GetLeftShrinkTop()
            {
                var v = 0;
                foreach (Control item in panelToolLeft.Controls)
                {
                    v = item.Bottom > v ? item.Bottom : v;
                }

                var h = (v > panelToolLeft.Height) ? panelToolLeft.Height : v;
                return h / 2 + panelToolLeft.Top;
            }

            #region 右键菜单
            /// <summary>
            /// Set on right-click and used by every context-menu action; a deleted control stays
            /// referenced here until the next right-click.
            /// </summary>
            private Control _selControl;

            private void ShowMenu(object sender, MouseEventArgs e)
            {
                // _panelStage decides whether the control may be edited now; otherwise the click
                // is ignored.
                if (!_panelStage.CheckCanEdit((Control)sender))
                {
                    return;
                }
                if (e.Button == MouseButtons.Right)
                {
                    _selControl = (Control)sender;
                    InitRightMenu(_selControl);
                    menuElem.Show((Control)sender, e.X, e.Y);
                }
            }

            /// <summary>
            /// All items are made visible first, then hidden by exact runtime type, so a subclass
            /// of Label, PictureBox or Panel keeps every item.
            /// </summary>
            private void InitRightMenu(Control selControl)
            {
                foreach (ToolStripItem item in menuElem.Items)
                {
                    item.Visible = true;
                }
                if (selControl.GetType() == typeof(PictureBox))
                {
                    menuElemChangeText.Visible = false;
                    menuElemColor.Visible = false;
                    menuElemBgColor.Visible = false;
                    menuElemFont.Visible = false;
                    toolStripSeparator1.Visible = false;
                }
                else if (selControl.GetType() == typeof(Label))
                {
                    menuElemBgColor.Visible = false;
                    if (selControl.Text == SignTypeFlagName)
                    {
                        // Both handlers are removed before one is added back, so repeated
                        // right-clicks never stack handlers. The sign-state label's color item
                        // opens the screen settings, where that color is stored, instead of a
                        // color dialog.
                        menuElemColor.Click -= btnConfigSrc_Click;
                        menuElemColor.Click -= ElemColorChange;
                        menuElemColor.Click += btnConfigSrc_Click;
                    }
                    else
                    {
                        menuElemColor.Click -= btnConfigSrc_Click;
                        menuElemColor.Click -= ElemColorChange;
                        menuElemColor.Click += ElemColorChange;
                    }
                }
                else if (selControl.GetType() == typeof(Panel))
                {
                    menuElemChangeText.Visible = false;
                    menuElemColor.Visible = false;
                    menuElemFont.Visible = false;
                }
            }

            /// <summary>
            /// 编辑文本
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void ElemTextChange(object sender, EventArgs e)
            {
                // A macro label is edited starting from its placeholder, but only Text changes;
                // the Tag's macrodef stays as it was.
                if (null == _selControl)
                    return;
                var inputWin = new FormInputDialog();

                var dic = _selControl.Text;


                if (_selControl is Label && _selControl.Tag is Hashtable && (_selControl.Tag as Hashtable).ContainsKey("macrodef") && (_selControl.Tag as Hashtable)["macrodef"].ToString().StartsWith("{") && (_selControl.Tag as Hashtable)["macrodef"].ToString().EndsWith("}"))
                {
                    dic = (_selControl.Tag as Hashtable)["macrodef"].ToString();
                }
                inputWin.SetInput(dic);
                var selLabel = _selControl as Label;
                if (selLabel != null) inputWin.SetTextAlign(selLabel.TextAlign);
                if (inputWin.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    _selControl.Text = inputWin.GetInput();
                    if (selLabel != null) selLabel.TextAlign = inputWin.GetTextAlign();
                }
                inputWin.Dispose();
            }
            /// <summary>
            /// 文本颜色
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void ElemColorChange(object sender, EventArgs e)
            {

                if (null == _selControl)
                    return;

                var f = new ColorDialog
                {
                    AllowFullOpen = true,
                    FullOpen = true,
                    ShowHelp = true,
                    Color = _selControl.ForeColor
                };

                DialogResult dr = f.ShowDialog();

                // Any result other than Cancel is applied.
                if (dr != DialogResult.Cancel)
                {
                    _selControl.ForeColor = f.Color;
                }

            }

            /// <summary>
            /// 背景颜色
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void menuElemBgColor_Click(object sender, EventArgs e)
            {
                if (null == _selControl)
                    return;
                var f = new ColorDialog
                {
                    AllowFullOpen = true,
                    FullOpen = true,
                    ShowHelp = true,
                    Color = _selControl.BackColor
                };

                DialogResult dr = f.ShowDialog();

                if (dr != DialogResult.Cancel)
                {
                    _selControl.BackColor = f.Color;
                }
            }
            /// <summary>
            /// 文本样式
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void ElemFontChange(object sender, EventArgs e)
            {
                if (null == _selControl)
                    return;
                System.Windows.Forms.FontDialog f = new System.Windows.Forms.FontDialog { ShowColor = false, Font = _selControl.Font };
                if (f.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    _selControl.Font = f.Font;
                }
            }

            /// <summary>
            /// 置顶并激活控件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void ElemTop(object sender, EventArgs e)
            {
                if (null == _selControl)
                    return;

                _selControl.BringToFront();
            }

            /// <summary>
            /// 删除控件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void ElemDel(object sender, EventArgs e)
            {
                if (null == _selControl)
                    return;
                // Removes the control from whichever container holds it, normally _panelStage.
                _selControl.Parent.Controls.Remove(_selControl);
            }
            #endregion







            #region 普通用户关键方法

            /// <summary>
            /// The overlay last opened by the user; ShowLastActivedControl reopens it after
            /// returning to welcome until ClearLastActiveUserControl clears it.
            /// </summary>
            private UserControl _lastActiveUserControl;

            #region 签到键盘

            private void showKeyb_Click(object sender, EventArgs e)
            {
                ShowNumkeyboard();
            }

            /// <summary>
            /// Loads the sign-in background from the INI when the cached name is empty or default,
            /// or the form's background is not tagged with that name. Then both overlays are
            /// pointed at it.
            /// </summary>
            private void EnsurnSignInBgImageLoaded()
            {
                if (string.IsNullOrEmpty(SignInScreenBgImageName) || SignInScreenBgImageName == ScreenDefaultBgImageFileName ||
                    BackgroundImage == null || BackgroundImage.Tag == null || BackgroundImage.Tag.ToString() != SignInScreenBgImageName)
                {
                    SignInScreenBgImageName = IniHelper.IniReadValueDefault(IniConfigSignInSectionName, IniConfigBgImageKeyName, ExpConfPath);
                    SignInScreenBgImageName = string.IsNullOrEmpty(SignInScreenBgImageName) ? ScreenDefaultBgImageFileName : SignInScreenBgImageName;
                    using (var fs = new FileStream(ExpConfPath + "\\" + SignInScreenBgImageName, FileMode.Open, FileAccess.Read))
                    {

                        var by = new byte[fs.Length];
                        fs.Read(by, 0, by.Length);
                        fs.Close();
                        var ms = new MemoryStream(by);

                        _signInScreenImage = new Bitmap(ms);
                        _signInScreenImage.Tag = SignInScreenBgImageName;
                    }
                }

                numKeyboard1.BackgroundImage = _signInScreenImage;
                numKeyboard1.BackgroundImageLayout = ImageLayout;

                saoma1.BackgroundImage = _signInScreenImage;
                saoma1.BackgroundImageLayout = ImageLayout;
            }

            /// <summary>
            /// Sizing runs even when the method returns early, so the overlay always fits the form.
            /// </summary>
            private void ShowNumkeyboard(bool refreshLastActiveControl = true)
            {
                EnsurnSignInBgImageLoaded();
                numKeyboard1.Width = Width;
                numKeyboard1.Height = Height;
                numKeyboard1.Location = new Point(0, 0);

                if (IsEditState || !CanUse)
                {
                    return;
                }

                if (numKeyboard1.Visible)
                {
                    return;
                }

                // A null sender resets to the welcome screen without reopening the last overlay,
                // which would re-enter this method.
                btnSrcWel_Click(null, null);

                // ShowLastActivedControl passes false so reopening does not change which overlay
                // is remembered.
                if (refreshLastActiveControl)
                {
                    _lastActiveUserControl = numKeyboard1;
                }
                numKeyboard1.Visible = true;
                numKeyboard1.ShowBtn(true);
                // Stage labels are hidden while the overlay is up; EnterEditStateScreen shows them
                // again.
                ShowOrHideText(false);
            }

            #endregion

            private void btnSaoma_Click(object sender, EventArgs e)
            {
                ShowSaoma();
            }

            private void ShowSaoma(bool refreshLastActiveControl = true)
            {
                EnsurnSignInBgImageLoaded();
                saoma1.Width = Width;
                saoma1.Height = Height;
                saoma1.Location = new Point(0, 0);

                if (IsEditState || !CanUse)
                {
                    return;
                }

                if (saoma1.Visible)
                {
                    return;
                }

                btnSrcWel_Click(null, null);

                if (refreshLastActiveControl)
                {
                    _lastActiveUserControl = saoma1;
                }
                saoma1.Visible = true;
                saoma1.ShowBtn(true);
                ShowOrHideText(false);
            }

            /// <summary>
            /// 清除最后显示的控件
            /// </summary>
            public void ClearLastActiveUserControl()
            {
                _lastActiveUserControl = null;
            }

            /// <summary>
            /// 自动切换欢迎屏后自动显示最后显示的控件
            /// </summary>
            private void ShowLastActivedControl()
            {
                // Reopens the remembered overlay only if it is hidden; the Show methods also
                // return when CanUse is false or in edit mode.
                if (_lastActiveUserControl != null)
                {
                    if (!_lastActiveUserControl.Visible)
                    {
                        if (_lastActiveUserControl == numKeyboard1)
                        {
                            ShowNumkeyboard(false);
                        }
                        else if (_lastActiveUserControl == saoma1)
                        {
                            ShowSaoma(false);
                        }
                    }
                }
            }

            private void btnPrint_Click(object sender, EventArgs e)
            {
                if (IsEditState || !CanUse)
                {
                    return;
                }

                // Kept in a field so CloseMsgForm can close it when the timer forces the welcome
                // screen. OK sends the print request, swaps print for back, and starts the
                // countdown.
                formMsg = new FormMsg();
                if (formMsg.ShowDialog(this) == DialogResult.OK)
                {
                    DoPrint();
                    btnPrint.Visible = false;
                    btnSrcWel.Visible = true;

                    AutoBackWelcomeScreen();
                }
            }
            #region 打印


            private void DoPrint()
            {
                // Nothing is sent unless DoParsePrintInfo left a PrintUserInfo in the Tag.
                if (btnPrint.Tag != null && btnPrint.Tag is PrintUserInfo)
                {
                    var pui = (PrintUserInfo)btnPrint.Tag;
                    QDServiceHelper.PushPrintOneUser(pui.EventId, pui.SpotId, pui.JoinId);
                }
            }



            /// <summary>
            /// Example "...^{spotId}~12^{joinId}~34": "^{spotId}~" is 10 characters, so spot is the
            /// text up to the next '^' ("12"), and join is everything after the last "^{joinId}~"
            /// ("34"). The joinId field must come last. Every id must parse to a positive long, or
            /// the Tag is cleared.
            /// </summary>
            private void DoParsePrintInfo(string newText)
            {
                if (_canPrint)
                {
                    long joinId;
                    long spotId;
                    long eventId;
                    if (!string.IsNullOrEmpty(EventId) && long.TryParse(EventId, out eventId) && eventId > 0 && newText.Contains("^{spotId}~"))
                    {
                        var spotIndex = newText.LastIndexOf("^{spotId}~", StringComparison.Ordinal);
                        var nextIndex = newText.IndexOf("^", spotIndex + 10, StringComparison.Ordinal);
                        if (nextIndex > spotIndex)
                        {
                            var spot = newText.Substring(spotIndex + 10, nextIndex - spotIndex - 10);
                            if (!string.IsNullOrEmpty(spot) && long.TryParse(spot, out spotId) && spotId > 0 && newText.Contains("^{joinId}~"))
                            {
                                var joinIndex = newText.LastIndexOf("^{joinId}~", StringComparison.Ordinal);
                                var join = newText.Substring(joinIndex + 10);
                                if (!string.IsNullOrEmpty(join) && long.TryParse(join, out joinId) && joinId > 0)
                                {
                                    btnPrint.Tag = new PrintUserInfo
                                    {
                                        EventId = eventId,
                                        SpotId = spotId,
                                        JoinId = joinId
                                    };
                                    return;
                                }
                            }
                        }
                    }
                    // Reached only when _canPrint is true and parsing failed; when _canPrint is
                    // false the Tag is left as it was.
                    btnPrint.Tag = null;
                }
                // Stage controls named "btnPrint" follow _canPrint.
                var ctrls = _panelStage.Controls.Find("btnPrint", false);
                if (ctrls.Any())
                {
                    foreach (var control in ctrls)
                    {
                        control.Visible = _canPrint;
                    }
                }
            }

            /// <summary>
            /// Ids of one print request, carried from DoParsePrintInfo to DoPrint in btnPrint.Tag.
            /// </summary>
            private class PrintUserInfo
            {
                internal long EventId { get; set; }
                internal long SpotId { get; set; }
                internal long JoinId { get; set; }
            }
            #endregion



            #region 签到反馈信息

            private FormMsg formMsg;

            /// <summary>
            /// 关闭反馈框
            /// </summary>
            private void CloseMsgForm()
            {
                // Closes the last feedback dialog if one was created; repeated calls only close
                // the same instance again.
                if (formMsg != null)
                {
                    formMsg.Close();
                }
            }
            #endregion

            /// <summary>
            /// Preview of the current screen: the editor chrome is hidden, a return button appears,
            /// and borders are removed. ExcucanUse stays false until btnReturnEdit_Click so the
            /// timer does not switch screens during preview.
            /// </summary>
            private void btnBackToView_Click(object sender, EventArgs e)
            {
                ExcucanUse = false;
                ExitEditStateToolBox();
                btnReturnEdit.Visible = true;
                IsEditState = false;
                _panelStage.IsReadOnly = true;
                foreach (Control control in _panelStage.Controls)
                {
                    switch (control)
                    {
                        case Label _:
                            (control as Label).BorderStyle = BorderStyle.None;
                            break;
                        case PictureBox _:
                            (control as PictureBox).BorderStyle = BorderStyle.None;
                            break;
                        case Panel _:
                            (control as Panel).BorderStyle = BorderStyle.None;
                            break;
                    }
                }
            }

            /// <summary>
            /// Reverses btnBackToView_Click: restores toolbox, edit mode, borders and ExcucanUse.
            /// </summary>
            private void btnReturnEdit_Click(object sender, EventArgs e)
            {
                EnterEditStateToolBox();
                IsEditState = true;
                _panelStage.IsReadOnly = false;
                panelCantUse.Visible = false;
                foreach (Control control in _panelStage.Controls)
                {
                    switch (control)
                    {
                        case Label _:
                            (control as Label).BorderStyle = BorderStyle.FixedSingle;
                            break;
                        case PictureBox _:
                            (control as PictureBox).BorderStyle = BorderStyle.FixedSingle;
                            break;
                        case Panel _:
                            (control as Panel).BorderStyle = BorderStyle.FixedSingle;
                            break;
                    }
                }
                btnReturnEdit.Visible = false;
                ExcucanUse = true;
            }
            private void btnReturnEdit_MouseEnter(object sender, EventArgs e)
            {
                btnReturnEdit.BackgroundImage = Properties.Resources.关闭01;
            }

            private void btnReturnEdit_MouseLeave(object sender, EventArgs e)
            {
                btnReturnEdit.BackgroundImage = Properties.Resources.关闭02;
            }

            /// <summary>
            /// 同步已上传的配置
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void btnTb_Click(object sender, EventArgs e)
            {
                // Fetches uploaded configurations for EventId with a GET. On confirmation in
                // SelTb, both background names are re-read from the INI and the screen reloads. An
                // empty reply shows a message instead.
                ExcucanUse = false;
                var getUrl = OAuthBase.BuildUri("/event/GetUploadExpAppConfig.ashx?eid=" + EventId);
                var configText = SignIn.Framework.Helper.HttpHelper.GetUrlContent(getUrl, HttpMethod.Get);

                if (!string.IsNullOrEmpty(configText))
                {
                    var selTbForm = new SelTb(configText, this);
                    if (selTbForm.ShowDialog(this) == DialogResult.OK)
                    {
                        var welImageName = IniHelper.IniReadValueDefault(IniConfigWelSectionName, IniConfigBgImageKeyName, ExpConfPath);
                        WelcomeScreenBgImageName = welImageName;
                        var sessionSignBgName = IniHelper.IniReadValueDefault(IniConfigSignInSectionName, IniConfigBgImageKeyName, ExpConfPath);
                        SignInScreenBgImageName = sessionSignBgName;
                        SafeSetSrceen();
                    }
                }
                else
                {
                    MessageBox.Show(@"尚未上传同步数据");
                }
                ExcucanUse = true;
            }

            /// <summary>
            /// 返回欢迎屏或签到屏
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void btnSrcWel_Click(object sender, EventArgs e)
            {
                // Ignored in edit mode. Stops any countdown, shows welcome with cleared fields,
                // and on a real click (non-null sender) reopens the last overlay.
                if (IsEditState)
                {
                    return;
                }
                btnSrcWel.Text = GoBackTitle;
                _ifBackOver = true;

                _activedScreenType = ScreenTypes.WelcomeScreen;

                SafeSetSrceen();
                ShowDisplayInfo("");

                    if (sender != null)
                    {
                        ShowLastActivedControl();
                    }

            }

            /// <summary>
            /// 收缩工具箱
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void btnTopShrink_Click(object sender, EventArgs e)
            {
                // Tag false means expanded: a click collapses the bar to the 41-pixel shrink
                // strip, the next restores 128. Tag is flipped each time.
                if (btnTopShrink.Tag == null)
                {
                    btnTopShrink.Tag = false;
                }
                var isShowTool = (bool)btnTopShrink.Tag;

                if (isShowTool)
                {
                    panelTools.Height = 128;
                    btnTopShrink.Image = Properties.Resources.btnTopShrinkIcon1;
                }
                else
                {
                    panelTools.Height = 41;
                    btnTopShrink.Image = Properties.Resources.btnTopShrinkIcon2;
                }
                btnTopShrink.Tag = !isShowTool;
            }

            /// <summary>
            /// 切换显示等待界面
            /// </summary>
            /// <param name="isShow"></param>
            internal void ShowOrHideWaiting(bool isShow)
            {
                panelShowProgress.Visible = isShow;
            }

            /// <summary>
            /// 隐藏签到文字
            /// </summary>
            /// <param name="isShow"></param>
            internal void ShowOrHideText(bool isShow)
            {
                // Only labels change; pictures and panels stay visible.
                _panelStage.BeginUpdate();
                foreach (Control control in _panelStage.Controls)
                {
                    if (control is Label)
                    {
                        control.Visible = isShow;
                    }
                }
                _panelStage.EndUpdate();
            }

            /// <summary>
            /// Null, empty or non-integer input gives 0; "42" gives 42 and "4.2" gives 0.
            /// </summary>
            internal static int SafeGetInt(object obj)
            {
                int res = 0;
                if (obj != null && !string.IsNullOrEmpty(obj.ToString()))
                {
                    int.TryParse(obj.ToString(), out res);
                }

                return res;
            }

            private int _mouseLeaveSeconds = 0;
            /// <summary>
            /// At the 1000 ms interval the menu hides on the second tick after the mouse leaves,
            /// about two seconds; a re-entry resets the counter.
            /// </summary>
            private void timerHideMenu_Tick(object sender, EventArgs e)
            {
                _mouseLeaveSeconds++;
                if (_mouseLeaveSeconds > 1)
                {
                    HideSignInScreenSettingMenu();
                }
            }

            #region 签到屏设置菜单

            private void btnSignInSetting_Click(object sender, EventArgs e)
            {
                ShowSignInScreenSettingMenu();
            }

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
                _mouseLeaveSeconds = 0;
                timerHideMenu.Enabled = true;
            }

            private void StopHideMenuTimer()
            {
                _mouseLeaveSeconds = 0;
                timerHideMenu.Enabled = false;
            }

            /// <summary>
            /// Cancels any pending hide. The menu sits one tab width right of the toolbar's left
            /// edge, overlapping its bottom by 5 pixels. The menu's own buttons also call this on
            /// MouseEnter, so moving from the tab into the menu keeps it open.
            /// </summary>
            private void ShowSignInScreenSettingMenu()
            {
                StopHideMenuTimer();
                if (!tableLayoutPanelMenu.Visible)
                {
                    tableLayoutPanelMenu.Location = new Point(
                        panelTools.Location.X + btnWelcomeSrc.Width,
                        panelTools.Bottom-5);
                    tableLayoutPanelMenu.Visible = true;
                    tableLayoutPanelMenu.BringToFront();
                }

            }

            private void HideSignInScreenSettingMenu()
            {
                tableLayoutPanelMenu.Visible = false;
                // Also restores the tab's normal image.
                btnSignInSetting.BackgroundImage = Properties.Resources.btnSignInSetting;
            }
            /// <summary>
            /// The base handler runs first; message 528 then triggers HideFloatLayer.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                if (m.Msg == 528)
                {
                    HideFloatLayer();
                }
            }
            private void HideFloatLayer()
            {
                StopHideMenuTimer();
                // The menu bounds are converted to screen coordinates to compare with
                // MousePosition, and the menu is hidden only when the cursor is outside it.
                if (!tableLayoutPanelMenu.RectangleToScreen(tableLayoutPanelMenu.ClientRectangle).Contains(MousePosition))
                {
                    HideSignInScreenSettingMenu();
                }
            }

            #endregion

            #region 手动签到屏设置

            /// <summary>
            /// Only offers to save the current screen; the screen is not switched.
            /// </summary>
            private void btnKeyboardSetting_Click(object sender, EventArgs e)
            {
                if (IfNeedSave())
                {
                    if (MessageBox.Show(@"是否要保存当前屏幕配置信息？", @"提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SaveConfToIni();
                    }
                }
            }
            #endregion

            #region 自助签到屏
            /// <summary>
            /// Same as the manual sign-in entry: offers to save and nothing more.
            /// </summary>
            private void btnScanQrcodeSetting_Click(object sender, EventArgs e)
            {
                if (IfNeedSave())
                {
                    if (MessageBox.Show(@"是否要保存当前屏幕配置信息？", @"提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SaveConfToIni();
                    }
                }

            }
            #endregion
            #endregion
        }

    #endregion
}
