/*
 * Saves a machine sign-in configuration on the server. The request object is flattened into form
 * pairs, the auth query string is built from the event id and the request's Sid, and the server's
 * reply string is returned.
 */
using SignIn.Common.Enums;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.SelfService.Core.Entites.Requests;
using SignIn.SelfService.Core.Helper;
namespace SignIn.SelfService.Core.Remote
{
    public class MachineSignInConfigModel
    {
        public string SaveMachineSignInConfig(ReqSaveMachineSignInConfig machineSignInConfig,long eventId)
        {
            var parms=HttpHelper.GetKeyValuePair(machineSignInConfig);
            var authParms = RemoteHelper.GetAuthUrlParms(eventId,machineSignInConfig.Sid);
            var result =
                RemoteHelper.GetUrlContentData<string>(
                    OAuthBase.BuildUri("/EventV5/SignMachine/SaveMachineSignInConfig.ashx?" + authParms), HttpMethod.Post,
                    parms);
            return result;
        }
    }
}
