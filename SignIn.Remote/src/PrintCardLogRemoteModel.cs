/*
 * Moves badge print logs between this client and the print card log handlers. It saves one log or
 * a batch, downloads an event's logs page by page (optionally only those after an update time),
 * and fetches one person's logs or per-person counts. Except for the per-person log fetch,
 * requests made while the built-in spot online account is signed in carry the source key, spot id,
 * event id and an MD5 check value in the query string. Other users get an OAuth-built URL from the
 * same parameters. Successful uploads clear NeedUpload, and a single save also copies back the
 * server's JoinId.
 */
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
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SignIn.Remote
{
    /// <summary>
    /// 打印日志远程数据访问层
    /// </summary>
    public class PrintCardLogRemoteModel : BaseRemoteModel<PrintCardLog>, IPrintCardLogRemoteModel
    {
        /// <summary>
        /// Shared by AddOrUpdate and UploadPrintLogs; it already holds a query string, so the spot
        /// branches append further parameters with an ampersand.
        /// </summary>
        protected override string SaveUrl
        {
            get { return "/EventV5/PrintCardLog/SavePrintCardLogHandler.ashx?source=" + Application.AppKey; }
        }

        /// <summary>
        /// Posts one log as the model parameter and, when the reply's success flag is true, merges
        /// the returned log into the passed instance; otherwise the server's data.error text is
        /// thrown as SignInBaseException.
        /// </summary>
        public void AddOrUpdate(PrintCardLog log)
        {
            var paras = new KeyValuePair<string, string>[]{new KeyValuePair<string,string>("eid", log.EventId.ToString()),
            new KeyValuePair<string,string>("model", JsonConvert.SerializeObject(log))};

            Uri url;
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                var spotId = ApplicationFramework.ActivedSpot.SpotId;
                var eventId = ApplicationFramework.CurrentEvent.EventId;
                // The spot branch takes the event and spot from the active application state, not
                // from log.EventId, and builds no OAuth URL; the log's eid still goes in the
                // posted parameters.
                url = OAuthBase.BuildUri($"{SaveUrl}&sid={spotId}&eid={eventId}&enc={Security.GetMd5(eventId + spotId + Application.SmsPriKey)}");
            }
            else
            {
                url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(SaveUrl), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken,
                ApplicationFramework.CurrentUser.AccessTokenSecret, paras);
            }

            // The same parameter array handed to the URL builder is posted here, so both see
            // identical values.
            var response = HttpHelper.GetUrlContent(url, HttpMethod.POST, paras);

            // JObject.Parse throws a Json.NET exception on a reply that is not an object, unlike
            // the TryParse checks in the other methods.
            var resultObj = JObject.Parse(response);

            if (resultObj["success"].Value<bool>())
            {
                var resultLog = JsonConvert.DeserializeObject<PrintCardLog>(resultObj["data"].ToString());

                MergeRemoteLogToLocal(resultLog, log);
            }
            else
            {
                throw new SignInBaseException(resultObj["data"]["error"].Value<string>());
            }
        }

        #region 合并服务器返回的打印记录至本地

        /// <summary>
        /// Copies the server's JoinId only when the local log has none (zero or negative): a local
        /// JoinId of 42 stays 42, while 0 takes the remote value. If either argument is null
        /// nothing changes, not even NeedUpload.
        /// </summary>
        private void MergeRemoteLogToLocal(PrintCardLog remoteLog, PrintCardLog localLog)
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

        #endregion

        /// <summary>
        /// Full download: no update time is passed, so every page of the event's logs is requested.
        /// </summary>
        public IList<PrintCardLog> RefreshEventAllPrintCardLogs(long eventId)
        {
            return RefreshEventPrintCardLogs(eventId);
        }

        /// <summary>
        /// Collects pages into one list, starting at page 1 and repeating the request with the next
        /// index until a short page arrives or the running total reaches DefaultMaxDownloadSize.
        /// </summary>
        private IList<PrintCardLog> RefreshEventPrintCardLogs(long eventId, DateTime? lastUpdateTime = null)
        {
            var result = new List<PrintCardLog>();

            var pageindex = 1;

            while (true)
            {
                var paras = new List<KeyValuePair<string, string>>(){new KeyValuePair<string,string>("eid", eventId.ToString()),
                new KeyValuePair<string,string>("gzip", "true"),
                new KeyValuePair<string, string>("pagesize", DefaultDownloadPageSize.ToString()),
                new KeyValuePair<string,string>("pageindex", pageindex.ToString())};

                // The update time is sent as DateTime ticks.
                if (lastUpdateTime.HasValue)
                {
                    paras.Add(new KeyValuePair<string, string>("updatetime", lastUpdateTime.Value.Ticks.ToString()));
                }
                Uri url;
                if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
                {
                    // For the spot account every parameter, including the optional ticks appended
                    // just below, is written into the query string itself; the enc hash uses the
                    // active spot id, and this link carries no gzip flag.
                    string link = $"/EventV5/PrintCardLog/GetEventPrintCardLogsByPageHandler.ashx?source={Application.AppKey}&eid={eventId}&sid={ApplicationFramework.ActivedSpot.SpotId}&enc={Security.GetMd5(eventId + ApplicationFramework.ActivedSpot.SpotId + Application.SmsPriKey)}&pagesize={ DefaultDownloadPageSize}&pageindex={ pageindex}";
                    if (lastUpdateTime.HasValue)
                    {
                        link += "&updatetime=" + lastUpdateTime.Value.Ticks;
                    }
                    url = OAuthBase.BuildUri(link);
                }
                else
                {
                    url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/PrintCardLog/GetEventPrintCardLogsByPageHandler.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
                    ApplicationFramework.CurrentUser.AccessTokenSecret, paras.ToArray());
                }

                // Both branches read the reply with the same call, with the parameter list passed
                // again alongside the URL.
                var response = HttpHelper.GetUrlContent(url, HttpMethod.GET, paras.ToArray());

                //将返回的服务器的打印记录集合数据合并到本地集合中
                var addingPageSize = 0;
                // A reply that is not a JSON object, or whose success flag is false, aborts the
                // whole download with SignInBaseException and drops the pages already collected.
                if (response.TryParse(out JObject dataObj))
                {
                    if (dataObj[RemoteResultSuccessKey].Value<bool>())
                    {
                        //获取到打印记录的数量
                        var logs = JsonConvert.DeserializeObject<List<PrintCardLog>>((dataObj[RemoteResultDataKey] as JArray).ToString());

                        result.AddRange(logs);

                        // The size of this page, not the total, decides below whether another page
                        // is requested.
                        addingPageSize = logs.Count;
                    }
                    else
                    {
                        throw new SignInBaseException(SR.GetResource("服务器返回无效的数据，请检查网络连接是否正常！"));
                    }
                }
                else
                {
                    throw new SignInBaseException(SR.GetResource("服务器返回无效的数据，请检查网络连接是否正常！"));
                }

                // Progress stays at 0 while paging and only shows the running count of downloaded
                // logs.
                ShowProgress(0, string.Format(SR.GetResource("成功下载{0}条打印记录数据..."), result.Count));

                // Assuming a page size of 500, 1,200 logs arrive as 500, 500 and 200; the third
                // page is short, so the loop stops with 1,200. An exactly full last page costs one
                // more request that returns 0 rows. The cap is checked after each page is added,
                // so the total can pass it by less than one page.
                if (addingPageSize < DefaultDownloadPageSize || result.Count >= Builtin.DefaultMaxDownloadSize)
                {
                    break;
                }
                else
                {
                    pageindex++;
                }
            }

            // Signals completion with empty text; an exception thrown inside the loop skips this.
            ShowProgress(100, "");

            return result;
        }

        /// <summary>
        /// 获取活动对应的参会人员的打印记录
        /// </summary>
        /// <param name="eventId">活动ID</param>
        /// <param name="uuid">活动UUID</param>
        /// <param name="spotId">签到点ID</param>
        /// <returns>打印记录集合</returns>
        public IList<PrintCardLog> GetEventJoinAllPrintCardLogs(long eventId, string uuid, long spotId = 0)
        {
            // Unlike the other reads, this call has no spot account branch and always uses the
            // current user's OAuth tokens.
            var paras = new List<KeyValuePair<string, string>>(){new KeyValuePair<string,string>("eid", eventId.ToString()),
                new KeyValuePair<string,string>("gzip", "true"),
                new KeyValuePair<string,string>("uid", uuid),
                new KeyValuePair<string,string>("sid", spotId.ToString())};

            var response = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/PrintCardLog/GetEventJoinAllPrintCardLogsHandler.ashx"),
                HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
                ApplicationFramework.CurrentUser.AccessTokenSecret, paras.ToArray()));

            // Unparseable text or a false success flag both yield an empty list rather than an
            // exception, so an error looks the same as having no logs.
            if (response.TryParse(out JObject dataObj))
            {
                if (dataObj[RemoteResultSuccessKey].Value<bool>())
                {
                    return JsonConvert.DeserializeObject<List<PrintCardLog>>((dataObj[RemoteResultDataKey] as JArray).ToString());
                }
            }

            return new List<PrintCardLog>();
        }

        /// <summary>
        /// 获取活动人员打印记录的统计数
        /// </summary>
        /// <param name="eventId">活动ID</param>
        /// <param name="uuid">活动UUID</param>
        /// <param name="spotId">签到点ID</param>
        /// <returns>按参会人员ID分组的打印记录统计数</returns>
        public Dictionary<long, Dictionary<string, int>> GetEventJoinAllPrintCardLogCount(long eventId, string uuid, long spotId = 0)
        {
            var paras = new List<KeyValuePair<string, string>>(){new KeyValuePair<string,string>("eid", eventId.ToString()),
                new KeyValuePair<string,string>("gzip", "true"),
                new KeyValuePair<string,string>("uid", uuid),
                new KeyValuePair<string,string>("sid", spotId.ToString())};
            Uri url;
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                // eventId and spotId are both long, so they are summed before the key is appended:
                // eid 100 with sid 7 hashes "107" followed by the key. The spot id here is the
                // parameter, which defaults to 0, not the active spot.
                url = OAuthBase.BuildUri($"/EventV5/PrintCardLog/GetEventJoinAllPrintCardLogCountHandler.ashx?source={Application.AppKey}&eid={eventId}&sid={spotId}&enc={Security.GetMd5(eventId + spotId + Application.SmsPriKey)}&uid={uuid}");
            }
            else
            {
                url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/PrintCardLog/GetEventJoinAllPrintCardLogCountHandler.ashx"),
                HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
                ApplicationFramework.CurrentUser.AccessTokenSecret, paras.ToArray());
            }

            // Only the URL is passed here, with no method or parameter list, unlike the other
            // reads.
            var response = HttpHelper.GetUrlContent(url);

            if (response.TryParse(out JObject dataObj))
            {
                if (dataObj[RemoteResultSuccessKey].Value<bool>())
                {
                    var logsCountDict = new Dictionary<long, Dictionary<string, int>>();

                    // The data is an array of Key/Value pairs: Key is a join id and Value is an
                    // array of string-keyed counts.
                    foreach (var logCount in dataObj[RemoteResultDataKey] as JArray)
                    {
                        var joinId = logCount["Key"].Value<long>();
                        // A join id repeated in the array reuses its inner dictionary instead of
                        // failing on Add.
                        if (!logsCountDict.ContainsKey(joinId))
                        {
                            logsCountDict.Add(joinId, new Dictionary<string, int>());
                        }
                        foreach (var keyValue in logCount["Value"] as JArray)
                        {
                            var key = keyValue["Key"].Value<string>();
                            var value = keyValue["Value"].Value<int>();
                            // Repeated keys for one join id are summed: entries {A:2} and later
                            // {A:3} give A = 5.
                            if (!logsCountDict[joinId].ContainsKey(key))
                            {
                                logsCountDict[joinId].Add(key, value);
                            }
                            else
                            {
                                logsCountDict[joinId][key] += value;
                            }
                        }
                    }
                    return logsCountDict;
                }
            }

            // Parse failure or a false success flag returns an empty dictionary, not an error.
            return new Dictionary<long, Dictionary<string, int>>();
        }

        /// <summary>
        /// 上传打印日志
        /// </summary>
        /// <param name="logs">打印日志集合</param>
        public void UploadPrintLogs(IList<PrintCardLog> logs)
        {
            // An empty list sends nothing and changes no log.
            if (logs.Any())
            {
                // The first log's event id is sent for the whole batch, with all logs serialized
                // into the models parameter.
                var paras = new KeyValuePair<string, string>[]{new KeyValuePair<string,string>("eid", logs[0].EventId.ToString()),
                new KeyValuePair<string,string>("models", JsonConvert.SerializeObject(logs)) };
                Uri url;
                if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
                {
                    var spotId = ApplicationFramework.ActivedSpot.SpotId;
                    var eventId = ApplicationFramework.CurrentEvent.EventId;
                    // The spot branch instead names the active event and spot in the query string
                    // and asks for gzip there.
                    url = OAuthBase.BuildUri($"{SaveUrl}&sid={spotId}&eid={eventId}&gzip=true&enc={Security.GetMd5(eventId + spotId + Application.SmsPriKey)}");
                }
                else
                {
                    url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(SaveUrl), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken,
                    ApplicationFramework.CurrentUser.AccessTokenSecret, paras);
                }

                var response = HttpHelper.GetUrlContent(url, HttpMethod.POST, paras);

                if (response.TryParse(out JObject responseStatus))
                {
                    // A false success flag throws the server's data.error text before any log is
                    // marked, so a failed batch keeps its NeedUpload value.
                    if (!responseStatus["success"].Value<bool>())
                    {
                        throw new SignInBaseException(responseStatus["data"]["error"].Value<string>());
                    }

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

        /// <summary>
        /// 获取活动最后更新时间之后的打印记录
        /// </summary>
        /// <param name="eid">活动ID</param>
        /// <param name="lastUpdateTime">最后更新时间</param>
        /// <returns>返回活动指定更新时间之后的打印记录</returns>
        public IList<PrintCardLog> GetPrintCardLogsByLastUpdateTime(long eid, DateTime lastUpdateTime)
        {
            // Incremental download: the same paging and limits as the full refresh, with the
            // update time added to each page request.
            return RefreshEventPrintCardLogs(eid, lastUpdateTime);
        }
    }
}
