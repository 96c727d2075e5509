/*
 * Queries the remote event service about whether an event's expected or current charge is covered,
 * and about a user account's status. Each request is a signed GET that uses the current user's
 * OAuth access token and secret. Each method builds its query parameters, sends the request
 * through HttpHelper and parses the JSON reply. The reply becomes an entity, a string dictionary
 * or null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Web;

namespace SignIn.Remote
{
    public class UserChargeCheckResultRemoteModel : IUserChargeCheckResultRemoteModel
    {
        /// <summary>
        /// Sends the enum's integer value as "type". When the reply's success flag is true, the
        /// data object is deserialized; otherwise the raw reply is logged and null is returned, so
        /// callers must handle null. JObject.Parse throws on a reply that is not JSON.
        /// </summary>
        public UserChargeCheckResult GetChargeCheckResult(long eventId, CheckUserChargeType type)
        {
            KeyValuePair<string, string>[] param = new KeyValuePair<string, string>[] {
                new KeyValuePair<string, string>("eid", eventId.ToString()),
                new KeyValuePair<string, string>("type",((int)type).ToString())
            };
            string urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/Event/CheckEventExpectedAmount.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param));
            JObject jo = JObject.Parse(urlContent);
            if ((bool)jo["success"])
            {
                return JsonConvert.DeserializeObject<UserChargeCheckResult>(jo["data"].ToString());
            }
            else
            {
                Logger.Info(urlContent);
                return null;
            }
        }

        /// <summary>
        /// 检查用户余额
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetChargeCheckResult(long eventid)
        {
            KeyValuePair<string, string>[] param = new KeyValuePair<string, string>[] {
                new KeyValuePair<string, string>("eid",eventid.ToString())
            };
            string urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(
                OAuthBase.BuildUri("/EventV5/Event/CheckEventAmount.ashx"),
                HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
                ApplicationFramework.CurrentUser.AccessTokenSecret, param));
            Dictionary<string, string> retDic = new Dictionary<string, string>();
            JObject jo = JObject.Parse(urlContent);
            // total is always copied into the result. Only a total of -1 also copies the data text
            // and the url (the recharge link, per the inline note). For example, {"total":50}
            // yields just total="50", while total -1 yields three keys.
            long total = jo["total"].Value<long>();
            retDic.Add("total", total.ToString());
            if (total == -1)
            {
                retDic.Add("data", jo["data"].Value<string>());
                retDic.Add("url", jo["url"].Value<string>());//rechargeUrl
            }
            return retDic;
        }
        /// <summary>
        /// 返回 null表示账号有效，
        /// 返回 string code= -2 表示账号未审核
        /// 返回 string code= -4 表示账号无效
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetUserStatus(long userId)
        {
            KeyValuePair<string, string>[] param = new KeyValuePair<string, string>[] {
                new KeyValuePair<string, string>("uid",userId.ToString())
            };
            JObject jo;
            // Null comes back both when the success flag is true and when the reply is not JSON at
            // all. Only a parsed reply with success false produces a dictionary.
            if (JsonExt.TryParse(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(
OAuthBase.BuildUri("/EventV5/User/CheckUserStatus.ashx"),
HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
ApplicationFramework.CurrentUser.AccessTokenSecret, param)),out jo))
            {
                if(!jo["success"].Value<bool>())
                {
                    Dictionary<string, string> retDic = new Dictionary<string, string>();
                    retDic.Add("msg", jo["data"]["error"].Value<string>());
                    // Looks for the text "code" anywhere in the serialized data object, so a
                    // failure reply without it yields a dictionary holding only msg.
                    if(jo["data"].ToString().Contains("code"))
                    {
                        retDic.Add("code", jo["data"]["code"].Value<string>());
                    }
                    return retDic;
                }
            }
            return null;
        }
    }
}
