/*
 * Uploads scan failure logs in one POST to the scan failed log save handler and, when the server
 * reports success, marks every log as uploaded.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Remote
{
    /// <summary>
    /// 扫描无效记录远程数据处理类
    /// </summary>
    public class ScanFailedLogRemoteModel : BaseRemoteModel<ScanFailedLog>, IScanFailedLogRemoteModel
    {
        protected override string SaveUrl
        {
            // The address already carries the source key, so the spot branch appends its
            // parameters with ampersands.
            get { return "/EventV6/ScanFailedLog/Save.ashx?source=" + Application.AppKey; }
        }

        public void UploadFailedLogs(IList<ScanFailedLog> logs)
        {
            // An empty list returns at once without a request.
            if (logs.Any())
            {
                // The first log's event id is sent for the whole batch, with all logs serialized
                // into the models parameter.
                var paras = new KeyValuePair<string, string>[]{new KeyValuePair<string,string>("eid", logs[0].EventId.ToString()),
                new KeyValuePair<string,string>("models", JsonConvert.SerializeObject(logs)) };
                Uri url;
                // For the spot online account the event and spot come from the active application
                // state and the MD5 check value goes in the query string instead of an OAuth URL;
                // other users get an OAuth URL built from the same parameters.
                if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
                {
                    var spotId = ApplicationFramework.ActivedSpot.SpotId;
                    var eventId = ApplicationFramework.CurrentEvent.EventId;
                    url = OAuthBase.BuildUri($"{SaveUrl}&sid={spotId}&eid={eventId}&gzip=true&enc={Common.Security.GetMd5(eventId + spotId + Application.SmsPriKey)}");
                }
                else
                {
                    url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(SaveUrl), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken,
                    ApplicationFramework.CurrentUser.AccessTokenSecret, paras);
                }
                var response = HttpHelper.GetUrlContent(url, HttpMethod.POST, paras);

                // A reply that is not a JSON object throws a generic network error message; a
                // parseable reply with a false success flag throws the server's data.error text
                // instead.
                if (response.TryParse(out JObject responseStatus))
                {
                    if (!responseStatus["success"].Value<bool>())
                    {
                        throw new SignInBaseException(responseStatus["data"]["error"].Value<string>());
                    }

                    // Reached only on success, so a failed batch keeps its NeedUpload value for a
                    // later attempt.
                    foreach (var log in logs)
                    {
                        //标记已上传至服务器
                        log.NeedUpload = false;
                    }
                }
                else
                {
                    throw new SignInBaseException(SR.GetResource("服务器返回无效的数据，请检查网络连接是否正常！"));
                }
            }
        }
    }
}
