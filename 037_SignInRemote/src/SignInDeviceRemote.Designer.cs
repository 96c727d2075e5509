using SignIn.Common.Enums;
using SignIn.Entity;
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
