/*
 * Drives sign-in at a spot from a typed or scanned code. The code resolves the event, spot and
 * device, asks the spot model for a result, and keeps only users with normal status. It then saves
 * the join and scan log locally, raises the completion notification, sends a command to the
 * external screen and records failed scans. The view's CanReciveExternalData flag acts as a gate:
 * it is cleared while a sign-in runs, and input that does not come from the external screen is
 * dropped while it is cleared. The test batch methods walk every join of the current event on a
 * BackgroundWorker and time each sign-in with the shared stopwatch and counter. The rest forwards
 * room predistribution, card design, uploads, spot join refreshes and fuzzy search to other models
 * and presenters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Entity.JoinListView;
using SignIn.Entity.Predistribution;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ExtScreen;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using SignIn.Presenters.DataSynchronizer.Scopes;
using SignIn.Presenters.Predistribution;
using System.Threading.Tasks;
using System.Net;
using System.Windows.Forms;
using Communication;
using SignIn.Framework.Resource.EventImages;
using SignIn.Framework.Resource;

namespace SignIn.Presenters
{
    public class SignInPresenter : AbstractBrowsePresenter<CLSpot>
    {
        /// <summary>
        /// 完成总数
        /// </summary>
        private int _complateCount = 0;
        /// <summary>
        /// 计时器
        /// </summary>
        private readonly System.Diagnostics.Stopwatch _stopwatch = new System.Diagnostics.Stopwatch();
        #region 构造函数
         /// <summary>
         /// The spot model passed to the base becomes CurrentModel, which the sign-in and spot
         /// methods below cast back to ISpotModel.
         /// </summary>
         public SignInPresenter(ISignInView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<ISpotModel>())
        {
            
        }
        #endregion 构造函数
        #region 方法
        #region 共用方法

        /// <summary>
        /// Returns the current event's spots without recycled ones. The result is an empty list
        /// when no event is selected or when the model returns null.
        /// </summary>
        public IList<CLSpot> GetCurrentEventSpots()
        {
            if (ApplicationFramework.CurrentEvent == null)
            {
                return new List<CLSpot>();
            }
            // The null-coalesce ensures Where never runs on a null list. ToList gives the caller a
            // separate list it can change.
            return (((ISpotModel)CurrentModel).GetEventSpots(ApplicationFramework.CurrentEvent.EventId) ?? new List<CLSpot>()).Where(t=> !t.IsRecycled).ToList();
        }

        /// <summary>
        /// 会议模块接口
        /// </summary>
        protected IEventJoinModel EventJoinInterface 
        {
            get
            {
                // Resolved again on every access rather than cached, so it always reflects what
                // BusinessInterfaceVisitor currently returns.
                return BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            }
        } 
        #endregion 共用方法
        #region 签到
        #region 性能测试方法

        /// <summary>
        /// Performance test that runs DoSignInNoView for every join of the current event on a
        /// BackgroundWorker thread. It requires CurrentEvent to be set. An exception for one join
        /// is printed and the loop moves on to the next join.
        /// </summary>
        public void TestBatchSignInNotView()
        {
            //获取所有参会者
            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (sender, args) =>
                                 {
                                     foreach (
                                         CLEventUserJoin join in
                                             EventJoinInterface.GetEventAllJoins(
                                                 ApplicationFramework.CurrentEvent.EventId))
                                     {
                                         try
                                         {
                                             DoSignInNoView(join.SignInCode, false);
                                         }
                                         catch (Exception exp)
                                         {
                                             Console.WriteLine(exp);
                                         }
                                         // DoSignInNoView only queues work on WorkExecuter, so the
                                         // loop polls every 50 ms until that work finishes.
                                         // Sign-ins therefore run one at a time, with a further
                                         // 100 ms pause between them.
                                         while (WorkExecuter.IsBusy)
                                         {
                                             Thread.Sleep(50);
                                         }
                                         Thread.Sleep(100);
                                     }
                                 };
            worker.RunWorkerCompleted += (sender, args) =>
                                             {
                                                 // Resets the progress display with the finished text
                                                 // after the last join has been processed.
                                                 CurrentView.ShowProgress(0, SR.GetResource("完成..."), true);
                                             };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 签到,无界面刷新行为，用于签到性能测试
        /// </summary>
        /// <param name="inputCode">签到码</param>
        /// <param name="isFromExtScreen">是否外挂屏</param>
        public void DoSignInNoView(string inputCode, bool isFromExtScreen)
        {
            // Same flow as DoSignIn1, but the Completed step only finishes the progress display
            // and never sets view.SignInResult. This measures sign-in cost without the result view
            // refresh, and its timing goes to its own log file.
            DateTime startTime = DateTime.Now;
            _stopwatch.Reset();
            _stopwatch.Start();
            ISignInView view = (ISignInView)CurrentView;
            // Failed placeholder that WriteLog receives if the queued work returns early at the
            // gate or throws before a real result is assigned.
            SignInWithCodeResult result = new SignInWithCodeResult()
            {
                IsSuccess = false,
                IsFromTouch = isFromExtScreen,
                UserList = new List<CLEventUserJoin>(),
                Direction = view.Direction
            };
            WorkExecuter.Process(() =>
            {
                // Gate: input that is not from the external screen is ignored while the view is
                // not accepting external data.
                if (!isFromExtScreen && !view.CanReciveExternalData)
                {
                    return;
                }
                try
                {
                    // The flag is cleared before the sign-in call so that concurrent input is
                    // dropped. The catch restores it before rethrowing, and the success path
                    // restores it in the Completed step's finally.
                    view.CanReciveExternalData = false;
                    result = DoSignInAndParseSignInResult(inputCode, isFromExtScreen,direction:view.Direction);
                }
                catch { view.CanReciveExternalData = true; throw; }
            })
            .Completed(() =>
            {
                try
                {
                    // Progress 100 with the final flag true ends the progress display started for
                    // this sign-in.
                    view.ShowProgress(100, "", true);
                }
                finally { view.CanReciveExternalData = true; WriteLog(result, startTime, inputCode, @"c:\noviewsignin.log"); }
            }, false)
            .Run();
        }

        /// <summary>
        /// Database-path test: DoSignInDb runs synchronously on the worker thread, so unlike the
        /// other two batch tests there is no WorkExecuter wait, only a 100 ms pause per join.
        /// </summary>
        public void TestBatchDbSignIn()
        {
            //获取所有参会者
            var worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (sender, args) =>
                                 {
                                     foreach (
                                         CLEventUserJoin join in
                                             EventJoinInterface.GetEventAllJoins(
                                                 ApplicationFramework.CurrentEvent.EventId))
                                     {
                                         try
                                         {
                                             DoSignInDb(join.SignInCode, false);
                                         }
                                         catch (Exception exp)
                                         {
                                             Console.WriteLine(exp);
                                         }
                                         Thread.Sleep(100);
                                     }
                                 };
            worker.RunWorkerCompleted += (sender, args) =>
                                             {
                                                 CurrentView.ShowProgress(0, SR.GetResource("完成..."), true);
                                             };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Synchronous sign-in used for timing. The stopwatch restarts before the gate check, but
        /// an input dropped at the gate returns before the try, so it writes no log line.
        /// </summary>
        public void DoSignInDb(string inputCode, bool isFromExtScreen)
        {
            ISignInView view = (ISignInView)CurrentView;
            SignInWithCodeResult result = new SignInWithCodeResult()
            {
                IsSuccess = false,
                IsFromTouch = isFromExtScreen,
                UserList = new List<CLEventUserJoin>(),
                Direction = view.Direction
            };
            DateTime startTime = DateTime.Now;
            _stopwatch.Reset();
            _stopwatch.Start();
            if (!isFromExtScreen && !view.CanReciveExternalData)
            {
                return;
            }
            
            try
            {
                view.CanReciveExternalData = false;
                // Runs on the calling thread. The finally reopens the gate and logs whether the
                // call succeeded or threw, and any exception still propagates to the caller.
                result = DoSignInAndParseSignInResult(inputCode, isFromExtScreen, direction: view.Direction);
            }
            finally { view.CanReciveExternalData = true; WriteLog(result, startTime, inputCode, @"c:\dbsignin.log"); }
        }

        /// <summary>
        /// Test loop for DoSignIn1, the variant that also hands the result to the view. It waits
        /// for WorkExecuter to be idle and then pauses 100 ms before each next join.
        /// </summary>
        public void TestBatchSignIn()
        {
            //获取所有参会者
            var worker =new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (sender, args) =>
                                 {
                                     foreach (
                                         CLEventUserJoin join in
                                             EventJoinInterface.GetEventAllJoins(
                                                 ApplicationFramework.CurrentEvent.EventId))
                                     {
                                         try
                                         {
                                             DoSignIn1(join.SignInCode, false);
                                         }
                                         catch (Exception exp)
                                         {
                                             Console.WriteLine(exp);
                                         }
                                         while (WorkExecuter.IsBusy)
                                         {
                                             Thread.Sleep(50);
                                         }
                                         Thread.Sleep(100);
                                     }
                                 };
            worker.RunWorkerCompleted += (sender, args) =>
                                             {
                                                  CurrentView.ShowProgress(0, SR.GetResource("完成..."), true);
                                             };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="result">签到结果</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="inputCode">输入</param>
        private void WriteLog(SignInWithCodeResult result, DateTime startTime, string inputCode,string logPath)
        {
            // Appends one timing line per call to the given file and echoes it to the console. The
            // format puts the count ({4}) first, then the code, the start time in milliseconds,
            // the outcome and the elapsed ms. For example, the 5th call for code A1 taking 230 ms,
            // with the resource format unchanged, yields a line starting with [5] and ending with
            // 230. Any failure, such as an unwritable path, is printed and swallowed.
            try
            {
                _complateCount++;
                _stopwatch.Stop();
                // Opening with append set to true adds to an existing file and creates it if
                // absent.
                using (StreamWriter s = new StreamWriter(logPath, true))
                {
                    // The success text uses the first user's RealName, and only when the result is
                    // a completed successful sign-in. Every other case, null included, is logged
                    // as failed.
                    string message = string.Format(SR.GetResource("[{4}]---->>>>签到码：[{0}],开始时间：[{1}],签到结果：[{2}],{3}"),
                                                    inputCode,
                                                    startTime.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                                                    result != null && result.IsSignInSuccessCompleted() ? SR.GetResource("成功:") +
                                                                                             result.UserList[0].RealName : SR.GetResource("失败"),
                                                    _stopwatch.ElapsedMilliseconds,
                                                    _complateCount);
                    s.WriteLine(message);
                    Console.WriteLine(message);
                }
            }
            catch (Exception exp)
            {

                Console.WriteLine(exp);
            }
        }

        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="inputCode">输入的签到码</param>
        /// <param name="isFromExtScreen">是否外挂屏</param>
        public void DoSignIn1(string inputCode, bool isFromExtScreen)
        {
            // Background sign-in used by TestBatchSignIn. It shows progress, hands the result to
            // the view, and writes a timing line whether the work succeeded or not.
            DateTime startTime = DateTime.Now;
            _stopwatch.Reset();
            _stopwatch.Start();
            ISignInView view = (ISignInView) CurrentView;
            SignInWithCodeResult result = new SignInWithCodeResult()
                                              {
                                                  IsSuccess = false,
                                                  IsFromTouch = isFromExtScreen,
                                                  UserList = new List<CLEventUserJoin>(),
                                                  Direction = view.Direction
                                              };
            WorkExecuter.Process(() =>
                                     {
                                         if (!isFromExtScreen && !view.CanReciveExternalData)
                                         {

                                             return;
                                         }
                                         try
                                         {
                                             view.CanReciveExternalData = false;
                                             // Progress is set to 60 before the possibly slow
                                             // model query.
                                             CurrentView.ShowProgress(60, SR.GetResource("正在查询数据..."), false);
                                             result = DoSignInAndParseSignInResult(inputCode, isFromExtScreen, direction: view.Direction);
                                         }
                                         catch {
                                             view.CanReciveExternalData = true;
                                             throw; 
                                         }
                                     })
                .Completed(() =>
                               {
                                   try
                                   {
                                       view.ShowProgress(100, "", true);
                                       // Setting SignInResult is how the view receives the
                                       // outcome. It happens in the Completed step, after the
                                       // background work has finished.
                                       view.SignInResult = result;
                                       
                                   }
                                   finally
                                   {
                                       view.CanReciveExternalData = true;
                                       // Reopens the gate and writes the timing log even when
                                       // showing the result throws.
                                       WriteLog(result, startTime, inputCode, @"c:\signin.log");
                                   }
                               }, false)
                .Run();
        }

        /// <summary>
        /// 签到
        /// </summary>
        /// <param name="inputCode">输入的签到码</param>
        /// <param name="isFromExtScreen">是否外挂屏</param>
        public void DoSignIn(string inputCode, bool isFromExtScreen,string inputFromType= "")
        {
            // Main sign-in entry. Unlike DoSignIn1, the gate is checked and closed on the calling
            // thread before work is queued, so a second input arriving before the work starts is
            // already rejected. inputFromType is carried through to the result and the failure
            // log.
            ISignInView view = (ISignInView)CurrentView;
            if (!isFromExtScreen && !view.CanReciveExternalData)
            {
                return;
            }
            view.CanReciveExternalData = false;
            // Failed placeholder that keeps Input and InputFromType. Completed hands it to the
            // view unchanged if the queued work throws before replacing it.
            SignInWithCodeResult result = new SignInWithCodeResult()
            {
                IsSuccess = false,
                IsFromTouch = isFromExtScreen,
                UserList = new List<CLEventUserJoin>(),
                Direction = view.Direction,
                Input = inputCode,
                InputFromType = inputFromType
            };
            WorkExecuter.Process(() =>
            {
                try
                {
                    ShowProgress(60, SR.GetResource("正在查询数据..."), true);
                    // Direction is taken from the placeholder, so it is the view's direction read
                    // when the call began, not when the work runs.
                    result = DoSignInAndParseSignInResult(inputCode, isFromExtScreen,direction:result.Direction, inputFromType: inputFromType);
                    // When the sign-in succeeded and the gate setting is enabled, the gate is
                    // opened for the first matched user on a separate task. That task is not
                    // awaited, so the result display does not wait for the gate.
                    if (result != null && result.IsSignInSuccessCompleted() && ApplicationFramework.App.OpenWingGate)
                    {
                        Task.Factory.StartNew(() =>
                                                  {
                                                      OpenDefaultWingGate(result.UserList[0].uuid);
                                                  });
                    }
                }
                finally  {
                    // Reopened inside the work rather than in Completed, so new input can be
                    // accepted before the view shows this result.
                    view.CanReciveExternalData = true;
                }
            })
            .Completed(() =>
            {
                view.ShowProgress(100, "", true);
                view.SignInResult = result;
            },false)
            .Run();
        }

        /// <summary>
        /// Sends a GET request to a local HTTP endpoint with the configured gate IP address and the
        /// join uuid as query parameters. DownloadStringAsync returns at once and its response is
        /// ignored. Only errors raised while starting the request, such as an invalid URI, reach
        /// the catch and are logged.
        /// </summary>
        private void OpenDefaultWingGate(string uuid)
        {

            try
            {
                var client = new WebClient();
                client.DownloadStringAsync(new Uri(string.Format("http://localhost:51785/ext/opendoor?ip={0}&uuid={1}",
                                                                 ApplicationFramework.App.WingGateIpAddress, uuid)));
            }
            catch (Exception exp)
            {
                Logger.Error(exp);
            }
        }

        /// <summary>
        /// 执行签到
        /// </summary>
        /// <param name="code">签到码</param>
        /// <param name="isFromExtScreen">是否从外挂屏幕来</param>
        /// <param name="eid">事件ID</param>
        /// <param name="sid">签到点ID</param>
        /// <param name="deviceCode">签到设备编号</param>
        /// <param name="direction">签退方向</param>
        /// <param name="inputFromType">签到来源（字符串）</param>
        /// <returns></returns>
        public SignInWithCodeResult DoSignInAndParseSignInResult(string code, bool isFromExtScreen, long eid = 0,
                                                                 long sid = 0, string deviceCode = "",SignInDirection direction = 0,string inputFromType = "")
        {//发送正在签到指令
            // The waiting command is sent before any validation, so the external screen switches
            // to waiting even if the spot check below throws.
            SendCmdToExtScreen(ExtScreenCmds.WaitSignInFeedback);
            // A non-positive event id falls back to the current event, which must then be
            // non-null.
            eid = eid <= 0 ? ApplicationFramework.CurrentEvent.EventId : eid;
            // A missing spot id falls back to the active spot. If neither gives a positive id, the
            // SignInBaseException below is thrown to the caller.
            if (sid <= 0 && ApplicationFramework.ActivedSpot != null)
            {
                sid = ApplicationFramework.ActivedSpot.SpotId;
            }
            if (sid <= 0)
            {
                throw new SignInBaseException(SR.GetResource("无效的签到点，请选择需要的签到点进行签到！"));
            }
            // A blank device code means this machine's device.
            deviceCode = string.IsNullOrWhiteSpace(deviceCode) ? ApplicationFramework.CurrentDevice.DeviceCode : deviceCode;
            SignInWithCodeResult result = null;
            ISpotModel spotBean = (ISpotModel)CurrentModel;
            // The active spot object is reused when its id matches. Otherwise the spot is loaded
            // by id, and GetSignInResult then reads its SpotId and SpotType.
            CLSpot spot = (ApplicationFramework.ActivedSpot != null && ApplicationFramework.ActivedSpot.SpotId == sid) ? ApplicationFramework.ActivedSpot : spotBean.GetModelByBusinessId(sid);
            result = GetSignInResult(code, eid, spot,deviceCode, direction, inputFromType);
            // GetSignInResult returns null when the input normalises to an empty code. A failed
            // result carrying the resolved event, spot and device is built so the steps below
            // always get a non-null result.
            if (result == null)
            {
                result = new SignInWithCodeResult()
                {
                    IsSuccess = false,
                    UserList = new List<CLEventUserJoin>(),
                    Input = code,
                    EventId = eid,
                    SpotId = sid,
                    DeviceCode = deviceCode,
                    Direction = direction
                };
            }
            // These two values are written after the model call, overriding anything the model or
            // GetSignInResult set.
            result.IsFromTouch = isFromExtScreen;
            result.InputFromType = inputFromType;
            // Order matters: the join and scan log are saved locally before listeners are
            // notified, the external screen is updated and failures are recorded.
            SaveSignInResultFromRemoteSignInResult(result);
            // The completion event fires only when CanDoSignInCompleted holds, not on every input.
            if (result.CanDoSignInCompleted())
            {
                NotifySignInSuccessedEvent(result);
            }
            
            ShowResultToExtScreen(result);
            // The spot is passed because the failure log records its title and type, which the
            // result does not carry.
            TryDoRecordScanFailedLog(result, spot);
            return result;
        }

        /// <summary>
        /// 通过签到码获取签到结果（调用后台）
        /// </summary>
        /// <param name="input">签到码、参会者编码或者手机号</param>
        /// <param name="eventId">事件Id</param>
        /// <param name="spot">签到点</param>
        /// <param name="deviceCode">签到设备编号</param>
        /// <param name="inputFromType">签到来源（字符串） 提供默认实现</param>
        /// <returns></returns>
        protected virtual SignInWithCodeResult GetSignInResult(string input, long eventId, CLSpot spot, string deviceCode, SignInDirection direction, string inputFromType = "")
        {
            // Normalises the raw input with SignInInputHelper. An empty normalised code skips the
            // model call entirely and returns null.
            SignInWithCodeResult result = null;
            string code = SignInInputHelper.ProcessSignInCodeInput(input);
            if (!string.IsNullOrEmpty(code))
            {
                try
                {
                    // The second-to-last argument is 1 for ServerMeal spots and 0 for every other
                    // spot type.
                    result = ((ISpotModel)CurrentModel).GetSignInResult(eventId, spot.SpotId, code, deviceCode, spot.SpotType == HYEnum.ScanSpotType.ServerMeal ? 1 : 0, direction, inputFromType);
                }
                catch (Exception exp)
                {
                    
                    // A model exception becomes a failed result instead of propagating. The
                    // message and LastError use the inner exception when one exists, and the outer
                    // one otherwise.
                    result = new SignInWithCodeResult()
                    {
                        Code = code,
                        IsSuccess = false,
                        Message =
                            exp.InnerException != null
                                ? exp.InnerException.Message
                                : exp.Message,
                        LastError = exp.InnerException != null ? exp.InnerException : exp,
                        EventId = eventId,
                        SpotId = spot.SpotId,
                        DeviceCode = deviceCode,
                        Direction = direction
                    };
                }
                if (result != null)
                {
                    // Input is always the raw text and Code the normalised code, unless the model
                    // supplied its own Code.
                    result.Input = input;
                    result.InputFromType = inputFromType;
                    if (string.IsNullOrEmpty(result.Code))
                    {
                        result.Code = code;
                    }
                    if (result.UserList != null && result.UserList.Any())
                    {
                        // Only users with Normal status are kept. For example, a list of two users
                        // with one cancelled becomes one user, and IsSuccess is untouched. If none
                        // remain, IsSuccess becomes false. An already empty list is left as it is,
                        // and so is its success flag.
                        result.UserList = result.UserList.Where(t => t.Status == HYEnum.JoinStatus.Normal).ToList();
                        if (result.UserList.Count <= 0)
                        {
                            result.IsSuccess = false;
                        }
                    }
                    // The event, spot and device fields are filled from the request only where the
                    // model left them unset, so values returned by the model are kept.
                    if (result.EventId <= 0)
                    {
                        result.EventId = eventId;
                    }
                    if (result.SpotId <= 0)
                    {
                        result.SpotId = spot.SpotId;
                    }
                    if (string.IsNullOrWhiteSpace(result.DeviceCode))
                    {
                        result.DeviceCode = deviceCode;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Records a failed scan for any of three cases: an exception, a result that is not
        /// successful, or a result that matched a user but did not complete a successful sign-in.
        /// Each log is marked NeedUpload.
        /// </summary>
        private void TryDoRecordScanFailedLog(SignInWithCodeResult result, CLSpot spot)
        {
            if (result.LastError != null || !result.IsSuccess || (result.CanDoSignInCompleted() && !result.IsSignInSuccessCompleted()))
            {
                ScanFailedLog log = new ScanFailedLog()
                {
                    NeedUpload = true,
                    SignInCode = result.Code,
                    Input = result.Input,
                    SpotId = result.SpotId,
                    SpotTitle = spot.Title,
                    SpotType = spot.SpotType,
                    EventId = result.EventId,
                    DeviceCode = result.DeviceCode,
                    Direction = result.Direction,
                    FailedMessage = result.Message,
                    FailedMessageCode = result.MessageCode,
                    AddTime = DateTime.Now,
                    SignFromType =
                        ApplicationFramework.CurrentParameter.IsAuto
                            ? SignFromTypeEnum.Automatic
                            : (ApplicationFramework.CurrentParameter.IsOnline
                                   ? SignFromTypeEnum.Card
                                   : SignFromTypeEnum.Client),
                    Error = result.LastError,
                    Remark = SR.GetResource("记录来源pc客户端"),
                    InputFromType = result.InputFromType
                };
                // Device name and type are filled in only when the result came from this machine's
                // device.
                if (result.DeviceCode == ApplicationFramework.CurrentDevice.DeviceCode)
                {
                    log.DeviceName = ApplicationFramework.CurrentDevice.DeviceName;
                    log.DeviceTypeName = "PC";
                }
                // Join details are copied from the first user when the result can complete a
                // sign-in, so a failed log can be traced to the person.
                if (result.CanDoSignInCompleted())
                {
                    var join = result.UserList[0];
                    log.JoinUuid = join.uuid;
                    log.JoinMobile = join.Mobile;
                    log.JoinMail = join.Email;
                    log.JoinName = join.RealName;
                    log.JoinId = join.JoinId;
                }
                // Failed results without a message get the exception text if there was one, and
                // otherwise a not-found message.
                if (string.IsNullOrWhiteSpace(log.FailedMessage) && !result.IsSuccess)
                {
                    log.FailedMessage = log.Error != null
                                            ? log.Error.ToString()
                                            : SR.GetResource("没有找到参会者，请重新输入！");
                }
                // Failure types are checked in precedence order: exception first, then the spot's
                // scan limit, then a successful match that may not scan. If none applies,
                // FailedType keeps its default.
                if (result.LastError != null)
                {
                    log.FailedType = ScanFailedType.Exception;
                }
                else if (result.IsSpotCanScanMaxCount)
                {
                    log.FailedType = ScanFailedType.SpotReachedMaxScanCount;
                }
                else if (result.IsSuccess && !result.CanScan)
                {
                    log.FailedType = ScanFailedType.PeopleReachedMaxCount;
                }
                // A new ScanFailedLogModel is created for each save, and AddOrUpdate stores the
                // log.
                ScanFailedLogModel model = new ScanFailedLogModel();
                model.AddOrUpdate(log);
            }
        }
        /// <summary>
        /// 保存签到结果
        /// </summary>
        /// <param name="result"></param>
        protected void SaveSignInResultFromRemoteSignInResult(SignInWithCodeResult result)
        {
            // Persists the outcome locally. Nothing is saved unless the result can complete a
            // sign-in, and the join and scan log are saved only for a successful completion.
            if (result.CanDoSignInCompleted())
            {
                // A result that matched but may not scan and has no message gets a
                // not-on-the-allowed-list message. The external screen and the failure log read
                // this field later.
                if (result.IsSuccess && !result.CanScan && string.IsNullOrEmpty(result.Message))
                {
                    result.Message = SR.GetResource("参会者不在允许名单内，请重新输入！");
                }
                if (result.IsSignInSuccessCompleted())
                {
                    var join = result.UserList[0];
                    long oldLocalId = join.LocalId;
                    // When online, when a LAN client, or when the join has no local id, the
                    // returned join's LocalId is replaced by the id of the stored join with the
                    // same uuid (including the deleted-aware lookup flag), or 0 when there is
                    // none.
                    if (ApplicationFramework.CurrentParameter.IsOnline ||
                        ApplicationFramework.CurrentParameter.IsLanClient ||
                        oldLocalId <= 0)
                    {
                        CLEventUserJoin oldJoin = EventJoinInterface.GetEventJoinByUuid(join.uuid, true);
                        join.LocalId = oldJoin != null ? oldJoin.LocalId : 0;
                        try
                        {
                            //保存参会信息
                            EventJoinModel joinModel = new EventJoinModel();
                            // The save runs under a per-uuid lock scope. A failure is wrapped and
                            // logged instead of thrown, so a local storage problem does not cancel
                            // the sign-in result.
                            using(new SingleJoinTryLockScope(join.uuid,SR.GetResource("签到更新本地名单")))
                            joinModel.AddOrUpdate(join);
                        }
                        catch (Exception exp)
                        {
                            Logger.Error(new SignInBaseException(SR.GetResource("签到更新本地名单失败！"), exp));
                        }
                    }
                    // Only the first scan log is saved, and only when its LogId is greater than 1
                    // or this machine is the LAN server.
                    if (result.ScanLogs != null && result.ScanLogs.Any())
                    {
                        if (result.ScanLogs[0].LogId > 1 || ApplicationFramework.CurrentParameter.IsLanServer)
                        {
                            // A scan log without a uuid takes the first user's uuid so the saved
                            // record links to the join.
                            if (string.IsNullOrEmpty(result.ScanLogs[0].UUId) && result.UserList != null && result.UserList.Count > 0)
                            {
                                result.ScanLogs[0].UUId = result.UserList[0].uuid;
                            }
                            //保存签到记录
                            ScanLogModel logModel = new ScanLogModel();
                            logModel.AddOrUpdate(result.ScanLogs[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses one external-screen command from the result. It does nothing when no external
        /// screen is active.
        /// </summary>
        private void ShowResultToExtScreen(SignInWithCodeResult result)
        {
            ExtScreenInfo screen;
            if (!ExtScreenManager.Instance.TryGetActivedScreen(out screen))
            {
                return;
            }
            // Sends when there is a view and results are to be sent to the external screen, or
            // when there is no view and client results are to be shown.
            if ((CurrentView != null && ApplicationFramework.IsSendSignInResultToExtScreen) || (CurrentView==null && ApplicationFramework.IsShowClientSignInResult))
            {
                // The decision and send run on a separate task, so DoSignInAndParseSignInResult
                // returns without waiting for the screen.
                Task.Factory.StartNew(() =>
                                          {
                                              // The checks below run in a fixed order, and the
                                              // first that matches sends its command and stops: no
                                              // users, message code -10, several users,
                                              // allowed-list refusal, non-normal status, then
                                              // success. A result that matches none of them sends
                                              // nothing.
                                              if (result == null || result.UserList == null || result.UserList.Count <= 0)
                                              {
                                                  SendCmdToExtScreen(ExtScreenCmds.NotFoundJoin);
                                                  return;
                                              }
                                              if ((int)result.MessageCode == -10)
                                              {
                                                  SendCmdToExtScreen(ExtScreenCmds.SignInCountIsEmpty);
                                                  return;
                                              }
                                              if (result.UserList.Count > 1)
                                              {
                                                  // With several matches, touch input searched by
                                                  // mobile or sign-in code is reported as bad input.
                                                  // Every other multiple-match case is reported as a
                                                  // repeated mobile or code.
                                                  if (result.IsFromTouch && (result.SearchField == HYEnum.Qd.Mobiles || result.SearchField == HYEnum.Qd.SignInCode))
                                                  {
                                                      SendCmdToExtScreen(ExtScreenCmds.ErrorInput);
                                                      return;
                                                  }
                                                  SendCmdToExtScreen(ExtScreenCmds.MobileOrSignInCodeRepeat);
                                                  return;
                                              }

                                              if (result.IsSuccess && !result.CanScan)
                                              {
                                                  SendCmdToExtScreen(ExtScreenCmds.NotAllowSignIn);
                                                  return;
                                              }
                                              CLEventUserJoin join = result.UserList[0];
                                              if (join.Status != HYEnum.JoinStatus.Normal)
                                              {
                                                  SendCmdToExtScreen(ExtScreenCmds.NotFoundJoin);
                                                  return;
                                              }
                                              if (result.IsSignInSuccessCompleted())
                                              {
                                                  bool canPrint = false;
                                                  string msg = "";
                                                  // The print check is done only for touch input on
                                                  // spots whose SpotAction is 3 or more. A temporary
                                                  // result presenter without a view decides and fills
                                                  // msg.
                                                  if (result.IsFromTouch)
                                                  {
                                                      var spot = CurrentModel.GetModelByBusinessId(result.SpotId);
                                                      if (spot != null && spot.SpotAction >= 3)
                                                      {
                                                          var resultPresenter = new EventJoinSignInResultDetailPresenter(null);
                                                          canPrint = resultPresenter.CheckCanPrintCard(
                                                              ApplicationFramework.CurrentEvent, spot, join, out msg);
                                                      }
                                                  }
                                                  // CanPrint and the refusal message are set on the
                                                  // result before the command is built, so the command
                                                  // can carry them.
                                                  result.CanPrint = canPrint;
                                                  result.NotAllowPrintErrorMessage = msg;
                                                  // In local mode, when the join has an image name,
                                                  // the event's image visitor is asked whether that
                                                  // local image exists before the command is built.
                                                  if (ApplicationFramework.IsLocalModel && !string.IsNullOrWhiteSpace(join.EventUserJoinImage))
                                                  {
                                                      EventImageVisitorFactory.GetEventImageVisitor(join.EventId)
                                                              .Exist(Framework.Interface.EventImageType.LocalImage, join.EventUserJoinImage);
                                                  }
                                                  var cmd = result.GetSendToExtScreenCmdDetailsV2();
                                                  

                                                  SendCmdToExtScreen(cmd);
                                              }
                                          });
            }
        }

        private void NotifySignInSuccessedEvent(SignInWithCodeResult result)
        {
            // The completed-sign-in notification is raised through ApplicationFramework under the
            // name EventJoinSignInCompleted, with args holding the result and its touch flag.
            var eventArgs = new SignInCompletedEventArgs(result,
                                                         result.IsFromTouch);
            ApplicationFramework.Notify("EventJoinSignInCompleted", eventArgs);
        }
        #endregion 签到
        /// <summary>
        /// 向外挂显示屏发送指令
        /// </summary>
        /// <param name="cmd"></param>
        public void SendCmdToExtScreen(string cmd)
        {
            // Every external-screen command, including the ones from ShowResultToExtScreen, is
            // dropped when sending sign-in results to the external screen is turned off.
            if (!ApplicationFramework.IsSendSignInResultToExtScreen)
            {
                return;
            }
            // Only the StartUse command is extended: a colon and the active spot's title are
            // appended, or an empty title when no spot is active. All other commands pass through
            // unchanged.
            cmd = cmd.Equals(ExtScreenCmds.StartUse) ? ExtScreenCmds.StartUse + ":" + ((ApplicationFramework.ActivedSpot!=null)? ApplicationFramework.ActivedSpot.Title : "") : cmd;
            // The message is sent on the UI thread, through the view when there is one and
            // otherwise through the main form. With neither, nothing is sent.
            if (CurrentView != null)
            {
                CurrentView.UiInvoke.Invoke(() =>
                                                {
                                                    ConRemoting.SendMsg(cmd);
                                                });
            }
            else if (ApplicationFramework.FormMain != null)
            {
                ApplicationFramework.FormMain.SafeRunMethod(() =>
                {
                    ConRemoting.SendMsg(cmd);
                });
            }
        }
        #endregion 签到

        #region 预分房预获取方法
        /// <summary>
        /// 获取活动预分房规则
        /// </summary>
        /// <returns></returns>
        public DistributionRule GetEventDistributionRule()
        {
            // Returns the current distribution rule of the current event, so CurrentEvent must be
            // set.
            var model = BusinessInterfaceVisitor.GetInterface<IDistributionRuleModel>();
            return model.GetEventCurrentRule(ApplicationFramework.CurrentEvent.EventId);
        }

        /// <summary>
        /// 获取活动所有参会者
        /// </summary>
        /// <param name="eventId">活动Id</param>
        /// <returns></returns>
        public IList<CLEventUserJoin> GetEventAllJoins(long eventId)
        {
            // Passes straight through to the join model for the given event id.
            return EventJoinInterface.GetEventAllJoins(eventId);
        }

        /// <summary>
        /// 调整为单人房
        /// </summary>
        /// <param name="join"></param>
        /// <param name="hotelName"></param>
        /// <param name="realRoom"></param>
        /// <param name="virtualRoom"></param>
        /// <param name="roomType"></param>
        public void ChangeToSingleBed(CLEventUserJoin join, DistributionRule rule, string hotelName, string realRoom, string virtualRoom, string roomType)
        {
            // Each predistribution method below creates its own DistributeJoinRoomPresenter
            // without a view and hands the work to it, so no state is kept between calls.
            DistributeJoinRoomPresenter distributePresenter = new DistributeJoinRoomPresenter(null);
            distributePresenter.ChangeToSingleBed(join,rule, hotelName, realRoom, virtualRoom, roomType);
        }

        /// <summary>
        /// 清除分配信息
        /// </summary>
        /// <param name="join"></param>
        public void ClearPredistribute(CLEventUserJoin join)
        {
            DistributeJoinRoomPresenter distributePresenter = new DistributeJoinRoomPresenter(null);
            distributePresenter.ClearPredistribute(join);
        }
        /// <summary>
        /// 更新同住伙伴为新的参会者
        /// </summary>
        /// <param name="srcJoin">房人1</param>
        /// <param name="partner">房人2</param>
        /// <returns></returns>
        public void UpdatePartner(CLEventUserJoin srcJoin, CLEventUserJoin partner, string spareVirtualRoomNo = "")
        {
            DistributeJoinRoomPresenter distributePresenter = new DistributeJoinRoomPresenter(null);
            // An empty spareVirtualRoomNo is passed on as is, and the room presenter decides what
            // it means.
            distributePresenter.UpdatePartner(srcJoin, partner,spareVirtualRoomNo);
        }

        public void CheckInEmptyBedRoom(CLEventUserJoin srcJoin, CLEventUserJoin checkInedJoin, string newVirtualRoomNo)
        {
            DistributeJoinRoomPresenter distributePresenter = new DistributeJoinRoomPresenter(null);
            distributePresenter.CheckInEmptyBedRoom(srcJoin, checkInedJoin, newVirtualRoomNo);
        }
        #endregion 预分房预获取方法

        #region 同行证卡片设计
        public ChestCardDesign GetCardDesign(long designId)
        {
            // Looks up the design within the current event, which must be selected.
            var model = BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>();
            return model.GetDesignById(ApplicationFramework.CurrentEvent.EventId, designId);
        }
        #endregion 同行证卡片设计

        #region 参会者
        public void DoUploadJoins()
        {
            // Runs in the background: loads the current event's joins that still need uploading,
            // shows their count, and uploads only joins, passing null for the other data kinds.
            WorkExecuter.Process(() =>
                                     {
                                         IEventJoinModel model = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                                         long eid = ApplicationFramework.CurrentEvent.EventId;
                                         IList<CLEventUserJoin> data = model.GetNeedUploadData(eid);
                                         ShowProgress(0,string.Format(SR.GetResource("正在上传[{0}]条参会者..."),data.Count));
                                         model.UploadEventData(eid, data, null, null, null);
                                     }).Completed(()=>
                                                      {
                                                          // The message appears in Completed. It is shown
                                                          // after the upload call returns and does not report
                                                          // how many items were accepted.
                                                          CurrentView.ShowMessage(SR.GetResource("上传完成！"), "提示");
                                                      },true).Run();

        }
        #endregion 参会者

        #region 签到记录
        /// <summary>
        /// 上传签到记录
        /// </summary>
        public void DoUploadScanLogs()
        {
            // Same pattern as DoUploadJoins, but sends the pending scan logs through the join
            // model's upload call, in its third argument, with null for joins.
            WorkExecuter.Process(() =>
                                     {
                                         IEventJoinModel joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                                         IScanLogModel model = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
                                         long eid = ApplicationFramework.CurrentEvent.EventId;
                                         IList<CLScanLog> logs = model.GetNeedUploadData(eid);
                                         ShowProgress(0,string.Format(SR.GetResource("正在上传[{0}]条签到记录..."),logs.Count));
                                         joinModel.UploadEventData(eid, null, logs, null,null);
                                     }).Completed(()=>
                                     {
                                         CurrentView.ShowMessage(SR.GetResource("上传完成！"), "提示");
                                     },true).Run();
            
        }
        #endregion 签到记录

        #region 列表和搜索

        #region 刷新
        /// <summary>
        /// 刷新当前签到点的所有签到记录
        /// </summary>
        public void RefreshSpotSignInJoins()
        {
            // The spot is read from the view on the calling thread before the work is queued. The
            // list is filled in the background and then passed with that spot to the completion
            // event.
            List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
            ISignInView view = (ISignInView)CurrentView;
            CLSpot spot = view.CurrentSpot;
            WorkExecuter.Process(() =>
                                    {
                                        ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                                        joins.AddRange(EventJoinInterface.GetSpotSignInJoins(spot.EventId, spot.SpotId));
                                        ShowProgress(100, "", true);
                                    })
                .Completed(() => OnRefreshSpotSignInJoinsComplated(new RefreshSpotJoinsComplatedEventArgs(spot, joins)), true)
                .Run();
        }

        public event EventHandler<RefreshSpotJoinsComplatedEventArgs> RefreshSpotSignInJoinsComplated;

        protected virtual void OnRefreshSpotSignInJoinsComplated(RefreshSpotJoinsComplatedEventArgs args)
        {
            // The handler is copied to a local variable so a subscriber removed between the null
            // check and the call cannot leave a null delegate to invoke.
            var handler = RefreshSpotSignInJoinsComplated;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Raised with the spot and the joins signed in at it today, after
        /// RefreshSpotTodaySignInJoins finishes.
        /// </summary>
        public event EventHandler<RefreshSpotJoinsComplatedEventArgs> RefreshSpotTodaySignInJoinsComplated;
        /// <summary>
        /// 刷新所选当前签到点当天的签到记录
        /// </summary>
        public void RefreshSpotTodaySignInJoins()
        {
	        List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
            ISignInView view = (ISignInView)CurrentView;
            CLSpot spot = view.CurrentSpot;
	        WorkExecuter.Process(() =>
	                             {
                                     ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                                     // The range covers today from midnight up to one second
                                     // before the next midnight.
                                     var today = DateTime.Now.Date;
	                                 joins.AddRange(EventJoinInterface.GetSpotSignInJoins(spot.EventId, spot.SpotId, today, today.AddDays(1).AddSeconds(-1)));
                                     ShowProgress(100, "", true);
	                             })
	                    .Completed(() =>
	                               {
	                                   // Raised directly from the event field, without the local
	                                   // copy that OnRefreshSpotSignInJoinsComplated uses.
	                                   if (RefreshSpotTodaySignInJoinsComplated != null)
	                                       RefreshSpotTodaySignInJoinsComplated(this, new RefreshSpotJoinsComplatedEventArgs(spot,joins));
	                               }, true)
	                    .Run();

        }
        #endregion 刷新

        #region 模糊搜索
        /// <summary>
        /// 判断指定字段是否支持模糊搜索查询
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private bool IsSupportSearchLike(string fieldName)
        {
            // Null or empty names are not searchable. Extra fields are always searchable. Any
            // other field qualifies only if it maps to a searchable string-typed property.
            if (string.IsNullOrEmpty(fieldName))
            {
                return false;
            }
            //以_开头为扩展字段
            if (fieldName.IsExtraField())
            {
                //表示扩展字段
                return true;
            }
            var property = fieldName.GetCanSearchPropertyInfo();
            return property != null && property.PropertyType == typeof(string);
        }

        public event EventHandler<RefreshSpotJoinsComplatedEventArgs> SearchLikeJoinsComplaged;

        protected virtual void OnSearchLikeJoinsComplaged(RefreshSpotJoinsComplatedEventArgs args)
        {
            var handler = SearchLikeJoinsComplaged;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Searches joins of the spot's event with the keyword. The query is the event-id condition
        /// plus the OR group from BuildSearchLikeCondition, so it is not limited to the spot's own
        /// sign-ins. The Finally step closes the progress display after the search.
        /// </summary>
        public void SearchLike(string keyword)
        {
            ISignInView view = (ISignInView)CurrentView;
            CLSpot spot = view.CurrentSpot;
            IList<CLEventUserJoin> joins = null;
            WorkExecuter.Process(() =>
                                     {
                                         ShowProgress(0, SR.GetResource("正在执行搜索..."), true);
                                         FilterCondition filterOr = BuildSearchLikeCondition(spot, keyword);
                                         FilterCondition filterAnd =
                                             FilterCondition.CreateFilterCondition("EventId",
                                                                                   spot.EventId,
                                                                                   FilterCompareType.Equal);
                                         List<FilterCondition> filters = new List<FilterCondition>()
                                                                             {
                                                                                 filterAnd,
                                                                                 filterOr
                                                                             };
                                         joins = EventJoinInterface.GetAllByFilters(filters);
                                     })
                .Completed(
                    () =>
                    OnSearchLikeJoinsComplaged(new RefreshSpotJoinsComplatedEventArgs(spot, joins)), true)
                .Finally(() => ShowProgress(100, "", true))
                .Run();
        }

        /// <summary>
        /// Starts from the quick-search condition for the keyword and sets its group logic to And.
        /// It then adds a Contains, Or condition for each display column not already present that
        /// IsSupportSearchLike accepts. For example, columns RealName, Age and an extra field add
        /// RealName if it is missing, skip Age unless it maps to a string, and add the extra field.
        /// </summary>
        private FilterCondition BuildSearchLikeCondition(CLSpot spot, string keyword)
        {
            FilterCondition filterOr = FilterConditionHelper.BuildQuickSearchFilterCondition(keyword);
            filterOr.LogicType = FilterLogicType.And;
            if (spot.SignInDisplayTableColumns != null && spot.SignInDisplayTableColumns.Any())
            {
                foreach (TableColumn col in spot.SignInDisplayTableColumns)
                {
                    if (!filterOr.SubFilterConditions.Exists(t => t.KeyName == col.FieldName) &&
                        IsSupportSearchLike(col.FieldName))
                    {
                        FilterCondition filterCondition = FilterCondition.CreateFilterCondition(col.FieldName, keyword,
                                                                                                FilterCompareType.
                                                                                                    Contains,
                                                                                                FilterLogicType.Or);
                        filterOr.SubFilterConditions.Add(filterCondition);
                    }
                }
            }
            // Any SignInCode condition is removed at the end, whether it came from the quick
            // search or from a display column, so fuzzy search never matches on sign-in code.
            FilterCondition signInCode =
                filterOr.SubFilterConditions.FirstOrDefault(t => t.KeyName == "SignInCode");
            if (signInCode != null)
            {
                filterOr.SubFilterConditions.Remove(signInCode);
            }
            return filterOr;
        }

        public IList<CLEventUserJoinField> GetSupportSearchLikeFields()
        {
            var spot = ((ISignInView) CurrentView).CurrentSpot;
            // A random GUID is used as the keyword only so the condition can be built. The method
            // reads which field names ended up in the group, never the keyword.
            var filter = this.BuildSearchLikeCondition(spot,Guid.NewGuid().ToString());
            // Returns the current event's fields whose names appear in that condition, which are
            // the fields SearchLike would actually match.
            return ApplicationFramework.CurrentEvent.GetCurrentFields(0, true).Where(t => filter.SubFilterConditions.Exists(x => x.KeyName == t.FieldName)).ToList();


        }
        #endregion 模糊搜索
        #endregion 列表和搜索
        #region 刷脸签到


        /// <summary>
        /// Synchronous sign-in that returns the result to the caller instead of setting it on the
        /// view. When the gate is closed and the input is not from the external screen, it returns
        /// the failed placeholder without calling the model.
        /// </summary>
        public SignInWithCodeResult DoFaceSignIn(string inputCode, bool isFromExtScreen)
        {
            var view = ((ISignInView) CurrentView);
            SignInWithCodeResult result = new SignInWithCodeResult()
            {
                IsSuccess = false,
                IsFromTouch = isFromExtScreen,
                UserList = new List<CLEventUserJoin>(),
                Direction = view.Direction
            };
            if (!isFromExtScreen && !view.CanReciveExternalData)
            {
                return result;
            }
            try
            {
                view.CanReciveExternalData = false;
                // Runs the full sign-in pipeline on the calling thread. On an exception the catch
                // reopens the gate and rethrows.
                result = DoSignInAndParseSignInResult(inputCode, isFromExtScreen, direction: result.Direction);
            }
            catch
            {
                view.CanReciveExternalData = true;
                throw;
            }
            return result;
        }

        #endregion 刷脸签到
    }



    #endregion 方法
}
