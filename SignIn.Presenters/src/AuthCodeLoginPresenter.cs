/*
 * Signs a self-service machine in with an authorization code. The code and machine code go to the
 * authorization model, and the result must exist and fall within its time window. If the linked
 * check-in point is missing locally, the machine logs in with the point's stored credentials. If
 * the point is present and the external network is up, the authorization and the point are
 * refreshed, and a refresh failure is only logged. Any exception is logged and turned into the
 * error message.
 */
using System;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Monitors;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Entity.SelfServiceMachine;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    public class AuthCodeLoginPresenter : AbstractPresenterBase<SelfMachineUseAuthorizationInfo>
    {
        public AuthCodeLoginPresenter(IViewBase view)
            : base(view, BusinessInterfaceVisitor.GetInterface<ISelfMachineUseAuthorizationModel>())
        {
            SpotInterface = BusinessInterfaceVisitor.GetInterface<ISpotModel>();
        }

        protected override void DoInitView(params string[] args)
        {
        }

        protected ISpotModel SpotInterface { get; private set; }

        /// <summary>
        /// Returns the authorization when the check-in point exists locally, or had to be fetched and
        /// the point login succeeded; every other path returns null, with errMessage set on failure.
        /// </summary>
        public SelfMachineUseAuthorizationInfo LoginByAuthCode(string authCode, string machineCode,out string errMessage)
        {
            ShowProgress(0, SR.GetResource("正在验证授权码信息..."));
            try
            {
                var authModel = (ISelfMachineUseAuthorizationModel)CurrentModel;
                var auth = authModel.LoginByAuthAccessCode(authCode, machineCode);
                errMessage = ValidateAuthorization(auth);
                if (string.IsNullOrEmpty(errMessage))
                {
                    var spot = SpotInterface.GetModelByBusinessId(auth.SpotId);
                    if (spot == null) //本地无此签到点信息，从云端下载新的，同时，使用签到点登陆
                    {
                        // A UserLoginPresenter with no view is used only for its Login call, which
                        // also sets errMessage.
                        var loginPresenter = new UserLoginPresenter(null);
                        if (loginPresenter.Login(auth.SpotLoginId, auth.SpotPassword, out errMessage))
                        {
                            return auth;
                        }
                    }
                    else if (NetworkStatusMonitor.DefaultMonitor.HasExtranet)
                    {
                        try
                        {
                            // A refresh failure does not block login, because the local point was
                            // already found.
                            authModel.RefreshUseAuthorizationInfo(authCode,machineCode);
                            //云端下载新的，替换掉本地客户端中已存在的
                            SpotInterface.RefreshEventSpot(authCode, auth.EventId,auth.SpotId);
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                        }
                    }
                    // When the point was missing and Login failed, spot is still null, so control
                    // falls through to return null with Login's error message.
                    if (spot != null)
                    {
                        return auth;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // The inner exception's message is preferred when one exists.
                errMessage = e.InnerException == null ? e.Message : e.InnerException.Message;
            }
            return null;
        }

        public string ValidateAuthorization(SelfMachineUseAuthorizationInfo auth)
        {
            if (auth == null)
            {
                return SR.GetResource("无效的授权码信息！");
            }
            // A missing bound is open. The window includes its start and excludes its end: a code
            // whose LimitEndTime equals the current time is already rejected.
            if ((auth.LimitStartTime.HasValue
                 && auth.LimitStartTime.Value > DateTime.Now)
                || (auth.LimitEndTime.HasValue
                    && auth.LimitEndTime.Value <= DateTime.Now))
            {
                return SR.GetResource("授权码不在有效的使用期限内！");
            }
            // An empty string means valid, which is the test LoginByAuthCode applies.
            return "";
        }
    }
}
