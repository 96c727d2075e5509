/*
 * Sends text messages for an event through two remote handlers: one addresses a comma-joined list
 * of join ids and the other a single mobile number. Both methods sign the request with the current
 * user's OAuth token pair and POST the same parameter array that was signed. Each parses the reply
 * as JSON and turns a true failure flag into a SignInBaseException carrying the server's error
 * text.
 */
using System.Collections.Generic;
using System.Linq;
using SignIn.Common.Enums;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SignIn.Remote
{
    /// <summary>
    /// 签到消息服务
    /// </summary>
    public class SignInSendMessageRequestRemoteModel : ISignInSendMessageRequestRemoteModel
    {
        public void SendMessage(long eid, IList<string> joinIds, string content)
        {
            // Ids are joined with commas, so a list {"7","9"} is sent as "7,9"; an empty list
            // sends an empty ids value.
            var ids = string.Join(",", joinIds.ToArray());

            var requestParams = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string, string>("eid",eid.ToString()),
                    new KeyValuePair<string, string>("ids",ids),
                    new KeyValuePair<string, string>("content",content),
                    new KeyValuePair<string, string>("version","3")
                };
            string result = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/SendSignInClientSmsMsgHandler.ashx"),
                HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, requestParams), HttpMethod.POST, requestParams);
            JObject jsonObj = JObject.Parse(result);
            // A reply without a failure key counts as success; only an explicit true raises, using
            // data.error as the exception message.
            if (jsonObj["failure"] != null && (bool)jsonObj["failure"])
            {
                throw new SignInBaseException((string)jsonObj["data"]["error"], null);
            }
        }

        /// <summary>
        /// Unlike the list overload, this request carries no version parameter; the rest of the
        /// signing, posting and failure handling is the same.
        /// </summary>
        public void SendMessage(long eid, string mobile, string content)
        {
            var requestParams = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string, string>("eid",eid.ToString()),
                    new KeyValuePair<string, string>("mobile",mobile),
                    new KeyValuePair<string, string>("content",content)
                };

            string result = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/msg/SendSingleMobileSMSHandler.ashx"),
                HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, requestParams), HttpMethod.POST, requestParams);
            JObject jsonObj = JObject.Parse(result);
            if (jsonObj["failure"] != null && (bool)jsonObj["failure"])
            {
                throw new SignInBaseException((string)jsonObj["data"]["error"], null);
            }
        }
    }
}
