/*
 * Sends a logout request for an authorization code. The code goes in the POST body, the shared
 * auth parameters are appended to the ExitUserAuthorization query string, and the server's reply
 * is returned as a raw string.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Framework.OAuth;
using SignIn.SelfService.Core.Helper;
namespace SignIn.SelfService.Core.Remote
{
    public class AuthRemoteModel
    {
        public string Logout(string code)
        {
            var parms = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("code", code)
            };

            var authParms = RemoteHelper.GetAuthUrlParms();

            var result =
                RemoteHelper.GetUrlContentData<string>(
                    OAuthBase.BuildUri("/EventV5/SignMachine/ExitUserAuthorization.ashx?" + authParms), HttpMethod.Post,
                    parms.ToArray());

            return result;
        }
    }
}
