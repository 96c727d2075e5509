using System;
using SignIn.Common.EventArgs;
using SignIn.ViewInterfaces;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Presenters
{
    /// <summary>
    /// Login runs synchronously on the caller's thread, with no threading wrapper.
    /// </summary>
    public class UserLoginPresenter : AbstractPresenterBase<CLUser>
    {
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
        /// 账号登录，成功后成为当前在线用户
        /// </summary>
        public bool Login(string loginId, string password, out string errorMessage)
        {
            return LoginModel.Login(loginId, password, out errorMessage);
        }

        /// <summary>
        /// 签到机授权码登录
        /// </summary>
        public SelfMachineUseAuthorizationInfo LoginByAuthCode(string authCode, string machineCode, out string errMessage)
        {
            return new AuthCodeLoginPresenter(CurrentView).LoginByAuthCode(authCode, machineCode, out errMessage);
        }

        private IUserLoginView LoginView
        {
            get
            {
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
