/*
 * Uploads operation logs as one JSON body posted to the operation log save handler, then marks
 * each log as no longer needing upload. When the built-in spot online account is signed in and an
 * event is open, the request also carries the event id, the spot id and an MD5 check value.
 * Otherwise the parameter list stays empty and only the OAuth-built URL goes with the body.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Entity;
using SignIn.Remote.Interface;
using SignIn.Common.Enums;
using static SignIn.Framework.Builtin;

namespace SignIn.Remote
{
    /// <summary>
    /// 操作日志远程数据访问类
    /// </summary>
    public class OperationLogRemoteModel : IOperationLogRemoteModel
    {
        /// <summary>
        /// 上传操作日志
        /// </summary>
        /// <param name="logs">操作日志集合</param>
        public void UploadLogs(IList<OperationLog> logs)
        {
            var postContent = JsonConvert.SerializeObject(logs);

            var relativUrl = "/EventV6/OperationLog/SaveOperationLogsHandler.ashx?source=" + Application.AppKey;
            var paras = new List<KeyValuePair<string, string>>();
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId && ApplicationFramework.CurrentEvent != null)
            {
                var spotId = ApplicationFramework.ActivedSpot.SpotId;
                var eventId = ApplicationFramework.CurrentEvent.EventId;
                paras.Add(new KeyValuePair<string, string>("eid", eventId.ToString()));
                paras.Add(new KeyValuePair<string, string>("sid", spotId.ToString()));
                // The check value is the MD5 of the event id, the spot id and the private key
                // combined, the same scheme the print and scan log uploads use.
                paras.Add(new KeyValuePair<string, string>("enc", Common.Security.GetMd5(eventId + spotId + Application.SmsPriKey)));
            }
            var parasArray = paras.ToArray();

            var response = HttpHelper.PostUrlContent(SignIn.Framework.OAuth.OAuthBase.BuildServiceCallUri(SignIn.Framework.OAuth.OAuthBase.BuildUri(relativUrl), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parasArray), parasArray, postContent);

            // GetResponseData throws SignInBaseException when the reply is not JSON or its code is
            // nonzero, so the loop below runs only after a good reply; the returned data itself is
            // discarded.
            response.GetResponseData<string>();

            foreach (var log in logs)
            {
                //标记已上传至服务器
                log.NeedUpload = false;
            }
        }
    }
}
