/*
 * Handles sign-in for the login view. DoLogin reads the typed credentials from the view and passes
 * them to Login, then reports the outcome through OnLoginCompleted. Login tries the user model
 * first and, if that does not succeed, looks the same credentials up as a check-in point account
 * through ISpotModel. A point login also sets the shared ApplicationFramework state (user, event,
 * active spot) and downloads the event's data. Authorisation-code login is passed to a separate
 * presenter.
 */
using System;
using SignIn.Common.EventArgs;
using SignIn.ViewInterfaces;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer;

namespace SignIn.Presenters
{
    /// <summary>
    /// Login runs synchronously on the caller's thread, with no threading wrapper.
    /// </summary>
    public class UserLoginPresenter : AbstractPresenterBase<CLUser>
    {
        /// <summary>
        /// Raised by DoLogin only, never by Login, so callers that use Login directly get no event.
        /// </summary>
        public EventHandler<LoginCompletedEventArgs> OnLoginCompleted;

        public UserLoginPresenter(IUserLoginView loginView, IUserModel model)
            : base(loginView, model)
        {

        }

        public UserLoginPresenter(IUserLoginView loginView)
            : this(loginView, BusinessInterfaceVisitor.GetInterface<IUserModel>())
        {
        }

        /// <summary>
        /// 账号登录，成功后成为当前在线用户；不是用户账号时按签到点账号登录（当前会议、签到点为该签到点的）。
        /// 云端拒绝的账号（BadUserStatusException）与其它失败一样经 errorMessage 返回
        /// </summary>
        public bool Login(string loginId, string password, out string errorMessage)
        {
            try
            {
                // Exceptions other than a rejected-account status are not caught here and reach
                // the caller.
                if (LoginModel.Login(loginId, password, out errorMessage)) return true;
            }
            catch (Exception ex) when ((ex.InnerException ?? ex) is BadUserStatusException bad) // 云端下载时包在 TargetInvocationException 中
            {
                errorMessage = bad.ErrorMessage;
            }
            // An empty loginId skips the point lookup and returns false. The point model's own
            // error text is discarded, so a failed fallback leaves the user model's message in
            // errorMessage.
            var spot = string.IsNullOrEmpty(loginId) ? null : BusinessInterfaceVisitor.GetInterface<ISpotModel>().LoginBySpot(loginId, password, out _);
            if (spot == null) return false;
            // 授权码登录时，签到机已把授权码填入登录窗体
            var authAccessCode = (LoginView ?? ApplicationFramework.FormMain as IUserLoginView)?.AuthAccessCode;
            // On success errorMessage may still hold the user-model failure text, even though true
            // is returned.
            ApplicationFramework.CurrentUser = OnlineUserInfo.SpotUserOnline(spot.LoginId, spot.Password, spot.Title, authAccessCode, spot.SpotUserLoginTimeoutHours);
            // The event is re-fetched by the point's EventId and made current before the point is
            // activated and its data synchronised.
            ApplicationFramework.ChangeCurrentEvent(EventInterface.RefrshEventInfo(spot.EventId));
            ApplicationFramework.ChangeActivedSpot(spot);
            // 与选择会议时一样下载会议数据（以签到点校验码），签到在本地完成
            NewEventDataSynchronizer.Default.SynchronizeEventData(spot.EventId, CurrentView, true);
            return true;
        }

        /// <summary>
        /// 签到机授权码登录
        /// </summary>
        public SelfMachineUseAuthorizationInfo LoginByAuthCode(string authCode, string machineCode, out string errMessage)
        {
            // A new AuthCodeLoginPresenter is built on each call and shares this presenter's view.
            return new AuthCodeLoginPresenter(CurrentView).LoginByAuthCode(authCode, machineCode, out errMessage);
        }

        private IUserLoginView LoginView
        {
            get
            {
                // Null when the view is not an IUserLoginView; Login guards against that, but
                // DoInitView and DoLogin do not.
                return this.CurrentView as IUserLoginView;
            }
        }

        private IUserModel LoginModel
        {
            get
            {
                return this.CurrentModel as IUserModel;
            }
        }

        /// <summary>
        /// Clears the credentials and turns auto-login off every time the view is initialised.
        /// </summary>
        protected override void DoInitView(params string[] args)
        {
            // Both constructors take an IUserLoginView, which these unguarded writes rely on.
            LoginView.LoginId = "";
            LoginView.Password = "";
            LoginView.IsAutoLogin = false;
        }

        public void DoLogin()
        {
            string errorMessage;
            // The model reports failures through errorMessage instead of throwing, and that
            // message is passed on to the event unchanged.
            bool success = Login(LoginView.LoginId, LoginView.Password, out errorMessage);
            if (OnLoginCompleted != null)
            {
                OnLoginCompleted(this, new LoginCompletedEventArgs(success, errorMessage));
            }
        }
    }

}
