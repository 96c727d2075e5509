/*
 * Builds cloud requests for the self-service machine from the logged-in authorization and unwraps
 * replies shaped as {success, data, error}. URLs get the authorization code, machine code, event
 * id and spot id as query parameters, and replies become T or a SignInBaseException.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common.Enums;
using SignIn.Framework.Exceptions;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.SelfService.Core.Business;

namespace SignIn.SelfService.Core.Helper
{
    /// <summary>
    /// 自助机访问云端接口：以登录的授权码和机器码作为身份参数，回复为 {success, data, error}。
    /// </summary>
    public static class RemoteHelper
    {
        /// <summary>
        /// 当前授权的身份参数；未登录时抛出异常
        /// </summary>
        public static string GetAuthUrlParms()
        {
            var auth = App.AuthStateMananger?.AuthorizationInfo;
            if (auth == null)
                throw new InvalidOperationException(SR.GetResource("请先登录！"));
            return GetAuthUrlParms(auth.EventId, auth.SpotId);
        }

        public static string GetAuthUrlParms(long eid, long sid)
        {
            // Requires a login even when explicit ids are given, since the code comes from the
            // authorization.
            var auth = App.AuthStateMananger?.AuthorizationInfo;
            if (auth == null)
                throw new InvalidOperationException(SR.GetResource("请先登录！"));
            // Null codes become empty and both codes are escaped: code "a b", machine M1, eid 5
            // and sid 7 give Code=a%20b&MachineCode=M1&eid=5&sid=7.
            return "Code=" + Uri.EscapeDataString(auth.Code ?? "") + "&MachineCode=" + Uri.EscapeDataString(MachineInfoManager.Default.MachineCode ?? "")
                + "&eid=" + eid + "&sid=" + sid;
        }

        public static Uri BuildServiceCallUri(string path, HttpMethod method, params KeyValuePair<string, string>[] parms)
        {
            // '?' is appended unconditionally, so path must carry no query string of its own.
            return OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(path + "?" + GetAuthUrlParms()), method, null, null, parms);
        }

        public static T GetUrlContentData<T>(Uri url, HttpMethod method, params KeyValuePair<string, string>[] parms)
        {
            return GetResponeData<T>(HttpHelper.GetUrlContent(url, method, parms));
        }

        public static T GetResponeData<T>(string json)
        {
            JObject obj;
            try
            {
                // Text that does not parse as a JSON object becomes the generic data error.
                obj = JObject.Parse(json);
            }
            catch (JsonException)
            {
                throw new SignInBaseException(SR.GetResource("数据异常"));
            }
            if (obj["success"] == null || !obj["success"].Value<bool>())
            {
                // The error text comes from data.error when data is an object, else from the
                // top-level error, and falls back to the generic message when empty.
                var error = obj["data"]?.Type == JTokenType.Object ? (string)obj["data"]["error"] : (string)obj["error"];
                throw new SignInBaseException(string.IsNullOrEmpty(error) ? SR.GetResource("数据异常") : error);
            }
            var data = obj["data"];
            // Missing or null data gives default(T).
            return data == null || data.Type == JTokenType.Null ? default(T) : data.ToObject<T>();
        }
    }
}
