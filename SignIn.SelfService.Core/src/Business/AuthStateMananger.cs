/*
 * Holds the authorization a self-service machine gets from a remote login and answers whether a
 * login is still needed. Login stores the result only if no authorization is held and the code has
 * not expired. Logout tells the remote side but keeps the stored info, so Clear must follow to
 * make NeedLogin true again. ChangeAuthorizationInfo replaces the info without any checks.
 */
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Exceptions;
using SignIn.SelfService.Core.Remote;
using System;

namespace SignIn.SelfService.Core.Business
{
    public class AuthStateMananger
    {
        private const string AuthStateConfigFileName = "config.xml";

        private readonly AuthRemoteModel _authRemoteModel;

        public SelfMachineUseAuthorizationInfo AuthorizationInfo { get; private set; }

        /// <summary>
        /// Only this constructor sets StartupAuthCode and leaves AuthAppConfig null; the other
        /// constructor does the reverse, leaving StartupAuthCode null.
        /// </summary>
        public AuthStateMananger(string authCode = "")
        {
            StartupAuthCode = authCode;
            _authRemoteModel = new AuthRemoteModel();
        }

        public AuthStateMananger(Entity.AppConfig authAppConfig)
        {
            AuthAppConfig = authAppConfig;
            _authRemoteModel = new AuthRemoteModel();
        }

        public string StartupAuthCode { get; private set; }

        public void Login(string authCode, string machineCode)
        {
            // A held authorization, even after Logout, blocks a new Login until Clear is called.
            if (AuthorizationInfo != null)
                throw new InvalidOperationException(SR.GetResource("请先退出，不允许重复登录！"));

            if (string.IsNullOrEmpty(authCode))
                throw new InvalidAuthCodeException(authCode, "无效的授权码！");

            var authorizationInfo = SignInServiceApiHelper.Default.DoLogin(authCode, machineCode);

            // An expired code is refused before it is stored, so the kiosk stays logged out (NeedLogin).
            // A null LimitEndTime means no end time is enforced.
            if (authorizationInfo.LimitEndTime != null && authorizationInfo.LimitEndTime < DateTime.Now)
                throw new InvalidOperationException(SR.GetResource("授权码已过期！"));
            AuthorizationInfo = authorizationInfo;
        }

        private void CheckAuthIsInvalided()
        {
        }

        public void ChangeAuthorizationInfo(SelfMachineUseAuthorizationInfo authorizationInfo)
        {
            this.AuthorizationInfo = authorizationInfo;
        }

        public void Logout()
        {
            // Needs AuthorizationInfo to have been set by Login or ChangeAuthorizationInfo, since
            // its Code is read here.
            _authRemoteModel.Logout(AuthorizationInfo.Code);
        }

        public void Clear()
        {
            AuthorizationInfo = null;
        }

        public bool NeedLogin
        {
            get
            {
                return AuthorizationInfo == null;
            }
        }

        /// <summary>
        /// True under the same condition as NeedLogin.
        /// </summary>
        public bool NeedMaintainTempalte
        {
            get
            {
                return AuthorizationInfo == null;
            }
        }

        public Entity.AppConfig AuthAppConfig { get; private set; }
    }
}
