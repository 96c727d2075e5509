using System;
using SignIn.Common.EventArgs;
using SignIn.ViewInterfaces;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Common;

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
            bool success = LoginModel.Login(LoginView.LoginId, LoginView.Password, out errorMessage);
            if (OnLoginCompleted != null)
            {
                OnLoginCompleted(this, new LoginCompletedEventArgs(success, errorMessage));
            }
        }
    }

}
