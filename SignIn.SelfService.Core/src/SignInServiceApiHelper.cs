/*
 * Wraps the sign-in machine's remote calls made through QDServiceHelper, turning each returned
 * envelope of success, msg and data into either a plain return value or an exception. One shared
 * instance is exposed through Default, since the constructor is private, and the class keeps no
 * state of its own. Most methods throw with a fixed message from SR.GetResource when no result
 * comes back, and with the server's msg when success is false. Several also treat a successful
 * reply without data as a failure. DoSignIn reads the current event and active spot from
 * App.RunFrameworkManager, so both must be set before it is called.
 */
using System;
using System.Collections.Generic;

using SignIn.Common;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Resource;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper.LanService;
using SignIn.SelfService.Core.Helper;
using Communication;

namespace SignIn.SelfService.Core
{
    public class SignInServiceApiHelper
    {
        private SignInServiceApiHelper() { }

        public static readonly SignInServiceApiHelper Default = new SignInServiceApiHelper();


        /// <summary>
        /// Throws SignInBaseException on a null or unsuccessful result; a successful result with
        /// null data is returned as null rather than rejected.
        /// </summary>
        public SelfMachineUseAuthorizationInfo DoLogin(string code, string machineCode)
        {
            var result = QDServiceHelper.LoginSignMachine(code, machineCode);

            if (result == null || !result.success)
            {
                throw new SignInBaseException(result == null ? SR.GetResource("登录失败！") : result.msg);
            }

            return result.data;
        }

        public SelfMachineUseAuthorizationInfo ChangeSelfMachineUseAuth(string authAccessCode, string machineCode, CLSpot spot)
        {
            // Overwrites the caller's spot before sending it: 30 * 24 gives a login timeout of 720
            // hours, that is 30 days.
            spot.SpotUserLoginTimeoutHours = 30 * 24;
            var result = QDServiceHelper.ChangeSelfMachineUseAuth(authAccessCode, machineCode, spot);
            // A null result and a successful result with no data both get the fixed message; only
            // an explicit failure reaches the server's msg below.
            if (result == null || (result.success && result.data == null))
            {
                throw new Exception(SR.GetResource("更改签到机登录信息失败！"));
            }
            if (result != null && !result.success)
            {
                throw new Exception(result.msg);
            }
            return result.data;
        }

        public SelfMachineInitInfo GetSelfMachineInitInfo()
        {
            var result = QDServiceHelper.GetSelfMachineInitInfo();

            if (result == null || (result.success && result.data == null))
            {
                throw new Exception(SR.GetResource("获取签到机基本信息失败！"));
            }
            if (result != null && !result.success)
            {
                throw new Exception(result.msg);
            }

            return result.data;
        }

        public SignInWithCodeResult DoSignIn(string code)
        {
            // The reply is handed back unchecked, so callers must inspect it themselves. The
            // fourth argument is an empty string, and the limited flag is true only when the
            // machine runs in MachineUseModeType.LimitedModel.
            var result = QDServiceHelper.SignInWithCode(App.RunFrameworkManager.CurrentEvent.EventId
                , App.RunFrameworkManager.ActivedSpot.SpotId
                , code
                , ""
                , SignInDirection.Sign
                , App.WorkModeType == MachineUseModeType.LimitedModel
                , SR.GetResource("自助签到机签到")
                );

            return result;
        }

        public void SignMachineLogout(string code)
        {
            var result = QDServiceHelper.SignMachineLogout(code);

            if (result != null && !result.success)
            {
                throw new Exception(result.msg);
            }
        }

        public bool IsSuppended()
        {
            var result = QDServiceHelper.GetSuspended();

            // A missing or failed reply reads as not suspended, so no exception is raised here for
            // either case.
            return result != null && result.success && result.data;
        }

        public void PrintJoin(long eid, long sid, string uuid)
        {
            var result = QDServiceHelper.PushPrintJoin(eid, sid, uuid, SR.GetResource("签到机自助打印"));
            if (!result.success)
            {
                throw new Exception(result.msg);
            }

        }

        public long GetCurrentSpotSignInJoinCount()
        {
            var result = QDServiceHelper.GetCurrentSpotSignInJoinCount();
            // A successful count is returned even when it is zero; anything else throws
            // SignInBaseException with the fixed message or the server's msg.
            if (result != null && result.success)
                return result.data;

            throw new SignInBaseException(result == null ? SR.GetResource("获取当前签到点已签到数据失败！") : result.msg);
        }

        public void SaveJoinPhoto(string uuid, string path)
        {
            var result = QDServiceHelper.SaveJoinPhoto(uuid, path);
            if (!result.success)
                throw new Exception(result.msg);
        }

        public AppConfig GetCurrentAppConfig()
        {
            var result = QDServiceHelper.GetCurrentAppConfig();
            if (result == null || (result.success && result.data == null))
            {
                throw new Exception(SR.GetResource("获取系统配置信息失败！"));
            }
            // No null check is needed here because a null result has already thrown above.
            if (!result.success)
            {
                throw new Exception(result.msg);
            }
            return result.data;
        }

        #region 微信签到相关
        public List<WxSignInResult> GetWxSignInResults(long eid, long sid, string guids, bool needCheckCanPrint = false)
        {
            var result = QDServiceHelper.GetWxSignInResults(eid, sid, guids, needCheckCanPrint);
            if (result == null)
            {
                throw new Exception(SR.GetResource("获取微信签到结果失败！"));
            }
            if (!result.success)
            {
                throw new Exception(result.msg);
            }
            // A successful reply without data becomes an empty list, so callers can iterate
            // without a null check.
            return result.data ?? new List<WxSignInResult>();
        }

        public void SetWxSignInComplated(long eid, long sid, string guids)
        {
            var result = QDServiceHelper.SetWxSignInComplated(eid, sid, guids);
            if (result == null)
            {
                throw new Exception(SR.GetResource("设置微信签到二维码Guid生效操作失败！"));
            }
            if (!result.success)
            {
                throw new Exception(result.msg);
            }
        }
        #endregion
    }
}
