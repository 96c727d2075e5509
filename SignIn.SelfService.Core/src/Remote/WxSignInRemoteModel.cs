/*
 * Requests a new Wx sign-in URL from the cloud. The event and spot ids of the authorization go
 * into the query string, and the authorization code travels as the pair "code" of a POST. The
 * helper's result is typed as WxSignInUrlInfo.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.OAuth;
using SignIn.SelfService.Core.Business.PrintTicket;
using SignIn.SelfService.Core.Helper;

namespace SignIn.SelfService.Core.Remote
{
    /// <summary>
    /// 云端微信签到地址：为授权的活动/签到点取一个新的微信签到地址（二维码内容）。
    /// </summary>
    public class WxSignInRemoteModel
    {
        public WxSignInUrlInfo GetNewWxSignInUrlInfo(SelfMachineUseAuthorizationInfo authInfo)
        {
            var authParms = RemoteHelper.GetAuthUrlParms(authInfo.EventId, authInfo.SpotId);
            return RemoteHelper.GetUrlContentData<WxSignInUrlInfo>(
                OAuthBase.BuildUri("/EventV5/SignMachine/GetWxSignInUrl.ashx?" + authParms), HttpMethod.Post,
                new KeyValuePair<string, string>("code", authInfo.Code));
        }
    }
}
