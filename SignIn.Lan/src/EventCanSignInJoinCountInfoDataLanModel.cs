/*
 * Fetches an event's sign-in join count info from the LAN service and unwraps the response.
 */
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;

namespace SignIn.Lan
{
    public class EventCanSignInJoinCountInfoDataLanModel : IEventCanSignInJoinCountInfoDataRemoteModel
    {
        public EventCanSignInJoinCountInfo RefreshEventCanSignInJoinCountInfo(long eid, long? scrmCompanyId)
        {
            WarpedResponse<EventCanSignInJoinCountInfo> info = QDServiceHelper.GetEventCanSignInJoinCountInfo(eid);
            // A null response and a failed response both throw SignInBaseException. A successful
            // one returns data as is, which may itself be null.
            return info == null
                ? throw new SignInBaseException(SR.GetResource("无效的返回数据！"))
                : info.success ? info.data : throw new SignInBaseException(info.msg);
        }
    }
}
