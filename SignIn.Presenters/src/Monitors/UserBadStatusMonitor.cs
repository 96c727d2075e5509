/*
 * Polls, on a System.Timers.Timer, whether the logged-in user has timed out or been flagged by the
 * server, and raises RecivedUserBadStatusException when either is the case. Start fires the first
 * tick after 100 ms, after which ticks come every 5 seconds. The login timeout is checked on every
 * tick and the server status on every second one. Both checks signal trouble by throwing
 * BadUserStatusException, which the tick handler turns into the event, while other exceptions are
 * only logged.
 */
using System;
using System.Threading;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.ViewInterfaces;
using SignIn.Framework.Monitors;
using SignIn.Framework.Resource;
using System.Timers;
namespace SignIn.Presenters.Monitors
{
    /// <summary>
    /// 用户收费状态监控器
    /// </summary>
    public class UserBadStatusMonitor
    {
        #region ctor
        public UserBadStatusMonitor(IContainerView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            this.OwnerCurrentView = view;
            // Subscribing once here lets Start and Stop be called repeatedly without adding
            // handlers.
            this._timer.Elapsed += _timer_Elapsed;
            this._checkUserStatusInterface = BusinessInterfaceVisitor.GetInterface<IUserChargeCheckResultModel>();
        }

        private readonly IUserChargeCheckResultModel _checkUserStatusInterface;
        private int _loopCount = 0;
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed can fire on pool threads while a previous tick is still running; TryEnter
            // drops the overlapping tick instead of queueing it.
            if (Monitor.TryEnter(_locker))
            {
                _loopCount++;
                // After the fast first tick, the interval is reset to 5000 ms through the view's
                // UI invoker.
                if (_timer.Interval != 5000)
                {
                    this.OwnerCurrentView.UiInvoke.Invoke(() =>
                    {
                        _timer.Interval = 5000;
                    });
                }
                try
                {
                    CheckIsLoginTimeout(); //检查是否登录超时

                    // Only entered ticks are counted, so the first tick skips the server call and
                    // ticks 2, 4, 6 and so on make it, roughly every 10 seconds.
                    if (_loopCount % 2 == 0)
                    {
                        CheckUserBadStatus();//检查用户状态
                    }
                }
                catch (BadUserStatusException ex)//通知用户被禁止了
                {
                    // The event is raised on the thread running the tick, not on the UI thread,
                    // and the lock is still held while handlers run.
                    this.OnRecivedUserBadStatusException(new RecivedUserBadStatusEventArgs(ex));
                }
                catch (Exception ex)
                {
                    Logger.Error<UserBadStatusMonitor>(ex);
                }
                finally
                {
                    Monitor.Exit(_locker);
                }
            }
        }
        #endregion

        private readonly System.Timers.Timer _timer = new System.Timers.Timer();

        public bool Stopped
        {
            get { return !_timer.Enabled; }
        }
        public void Start()
        {
            // Every Start restores the 100 ms interval, so a restarted monitor checks almost at
            // once.
            _timer.Interval = 100; //100毫秒
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        public IContainerView OwnerCurrentView { get; private set; }

        #region 事件处理

        public event EventHandler<RecivedUserBadStatusEventArgs> RecivedUserBadStatusException;
        void OnRecivedUserBadStatusException(RecivedUserBadStatusEventArgs args)
        {
            if (this.RecivedUserBadStatusException != null)
            {
                this.RecivedUserBadStatusException(this, args);
            }
        }
        #endregion

        /// <summary>
        /// 检查是否有不良状态
        /// </summary>
        private void CheckUserBadStatus()
        {
            //在线处理
            if (ApplicationFramework.CurrentParameter.IsOnline || (ApplicationFramework.CurrentParameter.IsAuto && NetworkStatusMonitor.DefaultMonitor.HasExtranet))
            {
                if (ApplicationFramework.CurrentUser != null && ApplicationFramework.CurrentUser.LoginUser != null)
                {
                    var uId = ApplicationFramework.CurrentUser.LoginUser.UserId;

                    #region 进行服务端的验证刷新
                    //进行服务端的验证刷新
                    var result = _checkUserStatusInterface.GetUserStatus(uId);
                    if (result != null)
                    {
                        if (result.ContainsKey("msg"))
                        {
                            // Any reply holding a "msg" key is treated as a bad status; a missing
                            // "code" key becomes an empty code.
                            throw new BadUserStatusException(uId.ToString(), result.ContainsKey("code") ? result["code"] : "", result["msg"]);
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// 判断登录是否已经超时
        /// </summary>
        /// <returns></returns>
        private void CheckIsLoginTimeout()
        {
            if (ApplicationFramework.CurrentUser != null)
            {
                var appConfig = this.OwnerCurrentView.CurrentEntity;
                if (appConfig != null)
                {
                    // Example: with a 30-minute timeout and a last operation at 10:00, a tick at
                    // 10:31 throws with code -50; when IsNull() holds for the time, no timeout is
                    // checked.
                    if (!appConfig.LastOperationTime.IsNull() && DateTime.Now - appConfig.LastOperationTime > ApplicationFramework.CurrentUser.UserLoginTimeoutSpan)
                    {
                        throw new BadUserStatusException(ApplicationFramework.CurrentUser.UserId.ToString(), (-50).ToString(), SR.GetResource("当前用户登陆已超时，请重新登录！"));
                    }
                    if (ApplicationFramework.CurrentUser.LastOperationTime.IsNull())
                    {
                        ApplicationFramework.CurrentUser.LastOperationTime = appConfig.LastOperationTime;
                    }
                    // _lastSavedActiveTime starts at DateTime.MinValue, so the first tick saves
                    // the config and later ticks save at most once per minute.
                    if (DateTime.Now - _lastSavedActiveTime >= _saveIntervalSpan)
                    {
                        _lastSavedActiveTime = DateTime.Now;
                        this.OwnerCurrentView.SaveAppConfig();
                    }
                }
            }
        }

        private DateTime _lastSavedActiveTime = DateTime.MinValue;
        private readonly TimeSpan _saveIntervalSpan = TimeSpan.FromMinutes(1);//1分钟存储一次
        private readonly object _locker = new object();
    }
}
