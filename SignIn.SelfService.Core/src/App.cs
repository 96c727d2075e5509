/*
 * Holds the self-service client's process-wide state in one static class. Run is the single entry
 * point: it configures logging, creates the in-memory cache, validates the start arguments, makes
 * the app exit when its owner process exits, maps resource visitors to file extensions, and then
 * builds the authentication state. Other code reads the authentication state through IsNeedLogin
 * and WorkModeType. It also moves the work state through ChangeWorkState, which raises
 * WorkStateChanged. Errors are reported through the AppException event.
 */
using log4net.Config;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework;
using SignIn.Framework.Cache;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Business;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Entites;
using SignIn.SelfService.Core.EventArgs;
using SignIn.SelfService.Core.Exceptions;
using SignIn.SelfService.Core.LocalResouceVisitors;
using SignIn.SelfService.Core.Monitors;
using SignIn.SelfService.Core.ViewInterfaces;

namespace SignIn.SelfService.Core
{
    public static class App
    {
        /// <summary>
        /// Set by the first Run call and never cleared, so later Run calls return before any
        /// initialization after the cache is created.
        /// </summary>
        private static Boolean _running = false;

        #region Properties

        public static String SignInServiceAddress { get; private set; }
        /// <summary>
        /// Returns null until InitStartArgs has created the monitor.
        /// </summary>
        public static Process OwnerProcess
        {
            get
            {
                if (OwnerProcessStatusMonitor != null)
                {
                    return OwnerProcessStatusMonitor.OwnerProcess;
                }
                return null;
            }
        }

        public static ProcessStatusMonitor OwnerProcessStatusMonitor { get; private set; }
        public static string LocalWebServiceAddress { get; set; }
        public static Screen WorkingScreen { get; set; }
        public static ILocalWebServiceView LocalWebView { get; set; }
        public static Form FormMain { get; set; }

        #endregion Properties

        #region Lifecycle

        /// <summary>
        /// Start arguments are validated before the authentication state is built, so bad arguments
        /// throw before any authentication work is done.
        /// </summary>
        public static void Run(StartArguments startArgs)
        {
            XmlConfigurator.Configure(); // log config
            DefaultCache = new InMemoryCache();

            if (_running)
            {
                return;
            }
            _running = true;

            InitStartArgs(startArgs);
            InitResourceVisitors();

            // In edit mode the authentication state is built from the current app config returned
            // by the helper. Otherwise it is built from the access code passed at startup.
            if (startArgs.IsEditMode)
            {
                AuthStateMananger = new AuthStateMananger(SignInServiceApiHelper.Default.GetCurrentAppConfig());
            }
            else
            {
                AuthStateMananger = new AuthStateMananger(startArgs.AuthAccessCode);
            }
        }

        #endregion Lifecycle

        #region 启动参数

        /// <summary>
        /// Closes the application when the watched owner process ends, so the client does not
        /// outlive it.
        /// </summary>
        private static void OwnerProcess_Exited(Object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Throws InvalidStartArgumentException on the first failed check. Nothing is stored in
        /// SignInServiceAddress or IsEditMode unless every check passes.
        /// </summary>
        private static void InitStartArgs(StartArguments startArgs)
        {
            if (startArgs == null)
            {
                throw new InvalidStartArgumentException();
            }

            if (String.IsNullOrEmpty(startArgs.SignInServiceAddress))
            {
                throw new InvalidStartArgumentException("SignInServiceAddress", SR.GetResource("无效的签到服务地址！"));
            }

            // Ids 0 through 4 are rejected outright, before any process lookup.
            if (startArgs.OwnerProcessId < 5)
            {
                throw new InvalidStartArgumentException("OwnerProcessId", SR.GetResource("无效的签到服务进程！"));
            }

            // The monitor must exist before the next check, because OwnerProcess reads it. A null
            // OwnerProcess means the monitor could not expose the process for this id.
            OwnerProcessStatusMonitor = new ProcessStatusMonitor(startArgs.OwnerProcessId);
            OwnerProcessStatusMonitor.OwnerProcessExited += OwnerProcess_Exited;
            if (OwnerProcess == null)
            {
                throw new InvalidStartArgumentException("OwnerProcessId", SR.GetResource("无效的签到服务进程！"));
            }

            SignInServiceAddress = startArgs.SignInServiceAddress;
            IsEditMode = startArgs.IsEditMode;
            // Points the service helper at the validated address so that later calls go to it.
            QDServiceHelper.SetServiceBaseUrl(SignInServiceAddress);
        }

        #endregion 启动参数

        #region 资源访问

        /// <summary>
        /// Maps text and image extensions to the default visitors. The template files named in
        /// TemplateFileNames get their own visitor.
        /// </summary>
        private static void InitResourceVisitors()
        {
            ResourceVisitorMananer.RegistResourceVisitor(new DefaultTextFilesVisitor(), new[] { ".html", ".htm", ".js", ".css" });
            ResourceVisitorMananer.RegistResourceVisitor(new DefaultImageFilesVisitor(), new[] { ".jpg", ".png", ".gif", ".woff", ".ttf", ".svg", ".mp3" });
            ResourceVisitorMananer.RegistSpecifiedFileResourceVisitor(new TemplateFilesVisitor(), TemplateFileNames.AllTemplateNames);
        }

        #endregion 资源访问

        #region 认证状态tracer

        public static Boolean IsNeedLogin
        {
            get
            {
                // Reports that login is needed while no authentication state exists, for example
                // before Run has completed.
                return AuthStateMananger == null || AuthStateMananger.NeedLogin;
            }
        }

        public static bool IsEditMode { get; set; }

        /// <summary>
        /// Throws instead of returning a default, so callers must be authenticated first.
        /// </summary>
        public static MachineUseModeType WorkModeType
        {
            get
            {
                if (AuthStateMananger == null)
                {
                    throw new InvalidOperationException(SR.GetResource("请先登录！"));
                }
                if (AuthStateMananger.AuthorizationInfo == null)
                {
                    throw new InvalidOperationException(SR.GetResource("无效的授权信息！"));
                }
                return AuthStateMananger.AuthorizationInfo.MachineUseMode;
            }
        }

        public static AuthStateMananger AuthStateMananger { get; private set; }

        #endregion 认证状态tracer

        #region 运行状态

        public static RunFrameworkManager RunFrameworkManager => RunFrameworkManager.Default;

        public static void ChangeTemplate(ScreenViewTemplateInfo template)
        {
        }

        public static WorkState ActivedState { get; private set; }

        /// <summary>
        /// Setting the state it already has does nothing. Only a real change raises the event,
        /// which passes the previous and new states, e.g. Idle to SignInInput.
        /// </summary>
        public static void ChangeWorkState(WorkState state)
        {
            if (ActivedState != state)
            {
                WorkState previousState = ActivedState;
                ActivedState = state;
                // The sender is null because the class is static.
                WorkStateChanged?.Invoke(null, new WorkStateChangedEventArgs(previousState, state));
            }
        }

        public static event EventHandler<WorkStateChangedEventArgs> WorkStateChanged;

        /// <summary>
        /// True only in the sign-in input state while the framework is not suspended.
        /// </summary>
        public static Boolean CanSignIn => (ActivedState == WorkState.SignInInput && !ApplicationFramework.Suspended);

        #endregion 运行状态

        #region 内存快照

        public static String MemoryUrl { get; set; }

        public static WorkState MemoryWorkState { get; set; }

        public static TemplateType MemoryTemplateType { get; set; }

        public static Int64 MemoryTemplateId { get; set; }

        public static string MemoryJsonScreen { get; set; }

        #endregion 内存快照

        #region 异常处理

        public static event EventHandler<AppExceptionEventArgs> AppException;

        /// <summary>
        /// With no AppException subscribers the exception is dropped without any report.
        /// </summary>
        public static void HandleAppException(Exception ex, String errTitle = "")
        {
            if (AppException != null)
            {
                AppException(null, new AppExceptionEventArgs(ex, errTitle));
            }
        }

        #endregion 异常处理

        #region  Utilities

        /// <summary>
        /// A negative value means the setting has not been read yet. After the first read the field
        /// holds 0 or more, so the config is read only once.
        /// </summary>
        private static int _videoId = -1;
        public static Int32 VideoInputDeviceId
        {
            get
            {
                if (_videoId < 0)
                {
                    string setting = ConfigurationManager.AppSettings["videoDeviceId"];
                    Int32 videoId;
                    // The setting "3" gives 3. A missing, non-numeric or negative value such as
                    // "-1" falls back to device 0.
                    if (!String.IsNullOrEmpty(setting) && int.TryParse(setting, out videoId) && videoId >= 0)
                    {
                        _videoId = videoId;
                    }
                    else
                    {
                        _videoId = 0;
                    }
                }
                return _videoId;
            }
        }

        public static ICache DefaultCache { get; private set; }

        #endregion  Utilities
    }
}
