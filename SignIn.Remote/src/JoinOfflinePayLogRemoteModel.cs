/*
 * Saves, downloads and bulk-uploads offline payment logs for an event. Every request uses a spot
 * URL with spot id, event id and an MD5 enc value when the current user is the spot online user,
 * and an OAuth-signed service call for any other user. A single save merges the server's copy into
 * the local log, and a bulk upload clears NeedUpload on every log after a zero result code. The
 * download pages through results until it gets a short page or reaches the overall download cap.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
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
    public class JoinOfflinePayLogRemoteModel : BaseRemoteModel<JoinOfflinePayLog>, IJoinOfflinePayLogRemoteModel
    {
        #region Basic
        protected override string SaveUrl
        {
            // No query string here; the spot paths add their own, starting with ?.
            get { return "/EventV6/JoinOfflinePayLog/SaveJoinOfflinePayLogHandler.ashx"; }
        }
        #endregion

        #region Method

        public void AddOrUpdate(JoinOfflinePayLog log)
        {
            var param = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string ,string>("eid",log.EventId.ToString()),
                new KeyValuePair<string,string>("model",JsonConvert.SerializeObject(log))
            };
            Uri uri;
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                var spotId = ApplicationFramework.ActivedSpot.SpotId;
                // The spot path signs with the current event's id, while the posted eid parameter
                // comes from the log itself.
                var eid = ApplicationFramework.CurrentEvent.EventId;
                uri = OAuthBase.BuildUri($"{this.SaveUrl}?source={SignIn.Framework.Builtin.Application.AppKey}&sid={spotId}&eid={eid}&enc={Common.Security.GetMd5(eid + spotId + Application.SmsPriKey)}");
            }
            else
            {
                uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(this.SaveUrl), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
            }
            // Sent as a POST with the eid and model parameters in both modes.
            var response = HttpHelper.GetUrlContent(uri, HttpMethod.POST, param);
            var respObj = JObject.Parse(response);
            // Success is read from the success flag, and a failure's message from data.error.
            if (respObj["success"].Value<bool>())
            {
                var data = JsonConvert.DeserializeObject<JoinOfflinePayLog>(respObj["data"].ToString());
                this.MergeRemoteLogToLocal(data, log);
            }
            else
            {
                throw new SignInBaseException(respObj["data"]["error"].Value<string>());
            }
        }

        /// <summary>
        /// A local JoinId is filled from the server copy only when it is zero or less, so an id
        /// that is already set is kept. NeedUpload is cleared only when both logs are present, so a
        /// null data field leaves the log marked for upload.
        /// </summary>
        private void MergeRemoteLogToLocal(JoinOfflinePayLog remoteLog, JoinOfflinePayLog localLog)
        {
            if (remoteLog != null && localLog != null)
            {
                if (localLog.JoinId <= 0)
                {
                    localLog.JoinId = remoteLog.JoinId;
                }

                localLog.NeedUpload = false;
            }
        }

        /// <summary>
        /// Pages start at 1. The loop ends on a page shorter than DefaultDownloadPageSize, or once
        /// the collected total reaches DefaultMaxDownloadSize. The cap is checked only after a
        /// whole page has been added, so the result can exceed it by up to one page.
        /// </summary>
        public IList<JoinOfflinePayLog> RefreshByEventId(long eventId)
        {
            var dateList = new List<JoinOfflinePayLog>();
            var page = 1;
            while (true)
            {
                var paramArr = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string, string>("eid", eventId.ToString()),
                    new KeyValuePair<string, string>("gzip", "true"),
                    new KeyValuePair<string, string>("pagesize", DefaultDownloadPageSize.ToString()),
                    new KeyValuePair<string, string>("pageindex", page.ToString())
                };

                Uri uri;
                if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
                {
                    uri =
                        OAuthBase.BuildUri(
                            $"/EventV6/JoinOfflinePayLog/GetEventJoinOfflinePayLogsByPageHandler.ashx?source={SignIn.Framework.Builtin.Application.AppKey}&eid={eventId}&sid={ApplicationFramework.ActivedSpot.SpotId}&enc={Common.Security.GetMd5(eventId + ApplicationFramework.ActivedSpot.SpotId + Application.SmsPriKey)}&pagesize={DefaultDownloadPageSize}&pageindex={page}");
                }
                else
                {
                    // Here the paging values go only in the signed parameter list; the spot URL
                    // carries them in its query string.
                    uri = OAuthBase.BuildServiceCallUri(
                        OAuthBase.BuildUri("/EventV6/JoinOfflinePayLog/GetEventJoinOfflinePayLogsByPageHandler.ashx"),
                        HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
                        ApplicationFramework.CurrentUser.AccessTokenSecret, paramArr.ToArray());
                }

                // paramArr is also passed to the GET request in both modes.
                var responseStr = HttpHelper.GetUrlContent(uri, HttpMethod.GET, paramArr);

                JObject jobj;
                var currentCount = 0;
                // A failed or unparsable page throws, so it does not end the download as if complete.
                if (responseStr.TryParse(out jobj) && jobj[RemoteResultSuccessKey].Value<bool>())
                {
                    var pageData = JsonConvert.DeserializeObject<List<JoinOfflinePayLog>>(((JArray)jobj[RemoteResultDataKey]).ToString());
                    dateList.AddRange(pageData);
                    currentCount = pageData.Count;
                }
                else
                {
                    throw new SignInBaseException(SR.GetResource("服务器返回无效的数据，请检查网络连接是否正常！"));
                }

                // The percentage stays 0; only the running count of downloaded records is shown.
                this.ShowProgress(0,
                    string.Format(SR.GetResource("成功下载{0}条线下付款记录数据..."), dateList.Count));

                if (currentCount < DefaultDownloadPageSize || dateList.Count >= Builtin.DefaultMaxDownloadSize)
                {
                    break;
                }

                page++;
            }

            return dateList;
        }

        /// <summary>
        /// An empty list sends nothing. All logs go in one request as a JSON array under models,
        /// posted to SaveUrl, and the spot URL adds gzip=true.
        /// </summary>
        public void UploadLogs(long eventId, IList<JoinOfflinePayLog> logs)
        {
            if (logs.Any())
            {
                var param = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string ,string>("eid",eventId.ToString()),
                    new KeyValuePair<string,string>("models",JsonConvert.SerializeObject(logs))
                };
                Uri uri;
                if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
                {
                    var spotId = ApplicationFramework.ActivedSpot.SpotId;
                    uri = OAuthBase.BuildUri($"{this.SaveUrl}?source={SignIn.Framework.Builtin.Application.AppKey}&sid={spotId}&eid={eventId}&gzip=true&enc={Common.Security.GetMd5(eventId + spotId + Application.SmsPriKey)}");
                }
                else
                {
                    uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(this.SaveUrl), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, param);
                }

                var responseStr = HttpHelper.GetUrlContent(uri, HttpMethod.POST, param);
                JObject jobj;
                if (responseStr.TryParse(out jobj))
                {
                    // Unlike AddOrUpdate, success here is a code of 0 rather than the success
                    // flag. A non-zero code throws its message and leaves every NeedUpload flag
                    // set.
                    if (jobj["code"].Value<int>() != 0)
                    {
                        throw new SignInBaseException(jobj["message"] + "");
                    }
                    foreach (var log in logs)
                    {
                        log.NeedUpload = false;
                    }
                }
                else
                {
                    throw new SignInBaseException(SR.GetResource("服务器返回无效的数据，请检查网络连接是否正常！"));
                }
            }
        }

        #endregion
    }
}
