/*
 * Serves as the page-side bridge for the embedded Chromium browser. The page's scripts call its
 * public methods to navigate, log in, configure the machine, edit templates, sign people in and
 * print badges. It answers by building script strings and running them through ExecScript, which
 * drives the page's pop, engine and model helpers. Service calls run on BackgroundWorker
 * instances, and their completion handlers then navigate or show messages. Shared state lives in
 * App (work state, remembered URL and state, authorization) and in _templateManager, which
 * InitRuntimeSetting or SaveMachineSignInConfig must create before the page, editing or result
 * methods use it. Application-wide monitors wired in the constructor switch pages on idle,
 * network, WeChat-result and exception events, and each print task keeps the application suspended
 * until PrintJoinComplate releases it.
 */
using Newtonsoft.Json;
using SignIn.Cef;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Monitors;
using SignIn.SelfService.Core.Business;
using SignIn.SelfService.Core.Business.PrintTicket;
using SignIn.SelfService.Core.Cache;
using SignIn.SelfService.Core.Components;
using SignIn.SelfService.Core.Entites;
using SignIn.SelfService.Core.Entites.Requests;
using SignIn.SelfService.Core.Helper;
using SignIn.SelfService.Core.Monitors;
using SignIn.SelfService.Core.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SignIn.SelfService.Core
{
    /// <summary>
    /// 注入到Cef浏览器的对象，也就是JS获取后台进行交互的对象
    /// </summary>
    [ComVisible(true)]
    public class CefScreenViewBound : AbstractSupportLocalCookieCefJsProxy,
        IWebScreenView, ILocalWebServiceView,ILocalEditView
    {
        #region 变量声明初始化
        /// <summary>
        /// Browser control that every page load, script call and modal dialog in this class goes
        /// through.
        /// </summary>
        private readonly UcCefBrowser _cefBrowser;
        /// <summary>
        /// Queue of pending badge print tasks; its confirm-view event starts the suspend and
        /// confirm step of the print flow.
        /// </summary>
        private readonly PrintTicketManager _printTicketManager;
        /// <summary>
        /// Not readonly: it is rebuilt from the current event on every InitRuntimeSetting and
        /// SaveMachineSignInConfig. Methods that read FilePathManager, TemplateRemoteMangager or
        /// TemplateEidtScreenManager depend on one of those having run.
        /// </summary>
        private TemplateManager _templateManager;
        /// <summary>
        /// Set only when the current template shows a WeChat component for the active work mode,
        /// otherwise null; InitWxSignInQrCodeManager replaces it and moves the refresh handler to
        /// the new instance.
        /// </summary>
        private WxSignInQrCodeImageManager _wxSignInManager;
        /// <summary>
        /// Assigned only in edit mode by InitRuntimeSetting; SetFontStyle, SetForeColor and
        /// SetContentStyle call through it.
        /// </summary>
        private RightMenuManager _rightMenuManager;
        /// <summary>
        /// 扫码签到异步Worker
        /// </summary>
        private readonly BackgroundWorker _doSignInWorker = new BackgroundWorker { WorkerReportsProgress = true };
        /// <summary>
        /// 打印胸牌异步Worker
        /// </summary>
        private readonly BackgroundWorker _doPrintWorker = new BackgroundWorker { WorkerReportsProgress = true };
        /// <summary>
        /// 保存屏幕异步操作Worker
        /// </summary>
        private readonly BackgroundWorker _doSaveScreenWorker = new BackgroundWorker { WorkerReportsProgress = true };

        /// <summary>
        /// Takes the browser that hosts the page and passes the name "signin" to the base class;
        /// the scripts this class injects call back through that same name.
        /// </summary>
        public CefScreenViewBound(UcCefBrowser cefBrowser)
            : base(cefBrowser, "signin", "")
        {
            this._cefBrowser = cefBrowser;
            #region 初始化管理器
            // The confirm-view handler must be attached here so that the first print task added by
            // ShowSignInResultHtmlView already reaches the page.
            this._printTicketManager = new PrintTicketManager();
            this._printTicketManager.ShowingPrintTaskConfirmView += _printTicketManager_ShowingPrintTaskConfirmView;
            #endregion

            #region 签到相关Worker
            // Each worker gets its DoWork and completion handlers once here; later calls only
            // start them with RunWorkerAsync, guarded by IsBusy, because a BackgroundWorker throws
            // if it is started while still busy.
            this._doSignInWorker.DoWork += _doSignInWorker_DoWork;
            this._doSignInWorker.RunWorkerCompleted += _doSignInWorker_RunWorkerCompleted;

            this._doPrintWorker.DoWork += _doPrintWorker_DoWork;
            this._doPrintWorker.RunWorkerCompleted += _doPrintWorker_RunWorkerCompleted;

            this._doSaveScreenWorker.DoWork += _doSaveScreenWorker_DoWork;
            this._doSaveScreenWorker.RunWorkerCompleted += _doSaveScreenWorker_RunWorkerCompleted;
            #endregion

            #region 监控相关
            // Subscribes this instance to application-wide events, so work-state changes, network
            // changes, idle transitions and WeChat sign-in results all reach this view and can
            // change the page.
            App.WorkStateChanged += App_WorkStateChanged;
            NetworkStatusMonitor.DefaultMonitor.NetworkStateChanged += DefaultMonitor_NetworkStateChanged;
            AppIdleStatusMonitor.DefaultMonitor.EnterIdleState += DefaultMonitor_EnterIdleState;
            AppIdleStatusMonitor.DefaultMonitor.ExitIdleState += DefaultMonitor_ExitIdleState;
            WxSignInResultMonitor.DefaultMonitor.RecivedWxSignInResults += WxSignInResultMonitor_RecivedWxSignInResults;
            #endregion

            // After each page load the idle tracking scripts are injected and the counters
            // refreshed; see _cefBrowser_LoadPageCompleted.
            this._cefBrowser.LoadPageCompleted += _cefBrowser_LoadPageCompleted;
            // Global exceptions, changes in the sign-in join count and the exit of the owning
            // process are routed into page messages or page changes.
            App.AppException += App_Exception;
            App.RunFrameworkManager.JoinCountChanged += JoinCount_Changed;
            App.OwnerProcessStatusMonitor.OwnerProcessExited += OwnerProcessStatusMonitor_OwnerProcessExited;
        }

        /// <summary>
        /// Sends the kiosk to the failure-maintenance page when the owning process exits.
        /// </summary>
        private void OwnerProcessStatusMonitor_OwnerProcessExited(object sender, System.EventArgs e)
        {
            GotoFailureMaintain(SignIn.Framework.Resource.SR.GetResource("会议助手进程异常退出..."));
        }

        #endregion
        #region IScreenView 接口实现
        #region IWebView 接口实现

        /// <summary>
        /// 打开Url指向的网页
        /// </summary>
        /// <param name="url"></param>
        public void LoadPage(string url)
        {
            // Every navigation in this class goes through here; callers usually follow it with
            // App.ChangeWorkState so the recorded state matches the page.
            _cefBrowser.LoadPage(url);
        }

        /// <summary>
        /// 在主线程中执行方法
        /// 如果当前线程是主线程则直接执行；
        /// 否则通过线程同步方法执行
        /// </summary>
        /// <param name="action"></param>
        public void ViewSafeRunMethod(Action action)
        {
            // Used by the monitor handlers, whose events may be raised outside the browser's
            // thread, to run page changes through the browser's SafeRunMethod.
            _cefBrowser.SafeRunMethod(action);
        }

        /// <summary>
        /// 将参数进行格式化,js脚本传回的是unicode编码值，所以将”'“会报语法错误，故此此须进行替换
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private string FormatJsStringArgs(string args)
        {
            // Null and empty pass through unchanged, because Replace cannot be called on null.
            if (string.IsNullOrEmpty(args))
            {
                return args;
            }
            // Single and double quotes become spaces, so a value cannot close the quoted JS
            // literal it is placed in. For example, it's becomes "it s".
            return args.Replace('\'', ' ').Replace('"', ' ');
        }
        /// <summary>
        /// 显示成功信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="title"></param>
        /// <param name="autoCloseAndResetTimer"></param>
        public void ShowSuccess(string message, string title, bool autoCloseAndResetTimer = true)
        {
            // The flag is sent as the quoted text 'true' or 'false'. For example,
            // ShowSuccess("Done","Print") runs pop.success('Done','Print','true').
            ExecScript(string.Format("pop.success('{0}','{1}','{2}')",
                FormatJsStringArgs(message), FormatJsStringArgs(title), autoCloseAndResetTimer.ToString().ToLower()));
        }

        /// <summary>
        /// 显示失败信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="autoCloseAndResetTimer">自动关闭并且重置闲置模式</param>
        public void ShowFail(string message, string title = "", bool autoCloseAndResetTimer = true, string callEvent = "")
        {
            // Message and title are cleaned of quotes. callEvent is passed through as written, so
            // callers put a JS expression such as signin.GotoLastPage() in it for the popup to
            // run.
            ExecScript(string.Format("pop.error('{0}','{1}','{2}','{3}');",
                FormatJsStringArgs(message), FormatJsStringArgs(title), autoCloseAndResetTimer.ToString().ToLower(), callEvent));
        }
        /// <summary>
        /// 气泡提示
        /// </summary>
        /// <param name="message"></param>
        public void ShowBar(string message, string title = "")
        {
            // Non-blocking bubble notice; the background work in this class uses it for progress
            // text.
            ExecScript("pop.bar('" + FormatJsStringArgs(message) + "','" + FormatJsStringArgs(title) + "')");
        }

        public void ShowLoading(string message, string title = "")
        {
            // Modal loading message; it stays up until HideMessageLayer, a later popup, or a page
            // load replaces it.
            ExecScript("pop.loading('" + FormatJsStringArgs(message) + "','" + FormatJsStringArgs(title) + "')");
        }


        /// <summary>
        /// 隐藏消息层
        /// </summary>
        public void HideMessageLayer()
        {
            // Closes whatever popup or loading layer pop.* opened.
            ExecScript("HideModal.init()");
        }


        /// <summary>
        /// 获取当前Cef控件
        /// </summary>
        public UcCefBrowser Browser { get { return this._cefBrowser; } }

        #endregion
        #region IIndexScreenView 接口实现

        /// <summary>
        /// 待机屏
        /// </summary>
        public void GotoAwaitScreen()
        {
            // While login is still required, the default standby page is used, which does not
            // depend on _templateManager.
            if (App.IsNeedLogin)
            {
                LoadPage(TemplateFilePathManager.GetDefaultStandbyScreenUrl());
            }
            else
            {
                LoadPage(_templateManager.FilePathManager.GetStandbyScreenUrl());
            }
            // Entering Standby also stops the idle monitor, through App_WorkStateChanged.
            App.ChangeWorkState(WorkState.Standby);

        }

        /// <summary>
        /// 获取加载页
        /// </summary>
        public void GotoStartupScreen()
        {
            // Shows the startup page, then logs in on a one-off worker with the stored startup
            // code if there is one, and goes on to the index page.
            LoadPage(TemplateFilePathManager.GetStartupScreenUrl());
            App.ChangeWorkState(WorkState.Startup);
            #region 执行扫码登录
            // A fresh worker per call, so there is no shared busy state with the fields' workers.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (object sender, DoWorkEventArgs args) =>
            {
                try
                {
                    //稍微延迟3秒自动登录
                    System.Threading.Thread.Sleep(3000);
                    //执行登录
                    if (!string.IsNullOrEmpty(App.AuthStateMananger.StartupAuthCode))
                    {
                        // With no startup code DoLogin is skipped and no error is set, so the
                        // completion handler goes straight to GotoIndex, which shows the login
                        // page if login is still needed.
                        DoLogin(App.AuthStateMananger.StartupAuthCode);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is handed to the completion handler through Result rather than
                    // rethrown, so the handler tells a failure apart by a non-null Result.
                    args.Result = ex;
                    Logger.Error(ex);
                }
            };
            worker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs args) =>
            {
                if (args.Result != null)
                {
                    
                    // If login is still required, the failure happened during authentication.
                    // Otherwise login succeeded and the failure came from loading or applying the
                    // template.
                    if (App.AuthStateMananger.NeedLogin)
                    {
                        // The popup is shown without auto close so the error text stays until the
                        // page changes.
                        var ex = (Exception)args.Result;
                        
                        ShowFail(SignIn.Framework.Resource.SR.GetResource("登录失败:") + ex.Message, "", false);
                        //停留3秒，否则页面隐藏可能看不到登录信息
                        System.Threading.Thread.Sleep(3000);

                        // GotoIndex here leads to the wait-login page, because login is still
                        // required.
                        GotoIndex();
                    }
                    else
                    {
                        // Stays on the current page after a template failure; no navigation
                        // follows.
                        ShowFail(SignIn.Framework.Resource.SR.GetResource("加载样式文件失败，模板文件损坏，请检查！"));
                    }
                    
                    return;
                }

                // Reached on success or when no startup code was stored.
                GotoIndex();
            };
            worker.RunWorkerAsync();
            #endregion
        }

        /// <summary>
        /// 等待登录页面
        /// </summary>
        public void GotoWaitLogin()
        {
            // Login page, used while App.IsNeedLogin is true.
            LoadPage(TemplateFilePathManager.GetLoginUrl());
            App.ChangeWorkState(WorkState.WaitLogin);
        }

        #region  附属方法
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="authCode"></param>
        /// <exception cref="Exception"></exception>
        public void Login(string authCode)
        {
            // Trims the code so that pasted whitespace does not count. A null code stays null and
            // is rejected below together with empty or blank codes.
            authCode = authCode == null ? null : authCode.Trim();
            if (string.IsNullOrEmpty(authCode))
            {
                ShowFail(SignIn.Framework.Resource.SR.GetResource("授权码不能为空!"));
                return;
            }
            // The loading popup stays until the completion handler shows a failure or GotoIndex
            // loads the next page.
            ShowLoading(SignIn.Framework.Resource.SR.GetResource("正在登录..."));
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (object sender, DoWorkEventArgs args) =>
            {
                try
                {
                    // Runs the service login and the template load on the worker thread, so the
                    // page stays responsive.
                    DoLogin(authCode);
                }
                catch (Exception ex)
                {
                    args.Result = ex;
                    Logger.Error(ex);
                }
            };
            worker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs args) =>
            {
                // A non-null Result is always the caught exception, because DoWork sets Result
                // only in its catch block.
                if (args.Result != null)
                {
                    var ex = (Exception)args.Result;
                    ShowFail(SignIn.Framework.Resource.SR.GetResource("登录失败：") + ex.Message);
                    return;
                }
                // On success, navigation picks the index page for the current work mode.
                GotoIndex();
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Logs in with the given code and this machine's code, then loads the site settings and
        /// applies the template. Exceptions pass to the caller's worker.
        /// </summary>
        private void DoLogin(string authCode)
        {
            string machineCode = MachineInfoManager.Default.MachineCode;
            // A machine code is created and stored only the first time; later logins reuse the
            // stored one.
            if (string.IsNullOrEmpty(machineCode))
            {
                machineCode = MachineInfoManager.Default.CreateNewMachineCode();
                //保存设备码到本地
                MachineInfoManager.Default.SetMachineCode(machineCode);
            }
            // Login must finish before LoadRuntimeSetting, because that reads
            // AuthorizationInfo.Code.
            App.AuthStateMananger.Login(authCode, machineCode);
            //加载站点信息
            LoadRuntimeSetting();
        }
        /// <summary>
        /// 加载运行的站点信息，并应用模板
        /// </summary>
        private void LoadRuntimeSetting()
        {
            ShowBar(SignIn.Framework.Resource.SR.GetResource("正在加载样式..."));
            // InitRuntimeSetting creates the _templateManager that the next line uses, so the
            // order is fixed.
            InitRuntimeSetting();
            _templateManager.RunApplyTemplate(0, App.IsEditMode, App.AuthStateMananger.AuthorizationInfo.Code);
        }
        /// <summary>
        /// 初始化启动设置
        /// </summary>
        public void InitRuntimeSetting()
        {
            // Fetches the active spot and current event from the service and makes them current
            // before any template work.
            var initInfo = SignInServiceApiHelper.Default.GetSelfMachineInitInfo();

            App.RunFrameworkManager.ChangeSpot(initInfo.ActivedSpot);
            // The event must change before the TemplateManager is built, because its constructor
            // reads App.RunFrameworkManager.CurrentEvent.
            App.RunFrameworkManager.ChangeEvent(initInfo.CurrentEvent);

            //初始化模板管理器
            _templateManager = new TemplateManager(App.RunFrameworkManager.CurrentEvent);

            // Normal mode prepares the WeChat QR code; edit mode instead creates the right-menu
            // manager that the style-setting methods need.
            if (!App.IsEditMode)
            {
                //初始化微信签到二维码
                InitWxSignInQrCodeManager();
            }
            else
            {
                _rightMenuManager = new RightMenuManager(this._cefBrowser);
            }

        }
        #endregion

        /// <summary>
        /// 转到首页
        /// </summary>
        public void GotoIndex()
        {
            // While login is required, every route to the index page ends at the login page
            // instead.
            if (App.IsNeedLogin)
            {
                GotoWaitLogin();
                return;
            }
            LoadPage(_templateManager.FilePathManager.GetIndexUrl(App.WorkModeType));
            // The work state follows the mode: SignInPrint gives Welcome, OnlyPrint gives
            // PrintCardMain, and any other mode gives SignInMain.
            App.ChangeWorkState(App.WorkModeType == MachineUseModeType.SignInPrint
                ? WorkState.Welcome : (App.WorkModeType == MachineUseModeType.OnlyPrint ? WorkState.PrintCardMain : WorkState.SignInMain));
        }

        /// <summary>
        /// 转到扫码签到页
        /// </summary>
        public void GotoSignIn()
        {
            // The sign-in input page URL also depends on the work mode.
            LoadPage(_templateManager.FilePathManager.GetSignInUrl(App.WorkModeType));
            App.ChangeWorkState(WorkState.SignInInput);
        }

        /// <summary>
        /// 转至自助注册页面
        /// </summary>
        public void GotoRegister()
        {
            LoadPage(_templateManager.FilePathManager.GetRegisterUrl());
            App.ChangeWorkState(WorkState.Register);
        }


        /// <summary>
        /// 转至维护页
        /// </summary>
        /// <param name="authCode"></param>
        public void GotoMaintain(string authCode)
        {
            // Trims the code the same way as Login; null, empty or blank codes get the enter-code
            // message.
            authCode = authCode == null ? null : authCode.Trim();
            if (string.IsNullOrEmpty(authCode))
            {
                ShowFail(SignIn.Framework.Resource.SR.GetResource("请输入授权码"));
                return;
            }
            // Only an exact, case-sensitive match with the logged-in authorization code opens the
            // maintenance page.
            if (authCode == App.AuthStateMananger.AuthorizationInfo.Code)
            {
                LoadPage(TemplateFilePathManager.GetMaintenanceUrl());
                App.ChangeWorkState(WorkState.Maintain);
                return;
            }
            ShowFail(SignIn.Framework.Resource.SR.GetResource("请输入正确的授权码"));
        }


        /// <summary>
        /// 授权码确认窗体
        /// </summary>
        public void GotoConfirmAuthCode()
        {
            // Remembers the current page and state first, so that Cancel or GotoLastPage can
            // return to them after the confirm page.
            App.MemoryUrl = _cefBrowser.Address;
            App.MemoryWorkState = App.ActivedState;
            LoadPage(TemplateFilePathManager.GetConfirmAuthUrl());
            App.ChangeWorkState(WorkState.ConfirmAuthCode);
        }

        /// <summary>
        /// 初始化机器相关数据
        /// </summary>
        public void AsyncInitMachineData()
        {
            // Loads the machine's sign-in configuration on a worker and hands it as JSON to the
            // page's engine.init. A failure shows an error whose popup runs signin.GotoLastPage().
            ShowLoading(SignIn.Framework.Resource.SR.GetResource("正在加载中..."));


            // GetMachineSignInConfig also throws when the template list cannot be fetched; that
            // exception reaches doWorkException.
            Action<DoWorkEventArgs> doWork = (DoWorkEventArgs args) =>
            {
                //获取机器签到设置
                args.Result = GetMachineSignInConfig();
            };

            Action<object> doWorkCompleted = (object result) =>
            {
                // Anything that is not a string, or is empty, leaves the page untouched and keeps
                // the loading popup shown.
                string str = result as string;
                // engine.init runs only for a non-empty config. It is embedded in single quotes,
                // its backslashes and quotes escaped.
                if (!string.IsNullOrEmpty(str))
                {
                    // Backslashes are doubled before quotes are escaped; in the other order the
                    // backslashes added for quotes would be doubled too. For example, O'Neil
                    // becomes O\'Neil, and a JSON \" becomes \\", which JS reads back as \".
                    ExecScript("engine.init('" + str.Replace("\\", "\\\\").Replace("'", "\\'") + "')");
                    HideMessageLayer();
                }
            };

            Action<Exception> doWorkException = (Exception ex) =>
            {
                // The popup's callEvent returns to the page remembered by GotoConfirmAuthCode.
                ShowFail(ex.Message,callEvent:"signin.GotoLastPage()");
            };

            ViewHelper.RunBackgroundWorker(doWork, doWorkCompleted, doWorkException);
        }


        /// <summary>
        /// 获取机器签到配置信息
        /// </summary>
        /// <returns></returns>
        private string GetMachineSignInConfig()
        {
            // Runs on the worker thread; the ShowLoading calls only update the progress text.
            ShowLoading(SignIn.Framework.Resource.SR.GetResource("正在加载签到点数据..."));
            var config = MachineSignInConfigMananger.Default.GetMachineSignInConfig();

            //初始化模板数据
            ShowLoading(SignIn.Framework.Resource.SR.GetResource("正在加载模板数据..."));
            // A null list aborts with an exception. An empty list is allowed and simply leaves the
            // template fields unset.
            var eventTemplates = _templateManager.TemplateRemoteMangager.GetEventTemplateList(App.AuthStateMananger.AuthorizationInfo.Code);
            if (eventTemplates == null)
            {
                throw new Exception(SignIn.Framework.Resource.SR.GetResource("获取数据异常"));
            }
            var authInfo = App.AuthStateMananger.AuthorizationInfo;
            // SingleOrDefault throws if more than one template carries the machine's template id,
            // and gives null if none does.
            var template = eventTemplates.SingleOrDefault(t => t.EventTemplateId == authInfo.MTemplateId);
            if (template != null)
            {
                // Name and id are filled only when the authorized template is among the event's
                // templates.
                config.MTemplateName = template.TemplateTitle;
                config.MTemplateId = authInfo.MTemplateId;
            }
            //返回作废纸打印张数
            config.PaperNum = MachineInfoManager.Default.PagerNum;
            // The whole config, with the paper count from local machine info added, goes to the
            // page as one JSON string.
            return JsonConvert.SerializeObject(config);
        }
        /// <summary>
        /// 保存机器的签到配置
        /// </summary>
        /// <param name="machineUseMode"></param>
        /// <param name="needCollectJoinImage"></param>
        /// <param name="templateId"></param>
        /// <param name="spotId"></param>
        /// <param name="paperNum"></param>
        public void SaveMachineSignInConfig(int machineUseMode, bool needCollectJoinImage, string templateId, string spotId, int paperNum)
        {
            // Saves the configuration, reloads the authorization and spot, rebuilds the template
            // manager and applies the template, then returns to the index page.
            ShowLoading(SignIn.Framework.Resource.SR.GetResource("正在保存..."));
            Action doWork = () =>
            {
                //保存签到配置
                ReqSaveMachineSignInConfig req = new ReqSaveMachineSignInConfig();
                req.MachineUseMode = machineUseMode;
                req.MTemplateId = templateId.ToLong(0);
                // The flag is sent to the service as 1 or 0.
                req.NeedCollectJoinImage = needCollectJoinImage ? 1 : 0;
                req.Sid = spotId.ToLong(0);
                req.PaperNum = paperNum;
                CLSpot spot = null;

                // The save returns the chosen spot through the out parameter; it is used both for
                // the new authorization and as the active spot.
                MachineSignInConfigMananger.Default.SaveMachineSignInConfig(req, out spot);

                //保存作废纸打印张数
                MachineInfoManager.Default.SetPagerNum(req.PaperNum);

                //重新加载机器授权信息
                SelfMachineUseAuthorizationInfo authInfo = SignInServiceApiHelper.Default.ChangeSelfMachineUseAuth(req.Code, MachineInfoManager.Default.MachineCode, spot);

                // The new authorization replaces the old one before the template is applied,
                // because RunApplyTemplate reads its Code.
                App.AuthStateMananger.ChangeAuthorizationInfo(authInfo);

                // Only the spot is changed here; the TemplateManager below is built from whatever
                // CurrentEvent is set.
                App.RunFrameworkManager.ChangeSpot(spot);

                //初始化模板管理器
                _templateManager = new TemplateManager(App.RunFrameworkManager.CurrentEvent);

                //初始化微信签到二维码
                InitWxSignInQrCodeManager();

                //应用模板
                _templateManager.RunApplyTemplate(0, App.IsEditMode, App.AuthStateMananger.AuthorizationInfo.Code, true, true);
            };

            Action<Exception> doWorkException = (Exception ex) =>
            {
                // On failure the page stays put with the save error; GotoIndex runs only on
                // success.
                ShowFail(SignIn.Framework.Resource.SR.GetResource("保存失败：") + ex.Message);
            };
            Action doWorkCompleted = () =>
            {
                GotoIndex();
            };

            ViewHelper.RunBackgroundWorker(doWork, doWorkCompleted, doWorkException);
        }

        /// <summary>
        /// 分页获取站点列表(签到机)
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="machineUseMode"></param>
        /// <param name="refresh"></param>
        /// <returns></returns>
        public string GetEventSpots(int pageIndex, int machineUseMode, bool refresh = false)
        {
            // Casts the page's int to MachineUseModeType and serializes the requested page of
            // spots to JSON. ViewHelper.RunExFun receives an empty string as its second argument.
            return ViewHelper.RunExFun<string>(() =>
            {
                var useMode = (MachineUseModeType)machineUseMode;
                var result = EventSpotManager.Default.GetEventSpotsPage(pageIndex, useMode, refresh);
                return JsonConvert.SerializeObject(result);
            }, "");

        }

        /// <summary>
        /// 分页获取活动模板
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="refresh"></param>
        /// <returns></returns>
        public string GetEventTemplates(int pageIndex, bool refresh = false)
        {
            // Template list paging for the configured authorization code, serialized to JSON
            // inside RunExFun.
            return ViewHelper.RunExFun<string>(() =>
            {
                var result = _templateManager.TemplateRemoteMangager.GetEventTemplatePage(App.AuthStateMananger.AuthorizationInfo.Code, pageIndex, refresh);
                return JsonConvert.SerializeObject(result);
            }, "");
        }

        /// <summary>
        /// 获取匿名化的授权码
        /// </summary>
        /// <returns></returns>
        public string GetAnonymousCode()
        {
            var authCode = App.AuthStateMananger.AuthorizationInfo.Code;
            // Codes of four characters or fewer give an empty string, so a short code is never
            // shown.
            if (!string.IsNullOrEmpty(authCode) && authCode.Length > 4)
            {
                // Keeps the first two and last two characters. For example, ABCDEFG becomes
                // AB****FG.
                return authCode.Substring(0, 2) + "****" + authCode.Substring(authCode.Length - 2);
            }
            return string.Empty;
        }

        /// <summary>
        /// 跳至上一页
        /// </summary>
        public void GotoLastPage()
        {
            // Reloads the URL and state saved by GotoConfirmAuthCode.
            LoadPage(App.MemoryUrl);
            App.ChangeWorkState(App.MemoryWorkState);
        }
        /// <summary>
        /// 转至故障维护页面
        /// </summary>
        /// <param name="failureMessage"></param>
        public void GotoFailureMaintain(string failureMessage)
        {
            // Loads the failure-maintenance page and sets its work state.
            LoadPage(TemplateFilePathManager.GetFailureMaintainUrl());
            App.ChangeWorkState(WorkState.FailureMaintain);
        }

        /// <summary>
        /// Raised by RunFrameworkManager when the join count changes.
        /// </summary>
        private void JoinCount_Changed(object sender, System.EventArgs e)
        {
            RefreshSignCount();
        }


        public void ChangeSignInJoinCount(long signCount)
        {
            // Lets the page push a new count into the framework, which then raises
            // JoinCount_Changed.
            RunFrameworkManager.Default.ChangeSignInJoinCount(signCount);
        }

        /// <summary>
        /// Pushes the current spot's sign-in count into the page.
        /// </summary>
        private void RefreshSignCount()
        {
            // Runs only on the welcome, sign-in main and sign-in input states; on other pages no
            // script is run.
            if (App.ActivedState == WorkState.Welcome ||
                App.ActivedState == WorkState.SignInMain ||
                App.ActivedState == WorkState.SignInInput)
            {
                //刷新签到数
                this.ExecScript("welcomeModel.setSignNum('" + RunFrameworkManager.Default.CurrentSpotSignInJoinCount + "')");
            }
        }
        #endregion
        #endregion

        #region ILocalWebServiceView 实现

        /// <summary>
        /// 关闭应用程序
        /// </summary>
        public void Close()
        {
            // Waits for the service to leave its suspended state, kills the owning process and
            // closes the main form. If the wait runs out, or the process is gone or in edit mode,
            // it shows a failure.
            ShowLoading(SignIn.Framework.Resource.SR.GetResource("正在关闭,请稍后..."));
            Action<DoWorkEventArgs> doWork = (DoWorkEventArgs args) =>
            {
                // Defaults to false, so edit mode, a missing owner process or one that has already
                // exited all end in the failure message.
                args.Result = false;
                if (!App.IsEditMode && App.OwnerProcess != null && !App.OwnerProcess.HasExited)
                {
                    int tryWaitCount = 0;
                    // Polls every 500 ms up to 120 times, so the wait lasts about 60 seconds at
                    // most.
                    int maxTryCount = 120;
                    while (SignInServiceApiHelper.Default.IsSuppended())
                    {
                        System.Threading.Thread.Sleep(500);
                        tryWaitCount++;
                        if (tryWaitCount >= maxTryCount)
                        {
                            break;
                        }
                    }
                    // Below the limit means the loop ended because the service was no longer
                    // suspended, not because the wait ran out.
                    if (tryWaitCount < maxTryCount)
                    {
                        App.OwnerProcess.Kill();
                        args.Result = true;
                    }
                }
            };
            Action<object> doWorkCompleted = (object result) =>
            {
                // Closing needs both a successful kill and an existing main form; otherwise the
                // failure popup is shown.
                if ((bool)result && App.FormMain != null)
                {
                    //直接关闭窗体

                    App.FormMain.Close();
                }
                else
                {
                    ShowFail(SignIn.Framework.Resource.SR.GetResource("关闭失败"));
                }
            };
            Action<Exception> doWorkException = (Exception ex) =>
            {
                ShowFail( ex.Message);
            };
            ViewHelper.RunBackgroundWorker(doWork, doWorkCompleted, doWorkException);
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        /// <exception cref="Exception"></exception>
        public void Exit()
        {
            ShowLoading(SignIn.Framework.Resource.SR.GetResource("正在退出..."));
            // Logs out locally first, then reports the logout to the service with the
            // authorization code.
            Action doWork = () =>
            {
                App.AuthStateMananger.Logout();
                //向服务端报告状态
                SignInServiceApiHelper.Default.SignMachineLogout(App.AuthStateMananger.AuthorizationInfo.Code);
            };

            Action<Exception> doWorkException = (Exception ex) =>
            {
                // An error is shown only while the app still counts as logged in. Once the local
                // logout has taken effect, a failed report is not shown.
                if (!App.IsNeedLogin)
                {
                    ShowFail(ex.Message);
                }
            };

            // No completion callback is given, so the page itself must move on, for example by
            // calling LogoutSuccess.
            ViewHelper.RunBackgroundWorker(doWork, null, doWorkException);
        }
        #endregion

        #region 维护模式相关接口

        /// <summary>
        /// 退出登录成功
        /// </summary>
        public void LogoutSuccess()
        {
            // Clears template, framework and auth state in that order; GotoIndex then sees that
            // login is needed and opens the login page.
            _templateManager.Clear();
            App.RunFrameworkManager.Clear();
            App.AuthStateMananger.Clear();
            GotoIndex();
        }

        /// <summary>
        /// 取消授权
        /// </summary>
        public void Cancel()
        {
            // With nothing remembered there is no previous page, so the index page is used.
            if (string.IsNullOrEmpty(App.MemoryUrl))
            {
                GotoIndex();
            }
            else
            {
                GotoLastPage();
            }
        }

        /// <summary>
        /// 转到某一编辑页
        /// </summary>
        /// <param name="tempType">类型 1：首页模板 2签到页模板 3:未签到退场模板 4：已签到退场模板 5：签到成功模板  6：签到失败模板</param>
        public void GotoEditPage(int tempType)
        {
            // While a save is running the call is ignored, so the page does not change under the
            // save; the save's completion handler navigates itself.
            if (_doSaveScreenWorker.IsBusy)
            {
                return;
            }
            // The page sends the template type as an int; the doc comment above lists the values 1
            // to 6.
            TemplateType templateType = (TemplateType)tempType;

            string url = _templateManager.FilePathManager.GetScreenUrl(templateType);

            // An empty URL means this template has no page for that type, and the editor returns
            // to its type-selection index.
            if (!string.IsNullOrEmpty(url))
            {
                // Remembered so that GetCurrentEditTemplateType can report it to the newly loaded
                // page.
                App.MemoryTemplateType = templateType;

                // Registers that screen with the edit manager before the page loads, so the page's
                // callbacks work on the screen being edited.
                _templateManager.RegistEidtScreenManager(App.RunFrameworkManager.GetScreenView(templateType));

                LoadPage(url);
            }
            else
            {
                GotoEidtModeIndex();
            }
        }

        /// <summary>
        /// 转到编辑模式下的模板切换页面
        /// </summary>
        public void GotoEidtModeIndex()
        {
            string url = TemplateFilePathManager.GetEditIndexUrl();
            LoadPage(url);
        }

        /// <summary>
        /// 获取当前编辑的模板类型：
        /// 类型 1：首页模板 2签到页模板 3:未签到退场模板 4：已签到退场模板 5：签到成功模板  6：签到失败模板
        /// </summary>
        /// <returns></returns>
        public int GetCurrentEditTemplateType()
        {
            // Returns the type saved by the last GotoEditPage that found a URL.
            return (int)App.MemoryTemplateType;
        }

        /// <summary>
        /// 切换编辑模板
        /// </summary>
        /// <param name="tempId"></param>
        public void ChangeEidtTemplate(string tempId)
        {
            ShowLoading(SignIn.Framework.Resource.SR.GetResource("正在切换模板..."));
            Action doWork = () =>
            {
                // The template id arrives as a string from the page and is converted before the
                // template is applied.
                long id = tempId.ToLong(0);

                // Passes an empty authorization code and the same boolean flags as
                // SaveMachineSignInConfig's call except the first one.
                _templateManager.RunApplyTemplate(id, App.IsEditMode, "", false, true);
            };

            Action doCompleted = () =>
            {
                // After a switch the editor always opens the first template type.
                GotoEditPage(1);
            };

            Action<Exception> doWorkException = (Exception ex) =>
            {
                ShowFail(ex.Message);
            };
            ViewHelper.RunBackgroundWorker(doWork, doCompleted, doWorkException);
        }


        /// <summary>
        /// 获取所有活动模板
        /// </summary>
        /// <returns></returns>
        public string GetEventTemplateAllList()
        {
            return ViewHelper.RunExFun<string>(() =>
            {
                var templates = _templateManager.TemplateRemoteMangager.GetEventTemplateAllList(false);

                // Projects each template to Id, Name and Cover; a template with no cover path gets
                // the default cover URL.
                return JsonConvert.SerializeObject(templates.Select(t => new
                {
                    Id = t.EventTemplateId,
                    Name = t.TemplateTitle,
                    Cover = string.IsNullOrEmpty(t.CoverPath) ? TemplateFilePathManager.GetDefaultTemplateCoverUrl() : t.CoverPath
                }));
            }, "");
        }


        /// <summary>
        /// 判断当前界面是否被编辑过
        /// </summary>
        /// <param name="editHtml"></param>
        /// <returns></returns>
        public bool TemplateSreenIsEdit(string editHtml)
        {
            // Hands the page's edited HTML to the edit manager, which decides whether the screen
            // differs.
            return _templateManager.TemplateEidtScreenManager.TemplateSreenIsEdit(editHtml);
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <returns></returns>
        public string UploadImage()
        {
            string imagePath = "";
            //在This线程中显示窗体
            _cefBrowser.SafeRunMethod(() =>
            {
                imagePath = _templateManager.TemplateEidtScreenManager.UpLoadImage();
            });

            return imagePath;
        }

        /// <summary>
        /// 获取字段
        /// </summary>
        /// <returns></returns>
        public string GetFields()
        {
            var fields = _templateManager.TemplateEidtScreenManager.GetFields();
            // Serializes the field list as JSON for the page.
            return JsonConvert.SerializeObject(fields);
        }


        /// <summary>
        /// 获取功能组件
        /// </summary>
        /// <returns></returns>
        public string GetFunPartItems()
        {
            var items = _templateManager.TemplateEidtScreenManager.GetFunPartItems();
            // A null list returns an empty string, not the JSON null.
            if (items != null)
            {
                return JsonConvert.SerializeObject(items);
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取工具组件
        /// </summary>
        /// <returns></returns>
        public string GetToolPartItems()
        {
            var items = _templateManager.TemplateEidtScreenManager.GetToolPartItems();
            // Same as GetFunPartItems: null gives an empty string.
            if (items != null)
            {
                return JsonConvert.SerializeObject(items);
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取显示图片的组件HTML
        /// </summary>
        /// <returns></returns>
        public string BuildPartImageHtml()
        {
            string partHtml = "";
            //在主线程中运行
            _cefBrowser.SafeRunMethod(() =>
            {
                partHtml = _templateManager.TemplateEidtScreenManager.BuildPartImageHtml();
            });

            return partHtml;
        }
        /// <summary>
        /// 获取组件html
        /// </summary>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public string BuildPartHtml(string elementType)
        {
            return _templateManager.TemplateEidtScreenManager.BuildPartHtml(elementType);
        }

        /// <summary>
        /// 获取Tab组件html
        /// </summary>
        /// <param name="selElementTypes"></param>
        /// <returns></returns>
        public string BuildTabPartHtml(string selElementTypes)
        {
            // The page sends element types as one comma-separated string. For example, a,b becomes
            // ["a","b"]; null or empty returns an empty string.
            if (!string.IsNullOrEmpty(selElementTypes))
            {
                return _templateManager.TemplateEidtScreenManager.BuildTabPartHtml(selElementTypes.Split(','));
            }
            return string.Empty;
        }


        /// <summary>
        /// 构建填涂组件
        /// </summary>
        /// <param name="partType"></param>
        /// <param name="fieldName"></param>
        /// <param name="displayName"></param>
        /// <returns></returns>
        public string BuildFieldHtml(string partType, string fieldName, string displayName)
        {
            return _templateManager.TemplateEidtScreenManager.BuildFieldHtml(partType, fieldName, displayName);
        }


        /// <summary>
        /// 获取参会码组件HTML
        /// </summary>
        /// <returns></returns>
        public string BuidPartCodeImageHtml()
        {
            return this._templateManager.TemplateEidtScreenManager.BuidPartCodeImageHtml();
        }
        /// <summary>
        /// 获取条形码组件HTML
        /// </summary>
        /// <returns></returns>
        public string BuidPartBarCodeImageHtml()
        {
            return this._templateManager.TemplateEidtScreenManager.BuidPartBarCodeImageHtml();
        }
        /// <summary>
        /// 获取参会人头像
        /// </summary>
        /// <returns></returns>
        public string BuidPartUserJoinImageHtml()
        {
            return this._templateManager.TemplateEidtScreenManager.BuidPartUserJoinImageHtml();
        }

        /// <summary>
        /// 获取默认背景图地址
        /// </summary>
        /// <returns></returns>
        public string GetDefaultBackGroundImageUrl()
        {
            //返回编辑界面初始化时的图片
            return "../../htmls/images/ico002.png";
        }

        /// <summary>
        /// 缓存Json屏幕定义信息
        /// </summary>
        /// <param name="jsonScreen"></param>
        public void MemoryJsonScreen(string jsonScreen)
        {
            // Stores the page's JSON screen definition in App.
            App.MemoryJsonScreen = jsonScreen;
        }

        /// <summary>
        /// 获取组件字体样式
        /// </summary>
        /// <param name="fontStyle"></param>
        /// <param name="fontWeight"></param>
        /// <returns></returns>
        public int GetPartFontStyle(string fontStyle, int fontWeight)
        {
            // The page sends the CSS font style and weight; the edit manager maps them to the int
            // it returns.
            return _templateManager.TemplateEidtScreenManager.GetPartFontStyle(fontStyle, fontWeight);
        }
        /// <summary>
        /// 设置模板名称
        /// </summary>
        /// <param name="templateSaveType"></param>
        /// <returns></returns>
        public string SetTemplateName(int templateSaveType)
        {
            //游离模式对此不进行处理
            if (App.RunFrameworkManager.CurrentTemplateInfo.EventTemplateId == 0 || templateSaveType == (int)TemplateSaveType.SaveAs)
            {
                //弹出一个名称设置窗口
                FrmUploadStyle frm = new FrmUploadStyle();

                if (frm.ShowDialog(_cefBrowser) == DialogResult.OK)
                {
                    return frm.TemplateName;
                }
                // A cancelled dialog returns the text Cancel, which the page receives in place of
                // a name.
                return DialogResult.Cancel.ToString();
            }
            return App.RunFrameworkManager.CurrentTemplateInfo.TemplateTitle;
        }

        /// <summary>
        /// 显示设置轮播间隔
        /// </summary>
        /// <param name="oldInterval"></param>
        /// <returns></returns>
        public string SetTimerIntervalSeconds(string oldInterval)
        {
            int intOldInterval = 0;
            // A missing or non-numeric value leaves 0, so the dialog opens with 0.
            int.TryParse(oldInterval, out intOldInterval);

            FrmSetTimerInterval intervalFrm = new FrmSetTimerInterval(intOldInterval);
            if (FrmProgress.ShowAnyForm(_cefBrowser.ParentForm, intervalFrm, DialogResult.None) == DialogResult.OK)
            {
                return intervalFrm.IntervalSeconds.ToString();
            }
            // On cancel the original string is returned, so the page keeps its value.
            return oldInterval;
        }

        /// <summary>
        /// 校验签到机序号
        /// </summary>
        /// <param name="funElementType"></param>
        /// <returns></returns>
        public string ValidateCheckFun(string funElementType)
        {
            return this._templateManager.TemplateEidtScreenManager.ValidateCheckFun(funElementType);
        }

        /// <summary>
        /// 保存当前模板屏幕
        /// </summary>
        public void SaveTemplateScreen(int templateSaveType, string jsonScreen, int gotoTemplateType, string templateName)
        {
            // Packs the save request into SaveScreenArguments and runs it on _doSaveScreenWorker;
            // the completion handler then opens the requested template type.
            ShowLoading(SignIn.Framework.Resource.SR.GetResource("正在保存当前模板"));
            SaveScreenArguments arg = new SaveScreenArguments();
            arg.TemplateSaveType = (TemplateSaveType)templateSaveType;
            arg.JsonScreen = jsonScreen;
            arg.GotoTemplateType = gotoTemplateType;
            arg.TemplateName = templateName;
            //如果当前工作线程为空闲则进行后续操作

            if (!_doSaveScreenWorker.IsBusy)
            {
                // A request that arrives while a save is running is dropped, though the loading
                // popup above has already been shown.
                _doSaveScreenWorker.RunWorkerAsync(arg);
            }
        }

        /// <summary>
        /// Parses the screen JSON, normalizes it, makes it current, renames the template if a name
        /// was given, then saves and applies it. Success or failure goes back in a CompletedResult.
        /// </summary>
        private void _doSaveScreenWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                SaveScreenArguments arg = e.Argument as SaveScreenArguments;
                if (arg == null)
                {
                    throw new ArgumentNullException("SaveScreenArguments");
                }
                // Deserialization errors, like any other error here, are caught below and returned
                // as the failure.
                ScreenView screenView = JsonConvert.DeserializeObject<ScreenView>(arg.JsonScreen);

                //初始化屏幕定义信息
                screenView = this._templateManager.TemplateEidtScreenManager.InitScreenView(screenView);

                // The normalized screen must be current before CurrentTemplateInfo is read and
                // saved.
                App.RunFrameworkManager.ChangeScreenView(screenView);

                ScreenViewTemplateInfo info = App.RunFrameworkManager.CurrentTemplateInfo;
                // An empty name keeps the existing title; SetTemplateName's dialog is what
                // supplies a new one.
                if (!string.IsNullOrEmpty(arg.TemplateName))
                {
                    info.TemplateTitle = arg.TemplateName;
                }

                _templateManager.SaveAndRunCurrentTemplate(info, arg.TemplateSaveType, App.IsEditMode);

                // Carries the template type to open next, with no exception.
                e.Result = new CompletedResult<int>(arg.GotoTemplateType, null);
            }
            catch (Exception ex)
            {
                // Type 0 with the exception; the completion handler checks Exception first, so the
                // 0 is never used.
                e.Result = new CompletedResult<int>(0, ex);
            }
        }

        private void _doSaveScreenWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any result that is not a CompletedResult<int> is ignored.
            CompletedResult<int> result = e.Result as CompletedResult<int>;
            if (result != null)
            {
                if (result.Exception != null)
                {
                    ShowFail(result.Exception.Message);
                    Logger.Error(result.Exception);
                    return;
                }
                //成功时则跳转到编辑页面
                GotoEditPage(result.ResutData);
            }
        }

        /// <summary>
        /// 设置字体样式
        /// </summary>
        /// <param name="fontFamily"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontWeight"></param>
        /// <param name="fontStyle"></param>
        /// <returns></returns>
        public string SetFontStyle(string fontFamily, string fontSize, string fontWeight, string fontStyle)
        {
            // Forwards the page's font values to the right-menu manager and returns its result;
            // _rightMenuManager exists only in edit mode.
            return _rightMenuManager.SetFontStyle(fontFamily, fontSize, fontWeight, fontStyle);
        }

        /// <summary>
        /// 设置字体颜色
        /// </summary>
        /// <param name="oldColor"></param>
        /// <returns></returns>
        public string SetForeColor(string oldColor)
        {
            return _rightMenuManager.SetForeColor(oldColor);
        }

        /// <summary>
        /// 设置内容样式
        /// </summary>
        /// <param name="displayName"></param>
        /// <param name="customTxt"></param>
        /// <param name="align"></param>
        /// <returns></returns>
        public string SetContentStyle(string displayName, string customTxt, string align)
        {
            return _rightMenuManager.SetContentStyle(displayName, customTxt, align);
        }

        /// <summary>
        /// 判断当前站点是否要采集指定的字段信息
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public bool IsValidSystemField(string fieldName)
        {
            // True when the current event defines a field with exactly this name, compared
            // case-sensitively.
            return App.RunFrameworkManager.CurrentEvent.Fields.Any(t => t.FieldName == fieldName);
        }
        #endregion

        #region 签到相关方法

        /// <summary>
        /// 执行扫码签到
        /// </summary>
        /// <returns></returns>
        public void DoSignIn(string code)
        {
            // Drops the scan silently if the app does not allow sign-in, the code is empty, a
            // sign-in is still running, or the frequency controller rejects a repeat.
            if (!App.CanSignIn)
            {
                return;
            }
            if (string.IsNullOrEmpty(code) || _doSignInWorker.IsBusy)
            {
                return;
            }

            // The frequency controller is asked last, so a code rejected by the earlier checks is
            // not passed to it.
            if (!SignInFrequencyController.Handler.CanRecived(code, SignInDirection.SignIn))
            {
                return;
            }
            ShowBar(SignIn.Framework.Resource.SR.GetResource("正在执行签到操作..."));
            // The code is upper-cased before it is sent; for example, ab12 becomes AB12.
            _doSignInWorker.RunWorkerAsync(code.ToUpper());
        }



        /// <summary>
        /// Calls the sign-in service. Result ends up as either the service's SignInWithCodeResult
        /// or the caught exception.
        /// </summary>
        private void _doSignInWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string code = e.Argument.ToString();
                e.Result = SignInServiceApiHelper.Default.DoSignIn(code);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                Logger.Error(ex);
                e.Result = ex;
            }
        }

        /// <summary>
        /// Hides the progress bar, then shows the result view or a failure whose title depends on
        /// the mode.
        /// </summary>
        private void _doSignInWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            HideMessageLayer();
            SignInWithCodeResult result = e.Result as SignInWithCodeResult;

            // SignInPrint failures are titled as sign-in failures; every other mode gets the
            // badge-print failure title.
            string tiltle = App.WorkModeType == MachineUseModeType.SignInPrint ?
                SignIn.Framework.Resource.SR.GetResource("签到失败") : SignIn.Framework.Resource.SR.GetResource("胸牌打印失败");

            //签到成功，可以开始打印
            if (result != null)
            {
                //签到或打印成功
                if (result.IsSignInSuccessCompleted())
                {
                    ShowSignInResult(result);
                }
                else
                {
                    // Code -10 gets its own message about the sign-in quota being used up.
                    if ((int)result.MessageCode == -10)
                    {
                        ShowFail(SignIn.Framework.Resource.SR.GetResource("您当前可签到人数为0，无法继续使用，请先购买人数！"), tiltle);
                    }
                    else if (result.IsSuccess && !result.CanScan)
                    {
                        //该情况是出现重复签到或者并发签到时候出现
                        ShowFail(result.Message, tiltle);
                    }
                    else
                    {
                        ShowFail(SignIn.Framework.Resource.SR.GetResource("未查询到参会人信息，请检查信息是否正确！"), tiltle);
                    }
                }


            }
            else if (e.Result != null && e.Result is Exception)
            {
                // An exception from DoWork is shown after the not-found prefix.
                ShowFail(SignIn.Framework.Resource.SR.GetResource("未查询到参会人信息，错误：") + ((Exception)e.Result).Message, tiltle);
            }
            else
            {
                // Reached when Result is null or of some other type.
                ShowFail(SignIn.Framework.Resource.SR.GetResource("未查询到参会人信息，请检查信息是否正确！"), tiltle);
            }

        }

        /// <summary>
        /// Uses the first user and first scan log only when the sign-in completed successfully;
        /// otherwise it does nothing.
        /// </summary>
        public void ShowSignInResult(SignInWithCodeResult result)
        {
            if (result != null && result.IsSignInSuccessCompleted())
            {
                ShowSignInResultHtmlView(result.UserList[0], result.ScanLogs[0], result.IsRepeat,result.CanPrint,result.NotAllowPrintErrorMessage);
            }
        }
        #endregion

        #region 参会人签到提示视图相关方法
        /// <summary>
        /// 展示当前扫到参会人的信息视图
        /// </summary>
        private void ShowSignInResultHtmlView(CLEventUserJoin join, CLScanLog log, bool isRepeat, bool canPrint = false, string notAllowPrintErrorMessage = "")
        {
            // SignInPrint caches the result HTML and sends only its key to the page; the page
            // later fetches the HTML with GetSignInResultViewHtml.
            if (App.WorkModeType == MachineUseModeType.SignInPrint)
            {
                //获取要展示的参会人信息html视图
                string joinSuccessHtmlView = _templateManager.GetSignInResultHtmlView(join, App.WorkModeType);

                //缓存Html并获取缓存的Key
                string htmlViewKey = SignInResultViewCache.DefaultCache.AddSignInResultView(joinSuccessHtmlView);

                //调用前端展示
                this.ExecScript(string.Format("signInModelSignInSuccees.init('{0}','{1}');", htmlViewKey, isRepeat.ToString().ToLower()));
            }

            //以及要展示成功和要点击拖拉
            else if (App.WorkModeType == MachineUseModeType.OnlyPrint)
            {
                //签到或打印成功模式
                if (canPrint)
                {
                    string htmlView = _templateManager.GetSignInResultHtmlView(join, App.WorkModeType);
                    _printTicketManager.Add(join, htmlView, log);
                }
                else
                {
                    // The service's refusal message is preferred; if it is empty the default
                    // over-limit message is used.
                    ShowFail(string.IsNullOrEmpty(notAllowPrintErrorMessage) ? SignIn.Framework.Resource.SR.GetResource("您的胸卡已超出打印次数，不能重复打印！") : notAllowPrintErrorMessage
                        , SignIn.Framework.Resource.SR.GetResource("胸牌打印"));
                }
            }
        }

        /// <summary>
        /// 获取指定的Html视图
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetSignInResultViewHtml(string key)
        {
            // Returns the HTML cached under the key that ShowSignInResultHtmlView sent to the
            // page.
            return SignInResultViewCache.DefaultCache.VisitSignInResultView(key);
        }

        #endregion

        #region 微信签到二维码相关接口
        /// <summary>
        /// 初始化微信签到二维码，已签到退场和未签到退场模板才支持
        /// </summary>
        private void InitWxSignInQrCodeManager()
        {

            // The temporary folder is emptied and recreated before any new QR image is written.
            string path = _templateManager.FilePathManager.GetTempUseFilesBasePath();
            //清空现有的临时文件
            ClearWxSignInQrCodeDir(path);

            // Detaches this view from the old manager so that a stale manager's refreshes no
            // longer update the page.
            if (_wxSignInManager != null)
            {
                _wxSignInManager.WxSignInUrlRefreshed -= _wxSignInQrCodeManager_WxSignInUrlRefreshed;
            }

            ScreenViewTemplateInfo template = this._templateManager.GetCurrentEventTemplate(App.AuthStateMananger.AuthorizationInfo.Code, false);

            // A manager is created only when the current template shows the WeChat component for
            // the active mode; otherwise the field is set to null.
            if (template != null && TemplateEnabledWxSignIn(template))
            {
                this._wxSignInManager = new WxSignInQrCodeImageManager(App.AuthStateMananger.AuthorizationInfo, path);
                _wxSignInManager.WxSignInUrlRefreshed += _wxSignInQrCodeManager_WxSignInUrlRefreshed;

                // In OnlyPrint mode the result monitor is told to check whether printing is
                // allowed.
                WxSignInResultMonitor.DefaultMonitor.SetCheckCanPrint((App.WorkModeType == MachineUseModeType.OnlyPrint));
            }
            else
            {
                _wxSignInManager = null;
            }
        }

        /// <summary>
        /// 清空微信签到的临时文件目录
        /// </summary>
        /// <param name="dir"></param>
        private void ClearWxSignInQrCodeDir(string dir)
        {
            // Deletes the folder with its contents and recreates it. Errors are only logged, so a
            // locked file does not stop template loading.
            try
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir,true);
                }

                // Checked again because the delete may have thrown or left the folder behind.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// 当前模板是否启用了微信签到
        /// </summary>
        /// <param name="template"></param>
        /// <returns></returns>
        private bool TemplateEnabledWxSignIn(ScreenViewTemplateInfo template)
        {
            // Checks only the template page that belongs to the mode: OnlyPrint looks at
            // SignedOutViewTemplate and SignInPrint at UnSignedOutViewTemplate, for an item of
            // type TabWeChat. Any other mode returns false.
            if (template != null && template.TemplateDetailList != null)
            {
                //1：首页模板 2签到页模板 3:未签到退场模板 4：已签到退场模板 5：签到成功模板  6：签到失败模板

                //签到打印模式下没有未签到退场模板
                //已签到退场模板中启用了微信组件，或者打印失败模板中启用了微信组件
                if (App.WorkModeType == MachineUseModeType.OnlyPrint)
                {
                    if (template.TemplateDetailList.Any(t => t.Template == TemplateType.SignedOutViewTemplate &&
                        t.ItemList != null && t.ItemList.Any(i => i.ItemType == "TabWeChat")))
                    {
                        return true;
                    }

                }

                if (App.WorkModeType == MachineUseModeType.SignInPrint)
                {
                    if (template.TemplateDetailList.Any(t => t.Template == TemplateType.UnSignedOutViewTemplate &&
                        t.ItemList != null && t.ItemList.Any(i => i.ItemType == "TabWeChat")))
                    {
                       return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取签到二维码
        /// </summary>
        /// <returns></returns>
        public string GetWxSignInUrlQrCodeImagePath()
        {
            // An empty path means no QR image exists yet, and the loading GIF is returned in its
            // place.
            string code = this._wxSignInManager.GetWxSignInUrlQrCodePath();
            if (string.IsNullOrEmpty(code))
            {
                return "../../htmls/images/loadingBar.gif";
            }
            // Absolute image paths are turned into paths relative to the page before the page
            // receives them.
            return TemplateFilePathManager.GetRelativePath(code);
        }

        /// <summary>
        /// 监听微信签到二维码更新事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _wxSignInQrCodeManager_WxSignInUrlRefreshed(object sender, System.EventArgs e)
        {
            // The monitor watches the GUIDs of the refreshed QR codes, so only scans of the
            // current codes are picked up.
            List<string> sourceGuids = _wxSignInManager.GetNeedMoniteWxSignInGuids();
            //刷新源鉴权ID
            WxSignInResultMonitor.DefaultMonitor.RefreshSourceGuids(sourceGuids);
            // Tells the page to reload the QR image once the monitor has the new GUIDs.
            this.ExecScript("wxSignInManager.refresh();");
        }

        /// <summary>
        /// Shows each received WeChat result with the same view as a scanned code; entries without
        /// a Join are skipped.
        /// </summary>
        void WxSignInResultMonitor_RecivedWxSignInResults(object sender, EventArgs.RecivedWxSignInResultsEventArgs e)
        {
            foreach (var item in e.WxSignInResults)
            {
                if (item.Join != null)
                {
                    ShowSignInResultHtmlView(item.Join, item.ScanLog, item.IsRepeat,item.CanPrint,item.NotAllowPrintErrorMessage);
                }
            }
        }
        #endregion

        #region 成功签到后需要展示成功才允许打印模式的接口
        /// <summary>
        /// One suspend key per task, e.g. printTask_42. SuspendOnByMessage and SuspendOff must use
        /// the same key to pair up.
        /// </summary>
        private string GetPrintTaskSuspendKey(string taskId)
        {
            return "printTask_" + taskId;
        }
        /// <summary>
        /// Suspends the application under this task's key and shows the confirm view;
        /// PrintJoinComplate lifts the suspension.
        /// </summary>
        private void _printTicketManager_ShowingPrintTaskConfirmView(object sender, EventArgs.ShowingPrintTaskConfirmViewEventArgs e)
        {
            //触发挂起应用程序,强行挂起不能由人工干涉
            ApplicationFramework.SuspendOnByMessage(GetPrintTaskSuspendKey(e.TaskId), string.Format(SignIn.Framework.Resource.SR.GetResource("正在打印编号为[{0}]任务！"), e.TaskId));
            // The page is given only the task id and fetches the HTML with
            // GetPrintJoinConfrimViewHtml.
            this.ExecScript(string.Format("printModelSignInSuccess.init('{0}');", e.TaskId));
        }
        /// <summary>
        /// 获取指定打印任务的确认html
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public string GetPrintJoinConfrimViewHtml(string taskId)
        {
            return _printTicketManager.GetPrintJoinConfirmViewHtml(taskId);
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="taskId"></param>
        public void PrintJoin(string taskId)
        {
            // Optionally collects a photo, then starts the print worker. Every failure path calls
            // PrintJoinComplate so the task's suspension is lifted.
            try
            {
                if (string.IsNullOrEmpty(taskId))
                {
                    return;
                }
                // A print already running blocks a second one; the call returns without starting
                // anything.
                if (_doPrintWorker.IsBusy)
                {
                    return;
                }
                CLEventUserJoin join = _printTicketManager.GetPrintJoinInfo(taskId);
                string collectUploadPhoto = "";
                //如果允许显示上传照片且参会人照片为空或无效，则需要采集上传照片
                try
                {
                    // A photo is required only when the active spot asks for an upload photo and
                    // the attendee's photo is empty or invalid.
                    if (App.RunFrameworkManager.ActivedSpot.SignInSuccessedNeedDisplayUploadPhoto()
                        && join.PhotoEmptyOrInvalid())
                    {
                        FrmPhotograph frm = new FrmPhotograph();
                        if (frm.ShowDialog(_cefBrowser) == System.Windows.Forms.DialogResult.OK)
                        {

                            // Only the file name is kept; it travels to the worker inside the
                            // argument string.
                            collectUploadPhoto = Path.GetFileName(frm.SaveFileName);
                        }
                        else
                        {
                            //取消采集
                            PrintJoinComplate(taskId, SignIn.Framework.Resource.SR.GetResource("取消采集头像"));
                            // A cancelled capture ends the task with a reason before the failure
                            // is shown.
                            ShowFail(SignIn.Framework.Resource.SR.GetResource("您当前没有采集头像，不允许打印！"));
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    //采集出错
                    string msg = SignIn.Framework.Resource.SR.GetResource("采集头像失败：") + ex.Message;
                    PrintJoinComplate(taskId, msg);
                    ShowFail(msg);
                    return;
                }

                string arg = taskId;
                if (!string.IsNullOrEmpty(collectUploadPhoto))
                {
                    // The argument is taskId, optionally followed by the split character and the
                    // photo file name; for example, task 42 with photo p.jpg gives 42, the split
                    // character, then p.jpg.
                    arg += KeyChars.MultiselectSplitChar + collectUploadPhoto;
                }
                _doPrintWorker.RunWorkerAsync(arg);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);

                string msg = SignIn.Framework.Resource.SR.GetResource("打印失败：") + ex.Message;
                PrintJoinComplate(taskId, msg);
                ShowFail(msg);
            }

        }


        /// <summary>
        /// Splits the argument, saves a captured photo, asks the service to print, and returns a
        /// list holding the task id and, on failure, the exception.
        /// </summary>
        private void _doPrintWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string argStr = e.Argument.ToString();
            List<object> result = new List<object>();
            // RemoveEmptyEntries drops empty parts, so a missing photo part gives a one-element
            // array.
            string[] argStrs = argStr.Split(new[] { KeyChars.MultiselectSplitChar }, StringSplitOptions.RemoveEmptyEntries);
            if (argStrs.Length > 0)
            {
                try
                {
                    string taskId = argStrs[0];

                    // The task id is added first, so the completion handler can end the task even
                    // when printing fails.
                    result.Add(taskId);

                    CLEventUserJoin join = _printTicketManager.GetPrintJoinInfo(taskId);
                    //保存最新截取图像
                    if (argStrs.Length > 1 && !string.IsNullOrEmpty(argStrs[1]))
                    {
                        // Progress messages are sent from the worker thread while the photo is
                        // saved and the badge printed.
                        ShowBar(SignIn.Framework.Resource.SR.GetResource("正在保存头像，请稍等..."), "采集头像");
                        SignInServiceApiHelper.Default.SaveJoinPhoto(join.uuid, argStrs[1]);
                    }
                    ShowBar(SignIn.Framework.Resource.SR.GetResource("正在打印您的胸卡，请稍等..."), SignIn.Framework.Resource.SR.GetResource("打印胸卡"));
                    SignInServiceApiHelper.Default.PrintJoin(App.RunFrameworkManager.CurrentEvent.EventId,
                        App.RunFrameworkManager.ActivedSpot.SpotId, join.uuid);

                    //直接停留5秒让SDK操作完成
                    System.Threading.Thread.Sleep(5000);
                }
                catch (Exception ex)
                {
                    // Result then holds [taskId, exception]; on success it holds only [taskId].
                    result.Add(ex);
                }
            }
            e.Result = result;
        }

        private void _doPrintWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            List<object> result = e.Result as List<object>;
            // An empty list from an empty argument is ignored without ending any task.
            if (result != null && result.Count > 0)
            {
                string taskId = result[0].ToString();

                //有异常
                if (result.Count > 1 && result[1] is Exception)
                {
                    string msg = ((Exception)result[1]).Message;
                    PrintJoinComplate(taskId, msg);
                    ShowFail(SignIn.Framework.Resource.SR.GetResource("打印失败，") + msg, SignIn.Framework.Resource.SR.GetResource("打印胸卡"));
                }
                else
                {
                    // On success the task ends with no message, the spare paper count drops by one
                    // and the page's counter is refreshed.
                    PrintJoinComplate(taskId);
                    //作废纸减一
                    MachineInfoManager.Default.DecrementPagerNum();

                    RefreshPrintPagerNum();

                    ShowSuccess(SignIn.Framework.Resource.SR.GetResource("打印完成！"), SignIn.Framework.Resource.SR.GetResource("打印胸卡"));
                }


            }
        }


        /// <summary>
        /// Lifts the application suspension for the task and removes it from the print queue with
        /// an optional reason.
        /// </summary>
        public void PrintJoinComplate(string taskId, string msg = "")
        {
            //解除挂起应用程序,强行挂起不能由人工干涉
            ApplicationFramework.SuspendOff(GetPrintTaskSuspendKey(taskId));
            _printTicketManager.Remove(taskId, msg);
        }

        /// <summary>
        /// 刷新作废纸张打印张数信息界面
        /// </summary>
        private void RefreshPrintPagerNum()
        {
            //实时刷新作废纸剩余的打印张数
            this.ExecScript(string.Format("printPagerNumManager.refreshNum({0})", MachineInfoManager.Default.PagerNum));
        }
        #endregion

        #region 空闲状态相关
        /// <summary>
        /// 页面加载完毕后需要进行样式的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _cefBrowser_LoadPageCompleted(object sender, LoadPageCompletedEventArgs e)
        {
            // In edit mode no idle tracking or counters are set up.
            if (!App.IsEditMode)
            {
                // Mouse and key activity on each loaded page reports back to
                // RefreshLastActiveTime, so the idle monitor sees user activity.
                this._cefBrowser.ExecScript("document.onmousedown = function(){signin.RefreshLastActiveTime();};");
                this._cefBrowser.ExecScript("document.onmousemove = function(){signin.RefreshLastActiveTime();};");
                this._cefBrowser.ExecScript("document.onkeydown = function(){signin.RefreshLastActiveTime();};");


                // The paper counter is refreshed only when logged in, in OnlyPrint mode, and on
                // the print main or sign-in input state.
                if (!App.IsNeedLogin && App.WorkModeType == MachineUseModeType.OnlyPrint)
                {
                    if (App.ActivedState == WorkState.PrintCardMain || App.ActivedState == WorkState.SignInInput)
                    {
                        RefreshPrintPagerNum();
                    }
                }

                //刷新签到参会数
                RefreshSignCount();
            }
        }
        /// <summary>
        /// 刷新最后活动时间，有动静则不回闲置模式
        /// </summary>
        public void RefreshLastActiveTime()
        {
            // Resets the idle timer each time the page reports activity.
            SignIn.SelfService.Core.Monitors.AppIdleStatusMonitor.DefaultMonitor.RefreshLastActiveTime();
        }



        /// <summary>
        /// Raised by the idle monitor; it goes to the standby page unless already there.
        /// </summary>
        private void DefaultMonitor_EnterIdleState(object sender, System.EventArgs e)
        {
            if (App.ActivedState != WorkState.Standby)
            {
                // Run through ViewSafeRunMethod because the monitor raises the event from its own
                // context.
                ViewSafeRunMethod(GotoAwaitScreen);
            }
        }

        private void DefaultMonitor_ExitIdleState(object sender, System.EventArgs e)
        {
            // Leaving idle returns to the index page only from standby, not from other pages.
            if (App.ActivedState == WorkState.Standby)
            {
                ViewSafeRunMethod(GotoIndex);
            }
        }
        /// <summary>
        /// Startup, Maintain and Standby stop idle tracking, so those pages are never interrupted
        /// by a switch to standby; every other state restarts it.
        /// </summary>
        private void App_WorkStateChanged(object sender, EventArgs.WorkStateChangedEventArgs e)
        {
            if (e.NewState == WorkState.Startup || e.NewState == WorkState.Maintain || e.NewState == WorkState.Standby)
            {
                SignIn.SelfService.Core.Monitors.AppIdleStatusMonitor.DefaultMonitor.StopIdleMonitor();
            }
            else
            {
                SignIn.SelfService.Core.Monitors.AppIdleStatusMonitor.DefaultMonitor.StartIdleMonitor();
            }
        }
        #endregion

        #region 网络链接相关接口
        private void DefaultMonitor_NetworkStateChanged(object sender, SignIn.Framework.EventArgs.NetworkStateChangedEventArgs e)
        {
            // Any change in network state makes the page re-check, via GetNetworkIsConnected.
            this.ExecScript("NetworkConnected.init();");
        }


        public bool GetNetworkIsConnected()
        {
            // Reports whether the monitor sees an internet connection.
            return NetworkStatusMonitor.DefaultMonitor.HasExtranet;
        }
        #endregion

        #region 异常处理

        private void App_Exception(object sender, EventArgs.AppExceptionEventArgs e)
        {
            // Null events or events without an exception are ignored.
            if (e != null && e.Exception != null)
            {
                //界面显示异常
                ViewSafeRunMethod(() =>
                {
                    // Shown through ViewSafeRunMethod, and the exception is also logged.
                    ShowFail(e.Exception.Message, e.Title);
                });

                //打印异常日志
                Logger.Error(e.Exception);
            }
        }
        #endregion
    }
}
