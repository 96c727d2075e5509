using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Remote.Interface;

namespace SignIn.Remote
{
    /// <summary>
    /// 签到专用设备远程处理类
    /// </summary>
    public class SignInDeviceRemote : BaseRemoteModel<CLSignInDevice>, ISignInDeviceRemoteModel
    {

        protected override string SaveUrl
        {
            get
            {
                return "/event/signIn/SaveSignInDeviceHandler.ashx?source=" + SignIn.Framework.Builtin.Application.AppKey;
            }
        }

        /// <summary>
        /// 签到点账号没有访问令牌：与其它签到点请求一样附上签到点、会议编号和校验码
        /// </summary>
        protected override KeyValuePair<string, string>[] SaveArgs
        {
            get
            {
                if (ApplicationFramework.CurrentUser.UserId != Builtin.SpotOnlineUserId) return null;
                long sid = ApplicationFramework.ActivedSpot.SpotId, eid = ApplicationFramework.CurrentEvent.EventId;
                return new[] { new KeyValuePair<string, string>("sid", sid.ToString()), new KeyValuePair<string, string>("eid", eid.ToString()),
                    new KeyValuePair<string, string>("enc", Security.GetMd5(eid + sid + Builtin.Application.SmsPriKey)) };
            }
        }

        public void AddOrUpdate(CLSignInDevice device)
        {
            string msg;
            if (SaveModelToRemoteService(device, out msg) == null || !string.IsNullOrEmpty(msg))
            {
                throw new SignInBaseException(msg, null);
            }
        }

        public CLSignInDevice GetDeviceByCode(string code)
        {
            return null;

        }
    }
}
