/*
 * Holds the application's process-wide state as static members and runs startup. Run configures
 * logging and global exception and power/session handlers, launches the companion platform process
 * in the background, and creates the running parameters before anything reads them. The current
 * user, event, spot, distribution rule and wall each change through a setter or a Change method
 * that keeps related state consistent and raises a local event. Most changes are also broadcast
 * through Notify to two dispatchers. Shared dictionaries cover suspension messages, card lookups
 * and running background-worker counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SignIn.Framework.BusinessResourceLock;
using SignIn.Framework.Cache;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.EventArgs;
using SignIn.Framework.EventAuth;
using SignIn.Framework.EventDispatch;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using SignIn.Framework.Win32;
using SignIn.Entity.Predistribution;
using SignIn.Common.Extensions;
using SignIn.Common.Enums;

namespace SignIn.Framework
{
    public static class ApplicationFramework
    {
        public static readonly  object DataSynchLocker = new object();
        /// <summary>
        /// Resolved once from the AppDomain base directory when the class is first initialized.
        /// </summary>
        public static readonly string PluginsRootDirectoryName  = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins");

        public static EventFieldAuthorizer EventFieldAuthorizer { get; private set; }

        public static UserEventAuthorizer UserEventAuthorzier { get; private set; }

        public static UserEventDataAuthorzier UserEventDataAuthorzier { get; private set; }

        public static IEventCanSignInJoinCounter EventCanSignInJoinCounter { get; set; }

        public static EventFaceAuthorzier EventFaceAuthorzier { get; set; }


        /// <summary>
        /// 设置：差异数据同步器
        /// </summary>
        public static IEventDiffDataSynchronizer EventDiffDataSynchronizer { get; set; }

        /// <summary>
        /// 设置：会议全量高低数据同步器
        /// </summary>
        public static IEventDataSynchronizer EventDataSynchronizer { get; set; }

        /// <summary>
        /// 设置：会议图片下载器
        /// </summary>
        public static IEventImageDownloader EventImageDownloader { get; set; }

        #region 应用程序 挂起/激活 逻辑

        #region 挂起信息 暂时应用于 执行人员分配(未完成完全或者已超出签到限制) / 远端设备同步更新功能时

        /// <summary>
        /// Maps a caller's key to its warning message; access is serialized by locking on this
        /// dictionary.
        /// </summary>
        private static readonly IDictionary<string, string> SuspendInfo = new Dictionary<string, string>();

        public static string SuspendMessage { get; private set; }

        public static bool Suspended { get; private set; }
        
        /// <summary>
        /// Blocks a new suspension while another key holds a non-empty message, throwing with that
        /// message instead; the same key can overwrite its own message. An empty warnMessage is
        /// stored but never blocks other keys.
        /// </summary>
        public static void SuspendOnByMessage(string keyId, string warnMessage)
        {
            lock (SuspendInfo)
            {
                var otherMessages = SuspendInfo.Where(t => !string.IsNullOrEmpty(t.Value) && t.Key != keyId).Select(t => t.Value).ToList();
                if (otherMessages.Any())
                    throw new SignInBaseException(otherMessages[0]);
                SuspendInfo[keyId] = warnMessage;
                SuspendMessage = warnMessage;
                Suspended = true;
            }
        }

        /// <summary>
        /// Clears the public state only when the key was registered; an unknown key changes
        /// nothing.
        /// </summary>
        public static void SuspendOff(string keyId)
        {
            lock (SuspendInfo)
            {
                if (SuspendInfo.ContainsKey(keyId))
                {
                    SuspendInfo.Remove(keyId);
                    SuspendMessage = "";
                    Suspended = false;
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// 设置签到通知是都发送到大屏/外屏
        /// </summary>
        public static bool IsSendSignInResultToExtScreen { get; set; }

        public static bool IsShowClientSignInResult { get; set; }

        /// <summary>
        /// 签到成功后是否开闸机
        /// </summary>
        public static bool IsSignInSuccessOpenWingGate { get; set; }

        /// <summary>
        /// 验证通过后需要开闸，默认开闸闸机IP地址
        /// </summary>
        public static string DefaultWingGateIpAddress { get; set; }

        /// <summary>
        /// 分页历史签到记录每页显示记录数量
        /// </summary>
        public static int PageSize { get; set; }

        /// <summary>
        /// 定制组件名称
        /// </summary>
        public static string SelfService { get; set; }

        /// <summary>
        /// 首次进入名片设计模式提示确认
        /// </summary>
        public static bool IsShowedCardDesignNoviceBoot { get; set; }

        /// <summary>
        /// 默认的签到数据有更新记录器
        /// </summary>
        /// <remarks>
        /// 目前SignIn.BASE.Core通用数据访问对象使用
        /// </remarks>
        public static IJoinModifyLogRecorder DefaultJoinModifiedLogRecorder { get; set; }

        /// <summary>
        /// 应用程序缓存是否优先
        /// </summary>
        /// <remarks>
        /// 目前启用缓存的场合：
        /// 1. 上传文件签名、上传文件获取
        /// 2. 通用数据访问
        /// </remarks>
        private static bool _caching;

        public static bool Caching
        {
            get
            {
                // The system setting overrides the stored flag, so this reads CurrentParameter and
                // depends on Run having assigned it.
                if (CurrentParameter.SystemSetting.DisabledCache) return false;
                return _caching;
            }
            set
            {
                _caching = value;
            }
        }


        /// <summary>
        /// Holds one object per card code with no expiry, so it lives for the whole process.
        /// </summary>
        private static readonly Dictionary<string, object> CardCheckCache = new Dictionary<string, object>();

        public static object GetCacheCard(string code)
        {
            // Null or empty codes are never cached, so they always miss.
            if (string.IsNullOrEmpty(code)) return null;
            if (CardCheckCache.ContainsKey(code))
            {
                return CardCheckCache[code];
            }

            return null;
        }

        /// <summary>
        /// A repeated code overwrites the earlier value; a null or empty code is ignored.
        /// </summary>
        public static void SetCacheCard(string code, object data)
        {
            if (string.IsNullOrEmpty(code)) return;
            if (CardCheckCache.ContainsKey(code))
            {
                CardCheckCache[code] = data;
            }
            else
            {
                CardCheckCache.Add(code, data);
            }
        }

        public static Action<Exception> ExceptionHandler { get; set; }

        public static ProgressReporter ProgressReporter { get; set; }

        public static Form FormMain { get; set; }

        /// <summary>
        /// Logging is configured first so that later startup failures can be logged.
        /// CurrentParameter is assigned before SwitchLanguage and before any Caching read, because
        /// both read its SystemSetting.
        /// </summary>
        public static void Run()
        {
            #region 初始化日志系统和异常处理

            log4net.Config.XmlConfigurator.Configure();
            // Routes UI-thread exceptions to Application_ThreadException instead of the default
            // error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Microsoft.Win32.SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            Microsoft.Win32.SystemEvents.SessionEnding += SystemEvents_SessionEnding;
            #endregion

            #region 启动签到平台进程

            // Runs on a BackgroundWorker, so Run continues without waiting for the platform
            // process.
            StartPlatformProcess();

            #endregion

            #region 系统参数初始化

            // Assigning through the property raises OnRunningParameterChanged for any subscriber
            // already attached.
            CurrentParameter = new RunningParameter();

            GetSignInCountFont();

            AppStatus = AppStatus.Running;
            AppStartTime = DateTime.Now;
            IsSendSignInResultToExtScreen = true;
            IsShowClientSignInResult = false;
            IsSignInSuccessOpenWingGate = false;
            DefaultWingGateIpAddress = "";
            
            SR.SwitchLanguage(CurrentParameter.SystemSetting.LanguageKey);
            // Only the exact string "1" turns on local mode; a missing key or any other value
            // leaves it off.
            IsLocalModel = ConfigurationManager.AppSettings["IsLocalModel"] == "1";

            #endregion
        }

        #region 加载字体

        /// <summary>
        /// 安装签到计数字体
        /// </summary>
        private static void TryInstallFont()
        {
            // Installs the font into the Windows fonts directory only when it is absent there. It
            // copies the file from the startup path, registers it, broadcasts a font change and
            // records it in the fonts profile section. Any failure is logged and a warning is
            // shown.
            try
            {
                string font = Path.Combine(Path.Combine(Environment.GetEnvironmentVariable("windir"), "fonts"), "advent_light.ttf");
                if (!File.Exists(font))
                {
                    File.Copy(Path.Combine(System.Windows.Forms.Application.StartupPath, "advent_light.ttf"), font);
                    Win32Methods.AddFontResource(font);
                    Win32Methods.SendMessage(HWND_BROADCAST, WM_FONTCHANGE, 0, 0);
                    Win32Methods.WriteProfileString("fonts", "advent(TrueType)", "advent_light.ttf");
                    Common.Logger.Info(SR.GetResource("签到计数字体安装成功！"));
                }
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
                MessageBox.Show(SR.GetResource("加载签到计数字体失败，使用系统默认字体！"), SR.GetResource("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Standard Win32 values: the font-change message and the handle that broadcasts a message
        /// to all top-level windows.
        /// </summary>
        private const int WM_FONTCHANGE = 0x001D;
        private const int HWND_BROADCAST = 0xFFFF;

        public static PrivateFontCollection SignInCountFontCollection { get; set; }

        /// <summary>
        /// Loads the counter font from the application directory into a private collection without
        /// installing it system-wide. A missing file leaves SignInCountFontCollection unchanged and
        /// shows no warning.
        /// </summary>
        public static void GetSignInCountFont()
        {
            try
            {
                string font = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "advent_light.ttf");
                if (File.Exists(font))
                {
                    SignInCountFontCollection = FontHelper.GetFontCollectionFromFontFile(font);
                }
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
                MessageBox.Show(SR.GetResource("加载签到计数字体失败，使用系统默认字体！"), SR.GetResource("警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
        #region handle run time exception
        /// <summary>
        /// Handles exceptions on any thread: it logs them with the terminating flag, forwards them
        /// to ExceptionHandler when one is set, and asks SystemHelper to clear memory on
        /// out-of-memory.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            //异常上报
            Common.Logger.Error(new Exception(String.Format(SR.GetResource("[Unhandled]出现未处理异常，IsTerminating:{0},异常：{1}"), e.IsTerminating, e.ExceptionObject)));

            if (ExceptionHandler != null) ExceptionHandler((Exception)e.ExceptionObject);

            if (e.ExceptionObject is OutOfMemoryException)
            {
                SystemHelper.ClearMemory();
            }
        }

        /// <summary>
        /// Handles UI-thread exceptions the same way as the AppDomain handler: log, forward to
        /// ExceptionHandler, clear memory on out-of-memory.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            //异常上报
            Common.Logger.Error(e.Exception);

            if (ExceptionHandler != null) ExceptionHandler(e.Exception);

            if (e.Exception is OutOfMemoryException)
            {
                SystemHelper.ClearMemory();
            }
        }

        #region 应用程序异常关闭事件处理
        /// <summary>
        /// Reacts only to a system shutdown, not to a logoff. It marks the app as stopping before
        /// notifying listeners, so they see the Stopping status, then clears the cache and exits.
        /// </summary>
        private static void SystemEvents_SessionEnding(object sender, Microsoft.Win32.SessionEndingEventArgs e)
        {
            if (e.Reason == Microsoft.Win32.SessionEndReasons.SystemShutdown)
            {
                AppStatus = AppStatus.Stopping;
                Notify<System.EventArgs>("SystemShutdown", new System.EventArgs());
                DefaultCache.Clear();
                Application.Exit();
            }
        }

        private static void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
        {
            // Shuts down only when the machine suspends while running on battery; a suspend on
            // mains power is ignored.
            if (SystemInformation.PowerStatus.PowerLineStatus == PowerLineStatus.Offline && e.Mode == Microsoft.Win32.PowerModes.Suspend)
            {
                AppStatus = AppStatus.Stopping;
                Notify<System.EventArgs>("SystemShutdown", new System.EventArgs());
                DefaultCache.Clear();
                Application.Exit();
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 应用程序模式：本地模式、联网模式
        /// </summary>
        public static bool IsLocalModel { get; private set; }


        /// <summary>
        /// 当前引用程序对象
        /// </summary>
        public static SignIn.Entity.AppConfig App { get; set; }



        #region App Parameter and Status

        public static event EventHandler<SignInDeviceChangedEventArgs> DeviceChanged;

        private static SignIn.Entity.CLSignInDevice _currentDevice;
        /// <summary>
        /// Every assignment raises DeviceChanged with a null sender, even when the same device is
        /// assigned again.
        /// </summary>
        public static SignIn.Entity.CLSignInDevice CurrentDevice
        {
            get { return _currentDevice; }
            set
            {
                _currentDevice = value;
                if (DeviceChanged != null) DeviceChanged(null, new SignInDeviceChangedEventArgs(_currentDevice));
            }
        }

        public static event EventHandler<OnlineUserChangedEventArgs> UserOnlineInfoChanged;

        private static OnlineUserInfo _currentUser;

        public static OnlineUserInfo CurrentUser
        {
            get { return _currentUser; }
            set
            {
                _currentUser = value;
                OnUserOnlineInfoChanged(new OnlineUserChangedEventArgs(value));
            }
        }

        /// <summary>
        /// Rebuilds the user authorizer only when a logged-in user is present, otherwise clears it,
        /// and then raises UserOnlineInfoChanged. Event admin roles are applied to the authorizer
        /// only in RefreshUserEventAuthorzier.
        /// </summary>
        private static void OnUserOnlineInfoChanged(OnlineUserChangedEventArgs args)
        {
            if (args.CurrentUser != null && args.CurrentUser.LoginUser != null)
            {
                UserEventAuthorzier = new UserEventAuthorizer(args.CurrentUser.LoginUser);
            }
            else
            {
                UserEventAuthorzier = null;
            }

            if (UserOnlineInfoChanged != null)
                UserOnlineInfoChanged(null, args);
        }

        public static event EventHandler<RunningParameterChangedEventArgs> OnRunningParameterChanged;

        private static RunningParameter _currentParameter;

        /// <summary>
        /// Every assignment raises OnRunningParameterChanged with the new value.
        /// </summary>
        public static RunningParameter CurrentParameter
        {
            get { return _currentParameter; }
            set
            {
                _currentParameter = value;
                if (OnRunningParameterChanged != null)
                {
                    OnRunningParameterChanged(null, new RunningParameterChangedEventArgs(_currentParameter));
                }
            }
        }

        public static SignIn.Entity.CLEvent CurrentEvent { get; private set; }

        public static event EventHandler<CurrentEventChangedEventArgs> CurrentEventChanged;

        /// <summary>
        /// Raises the local event first, then broadcasts "CurrentEventChanged" through both
        /// dispatchers.
        /// </summary>
        private static void OnCurrentEventChanged(CurrentEventChangedEventArgs args)
        {
            if (CurrentEventChanged != null)
            {
                CurrentEventChanged(null, args);
            }
            Notify("CurrentEventChanged", args);
        }

        /// <summary>
        /// For a temporary event only CurrentEvent is replaced: spot, rule, authorizers and
        /// notifications stay as they were. Otherwise the spot and rule are cleared when the event
        /// id changes or either side is null. Then the authorizers are rebuilt for the new event
        /// and the change is broadcast with both events.
        /// </summary>
        public static void ChangeCurrentEvent(SignIn.Entity.CLEvent currentEvent)
        {
            var oldEvent = CurrentEvent;
            CurrentEvent = currentEvent;
            if (currentEvent != null && currentEvent.IsTemp) return;
            //切换会议清除已选签到点
            if (ActivedSpot != null)
            {
                if (oldEvent == null || currentEvent == null ||
                    oldEvent.EventId != currentEvent.EventId)
                {
                    // Runs after CurrentEvent is replaced; passing null skips the event-ownership
                    // check in ChangeActivedSpot.
                    ChangeActivedSpot(null);
                }
            }
            if (oldEvent == null || currentEvent == null || oldEvent.EventId != currentEvent.EventId)
            { 
                ChangeDistributeRule(null);
            }
            RefreshUserEventAuthorzier(currentEvent);

            OnCurrentEventChanged(new CurrentEventChangedEventArgs(currentEvent, oldEvent));
        }

        /// <summary>
        /// Field and face authorizers are created even for a null event. The data authorizer is
        /// null in that case. Admin roles are applied only when a user authorizer exists.
        /// </summary>
        private static void RefreshUserEventAuthorzier(SignIn.Entity.CLEvent currentEvent)
        {
            EventFieldAuthorizer = new EventFieldAuthorizer(currentEvent);
            EventFaceAuthorzier = new EventFaceAuthorzier(currentEvent);
            UserEventDataAuthorzier = currentEvent == null ? null : new UserEventDataAuthorzier(currentEvent);

            if (UserEventAuthorzier != null)
            {
                UserEventAuthorzier.ApplyEventAdminRoles(currentEvent);
            }
        }

        public static SignIn.Entity.CLSpot ActivedSpot { get; private set; }

        public static event EventHandler<CurrentSpotChangedEventArgs> CurrentSpotChanged;

        /// <summary>
        /// A non-null spot must belong to CurrentEvent or an InvalidOperationException is thrown
        /// and nothing changes. Null is always accepted and clears the spot.
        /// </summary>
        public static void ChangeActivedSpot(SignIn.Entity.CLSpot activedSpot)
        {
            if (activedSpot != null)
            {
                if (CurrentEvent == null || activedSpot.EventId != CurrentEvent.EventId)
                {
                    throw new InvalidOperationException(SR.GetResource("签到点所属会议无效或者此签到点不在会议有效签到点列表中！"));
                }
            }

            var oldSpot = ActivedSpot;
            ActivedSpot = activedSpot;
            OnCurrentSpotChanged(new CurrentSpotChangedEventArgs(activedSpot, oldSpot));
        }

        private static void OnCurrentSpotChanged(CurrentSpotChangedEventArgs args)
        {
            if (CurrentSpotChanged != null)
            {
                CurrentSpotChanged(null, args);
            }

            // Broadcast as "ActivedSpotChanged" after the local CurrentSpotChanged event.
            Notify("ActivedSpotChanged", args);
        }

        public static SignIn.Entity.Sign.SignInfo CurrentSignInfo { get; private set; }

        public static void ChangeCurrentSignInfo(SignIn.Entity.Sign.SignInfo currentSignInfo)
        {
            CurrentSignInfo = currentSignInfo;
        }

        public static DateTime? LastSignActiveTime { get; private set; }


        public static void ChangeLastSignActiveTime(DateTime time)
        {
            LastSignActiveTime = time;
        }

        public static SignIn.Framework.AppStatus AppStatus { get; set; }

        public static DateTime AppStartTime { get; private set; }

        /// <summary>
        /// 0 运行于PC，1 运行于签到机
        /// </summary>
        private static OpenSoftIdentityType _openSoftIdentity = (OpenSoftIdentityType)(-1);

        /// <summary>
        /// Reads the "OpenSoftIdentity" app setting on first access, using -1 as the not-yet-read
        /// marker. Any value other than PC or SelfServiceMachine is replaced by PC and that result
        /// is cached. For example, a setting of 5 gives PC, and later reads skip the configuration.
        /// </summary>
        public static OpenSoftIdentityType OpenSoftIdentity
        {
            get
            {
                if (_openSoftIdentity == (OpenSoftIdentityType)(-1)) _openSoftIdentity = (OpenSoftIdentityType)ConfigurationManager.AppSettings["OpenSoftIdentity"].ToInt(0);
                if (_openSoftIdentity != OpenSoftIdentityType.PC && _openSoftIdentity != OpenSoftIdentityType.SelfServiceMachine) _openSoftIdentity = OpenSoftIdentityType.PC;
                return _openSoftIdentity;
            }
        }

        public static bool IsWorkingBySelfServiceMachine => OpenSoftIdentity == OpenSoftIdentityType.SelfServiceMachine;

        

        #endregion

        /// <summary>
        /// Kills any running platform process and starts a new one, passing this process's id as
        /// its argument. Every exception is swallowed, so a launch failure leaves no trace.
        /// </summary>
        private static void StartPlatformProcess()
        {
            BackgroundWorker platformProcess = new BackgroundWorker();
            platformProcess.DoWork += delegate(object sender, DoWorkEventArgs args)
            {
                try
                {
                    Process signPlatform = Builtin.ExtScreen.GetPlatformProcess();
                    if (signPlatform != null)
                    {
                        signPlatform.Kill();
                    }
                    Process p = new Process();
                    p.StartInfo = SystemHelper.GetExeStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.ExtScreen.SignInPlatformName),
                        Process.GetCurrentProcess().Id.ToString());
                    p.EnableRaisingEvents = true;
                    p.Start();
                }
                catch (Exception)
                {
                }
            };
            platformProcess.RunWorkerAsync();
        }

        /// <summary>
        /// Removes an existing registration of the same handler before adding it, so repeated calls
        /// do not stack. When a control is given, its disposal unregisters the handler.
        /// </summary>
        public static void RegisteHandler(this Control ctrl, object eventKey, EventHandler handler)
        {
            Dispatcher.UnRegistHandler(eventKey, handler);
            Dispatcher.RegistHandler(eventKey, handler);

            if (ctrl != null)
            {
                ctrl.Disposed += (sender, args) =>
                {
                    Dispatcher.UnRegistHandler(eventKey, handler);
                };
            }
        }

        /// <summary>
        /// Same as the non-generic overload, except that an already-disposed control gets no
        /// Disposed hook.
        /// </summary>
        public static void RegisteHandler<TEventArgs>(this Control ctrl, object eventKey, EventHandler<TEventArgs> handler) where TEventArgs : System.EventArgs
        {
            Dispatcher.UnRegistHandler<TEventArgs>(eventKey, handler);
            Dispatcher.RegistHandler<TEventArgs>(eventKey, handler);

            if (ctrl != null && !ctrl.IsDisposed)
            {
                ctrl.Disposed += (sender, args) =>
                {
                    Dispatcher.UnRegistHandler<TEventArgs>(eventKey, handler);
                };
            }
        }

        public static void UnRegistHandler(object eventKey, EventHandler handler)
        {
            Dispatcher.UnRegistHandler(eventKey, handler);
        }

        public static void UnRegistHandler<TEventArgs>(object eventKey, EventHandler<TEventArgs> handler) where TEventArgs : System.EventArgs
        {
            Dispatcher.UnRegistHandler<TEventArgs>(eventKey, handler);
        }

        /// <summary>
        /// Sends to the default dispatcher and then the extend dispatcher; NotifySyn below reaches
        /// only the default one.
        /// </summary>
        public static void Notify<TEventArgs>(object eventKey, TEventArgs args) where TEventArgs : System.EventArgs
        {
            Dispatcher.Notify<TEventArgs>(eventKey, args);
            ExtendDispatcher.Notify<TEventArgs>(eventKey, args);
        }

        public static void NotifySyn<TEventArgs>(object eventKey, TEventArgs args) where TEventArgs : System.EventArgs
        {
            Dispatcher.NotifySyn<TEventArgs>(eventKey, args);
        }

        private static readonly IDispatcher Dispatcher = new DefaultDispatcher();
        private static readonly IDispatcher ExtendDispatcher = new ExtendDispatcher();


        #region 资源锁
        public static readonly IResourceLocker ResourceLocker = new ResourceLocker();
        #endregion


        #region 会议临时分配规则

        public static DistributionRule CurrentDistributionRule { get; private set; }

        /// <summary>
        /// A rule is kept only when a current event exists and the rule's EventId matches it; any
        /// other input clears the rule.
        /// </summary>
        public static void ChangeDistributeRule(DistributionRule rule)
        {
            if (CurrentEvent == null || rule == null)
            {
                CurrentDistributionRule = null;
                return;
            }

            if (CurrentEvent.EventId != rule.EventId)
            {
                CurrentDistributionRule = null;
                return;
            }

            CurrentDistributionRule = rule;
        }
        #endregion

        #region 临时内存缓存

        public static readonly ICache DefaultCache=new InMemoryCache();
        #endregion

        /// <summary>
        /// 注册当前正在执行的的Backgroundworker
        /// </summary>
        /// <param name="id"></param>
        public static void RegisteBackgroundWorker(Guid id)
        {
            lock (WorkingBackgroundWorkers)
            {
                if (!WorkingBackgroundWorkers.ContainsKey(id))
                {
                    WorkingBackgroundWorkers.Add(id, 1);
                }
                else
                {
                    WorkingBackgroundWorkers[id]++;
                }
            }
        }

        /// <summary>
        /// Unregistering an unknown id stores -1. A later register of that id brings it to 0 and
        /// keeps the entry, and HasWorkingBackgroundWorker ignores counts that are not positive.
        /// </summary>
        public static void UnRegisteBackgroundWorker(Guid id)
        {
            lock (WorkingBackgroundWorkers)
            {
                if (!WorkingBackgroundWorkers.ContainsKey(id))
                {
                    WorkingBackgroundWorkers.Add(id, -1);
                }
                else
                {
                    WorkingBackgroundWorkers[id]--;
                    if (WorkingBackgroundWorkers[id] == 0)
                    {
                        WorkingBackgroundWorkers.Remove(id);
                    }
                }
            }
        }

        private static readonly IDictionary<Guid,int> WorkingBackgroundWorkers=new Dictionary<Guid, int>();

        public static bool HasWorkingBackgroundWorker()
        {
            lock (WorkingBackgroundWorkers)
            {
                // True when at least one id has a positive count; zero or negative counts are not
                // treated as running.
                return WorkingBackgroundWorkers.Values.Count(t => t > 0) > 0;
            }
        }

        /// <summary>
        /// First replaces the updater with a newer copy when one is waiting, deleting the old file
        /// before moving the new one into its name. It then checks for pending upgrade work: a
        /// package file, a new package file, or a non-empty unzip directory. It starts the updater
        /// only if both the updater and the permission flag file exist. The updater gets "-v" and
        /// the three-part entry assembly version, for example " -v 2.3.1" for 2.3.1.0. It returns
        /// true only when the updater was started.
        /// </summary>
        public static bool CheckAndStartUpgrade()
        {
            //首先替换升级程序自己
            var possiblePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradeAppNewName);
            if (File.Exists(possiblePath))
            {
                var upgradeAppPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradeAppName);
                File.Delete(upgradeAppPath);
                File.Move(possiblePath, upgradeAppPath);
            }

            var upgradePackagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradePackageName);
            var upgradePackageNewPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradePackageNewName);
            var upgradePackageUnzipDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradePackageUnzipDirName);
            if (File.Exists(upgradePackagePath)
                || File.Exists(upgradePackageNewPath)
                || (Directory.Exists(upgradePackageUnzipDir) && Directory.GetFiles(upgradePackageUnzipDir).Length > 0))
            {
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradeAppName)) && File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.CanUpgradeAppFlagFileName)))
                {
                    Process.Start(SystemHelper.GetExeStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradeAppName), " -v " + System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString(3)));
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same sequence as CheckAndStartUpgrade but with the V2 updater file names; the package,
        /// unzip directory and flag file names are shared.
        /// </summary>
        public static bool CheckAndStartUpgradeV2()
        {
            //首先替换升级程序自己
            var possiblePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradeAppNewNameV2);
            if (File.Exists(possiblePath))
            {
                var upgradeAppPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradeAppNameV2);
                File.Delete(upgradeAppPath);
                File.Move(possiblePath, upgradeAppPath);
            }

            var upgradePackagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradePackageName);
            var upgradePackageNewPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradePackageNewName);
            var upgradePackageUnzipDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradePackageUnzipDirName);
            if (File.Exists(upgradePackagePath)
                || File.Exists(upgradePackageNewPath)
                || (Directory.Exists(upgradePackageUnzipDir) && Directory.GetFiles(upgradePackageUnzipDir).Length > 0))
            {
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradeAppNameV2)) && File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.CanUpgradeAppFlagFileName)))
                {
                    Process.Start(SystemHelper.GetExeStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Builtin.Application.UpgradeAppNameV2), " -v " + System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString(3)));
                    return true;
                }
            }
            return false;
        }


        #region 大屏(墙)

        public static event EventHandler<CurrentWallChangedEventArgs> CurrentWallChanged;

        /// <summary>
        /// 当前大屏(墙)
        /// </summary>
        public static SignIn.Entity.CLWall CurrentWall { get; set; }

        /// <summary>
        /// 当前大屏编号，没有当前大屏时为null
        /// </summary>
        public static string WallId
        {
            // Null when no wall is set; otherwise the wall's _id.
            get { return CurrentWall == null ? null : CurrentWall._id; }
        }

        /// <summary>
        /// Assigning CurrentWall directly does not raise CurrentWallChanged; only this method does.
        /// </summary>
        public static void ChangeCurrentWall(SignIn.Entity.CLWall wall)
        {
            CurrentWall = wall;
            if (CurrentWallChanged != null)
            {
                CurrentWallChanged(null, new CurrentWallChangedEventArgs(wall));
            }
        }

        /// <summary>
        /// 大屏控制端最近发出的指令
        /// </summary>
        public static SignIn.Entity.CLControlItemCmd LatestCmd { get; set; }

        /// <summary>
        /// 全屏显示的大屏窗体
        /// </summary>
        public static Form FullScreen { get; set; }

        #endregion

        #region 数据同步
        public static  bool IsAutoModeDiffSynchTaskPaused { get;set; }

        /// <summary>
        /// 设置：会议数据后台同步器
        /// </summary>
        public static IBackgroundSynchronizer BackgroundSynchronizer { get; set; }

        /// <summary>
        /// 数据下载成功，上锁前等待的秒数
        /// </summary>
        public static int DownloadSuccessedPreLockWaitSeconds { get; set; }

        /// <summary>
        /// 数据下载成功，上锁后等待的秒数
        /// </summary>
        public static int DownloadSuccessedPostLockWaitSeconds { get; set; }


        #endregion
    }

}
