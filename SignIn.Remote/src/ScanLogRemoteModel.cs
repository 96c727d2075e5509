/*
 * Reads event sign-in logs and counts from the remote event service and uploads local logs to it.
 * Most methods follow one pattern: build key/value arguments, call HttpHelper, parse the JSON
 * reply, check the flag under RemoteResultSuccessKey and read the payload under
 * RemoteResultDataKey. The bulk downloads (RefreshEventScanLogs, both GetNewLogs overloads and
 * RefreshEventScanLogPackage) request page after page until a page comes back shorter than the
 * page size. They report running totals through ShowProgress and finish with a parameterless
 * ShowProgress call. Error handling differs by method: the count lookups log and return 0 or null,
 * while the list, delete and upload calls throw SignInBaseException.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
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
using System.Web;
using System.Linq;

namespace SignIn.Remote
{
    /// <summary>
    /// 签到记录远程处理类
    /// </summary>
    public class ScanLogRemoteModel : BaseRemoteModel<CLScanLog>, IScanLogRemoteModel, ISupportRefreshByPageModelBase<CLScanLog>
    {
        /// <summary>
        /// Returns the join count for site sid by reading a data member named "s" plus the id, so
        /// sid 12 reads data["s12"]. It returns 0 when offline, when the reply is not JSON or not
        /// successful, or on any exception, which is logged.
        /// </summary>
        public long GetSiteJoinCount(long eid, long sid)
        {
            // Offline mode returns before any network call.
            if (ApplicationFramework.CurrentParameter.IsOffline)
                return 0;

            try
            {
                var args = new[]{
                    new KeyValuePair<string, string>("eid",eid.ToString()),
                    new KeyValuePair<string, string>("source",Application.AppKey),
                    new KeyValuePair<string, string>("sid",sid.ToString())
                };
                // The URL is signed with the current user's access token and secret.
                var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/ExternalScreen/GetSiteJoinCountHandler.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, args);
                string urlContent = HttpHelper.GetUrlContent(url, HttpMethod.GET);

                JObject jo;
                if (urlContent.TryParse(out jo))
                {
                    if (jo[RemoteResultSuccessKey].Value<bool>())
                    {
                        // A missing "s"+sid member makes the cast throw; the catch below turns
                        // that into 0.
                        return (long)jo[RemoteResultDataKey]["s" + sid];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            return 0;
        }

        /// <summary>
        /// Returns data.mycount for the spot, sending counting as "0". Unlike GetSiteJoinCount it
        /// has no offline check and no try/catch, so network errors and malformed JSON reach the
        /// caller.
        /// </summary>
        public long GetSpotSignInCount(long eventId, long spotId)
        {
            var args = new[]{
                new KeyValuePair<string, string>("eid",eventId.ToString()),
                new KeyValuePair<string, string>("source",Application.AppKey),
                new KeyValuePair<string, string>("spot",spotId.ToString()),
                new KeyValuePair<string, string>("counting","0"),
            };
            var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/GetSignInStatusHandler.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, args);
            JObject jo = JObject.Parse(HttpHelper.GetUrlContent(url, HttpMethod.GET));
            if (jo["success"].Value<bool>())
            {
                return (long)jo["data"]["mycount"];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns null when the call fails, throws or reports success false, and the exception is
        /// logged. Otherwise it returns a dictionary with the keys total, signIn, mycount, mytotal
        /// and pickUp, so callers must check for null.
        /// </summary>
        public Dictionary<string, long> GetSpotStatus(long eventid, int scanCounting, long spotId, string deviceCode = "")
        {
            Dictionary<string, long> dict = null;
            try
            {
                var args = new[]{
                    new KeyValuePair<string, string>("eid",eventid.ToString()),
                    new KeyValuePair<string, string>("source",Application.AppKey),
                    new KeyValuePair<string, string>("spot",spotId.ToString()),
                    new KeyValuePair<string, string>("counting",scanCounting.ToString()),
                    new KeyValuePair<string, string>("deviceCode",deviceCode??""),
                    new KeyValuePair<string, string>("ispc","1")
                };
                string statusJson;
                // Users with a positive UserId get a signed GET. Others send the same arguments
                // unsigned in a POST body, as the comment below explains.
                if (ApplicationFramework.CurrentUser.UserId > 0)
                {
                    var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/GetSignInStatusHandler.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, args);
                    statusJson = HttpHelper.GetUrlContent(url, HttpMethod.GET);
                }
                else
                {
                    //网页端用户没相应的访问签名，故用POST方式不验证签名
                    var url = OAuthBase.BuildUri("/event/signIn/GetSignInStatusHandler.ashx?source=" + Application.AppKey);
                    statusJson = HttpHelper.GetUrlContent(url, HttpMethod.POST, args);
                }

                JObject jo = JObject.Parse(statusJson);

                if (jo["success"].Value<bool>())
                {
                    dict = new Dictionary<string, long>();
                    dict["total"] = (long)jo["data"]["total"];
                    dict["signIn"] = (long)jo["data"]["signIn"];
                    dict["mycount"] = (long)jo["data"]["mycount"];
                    dict["mytotal"] = (long)jo["data"]["mytotal"];
                    // pickUp may be absent from the reply, so it defaults to 0. The other four
                    // members are read without a null check.
                    dict["pickUp"] = 0;
                    var pickUp = jo["data"]["pickUp"];
                    if (pickUp != null)
                    {
                        dict["pickUp"] = pickUp.Value<long>();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error<ScanLogRemoteModel>(ex);
            }
            return dict;
        }

        /// <summary>
        /// Downloads every log of the event in pages of DefaultDownloadPageSize, starting at
        /// DefaultPageStartIndex. The loop stops at the first page holding fewer rows than the page
        /// size. For example, with a page size of 1000 and 2500 logs the pages hold 1000, 1000 and
        /// 500, and the loop ends after the third request. When the total is an exact multiple, one
        /// extra request returns an empty page and ends the loop. Exceptions from GetPagedScanLogs
        /// are not caught.
        /// </summary>
        public IList<CLScanLog> RefreshEventScanLogs(long eventId)
        {
            var logList = new List<CLScanLog>();
            int pageIndex = DefaultPageStartIndex;
            do
            {
                var tempPager = GetPagedScanLogs(eventId, pageIndex, DefaultDownloadPageSize);
                int count = 0;
                if (tempPager != null && tempPager.Data != null)
                {
                    logList.AddRange(tempPager.Data);
                    count = tempPager.Data.Count;
                }
                // The progress text shows the running total across pages, not the size of this
                // page.
                ShowProgress(0, string.Format(SR.GetResource("成功下载{0}条签到记录数据..."), logList.Count));
                if (count < DefaultDownloadPageSize) break;
                pageIndex++;

            } while (true);
            //取得签到记录信息
            ShowProgress();
            return logList;
        }

        /// <summary>
        /// Same result as RefreshEventScanLogs; it only forwards the call.
        /// </summary>
        public IList<CLScanLog> GetEventAllScanLogs(long eventId)
        {
            return RefreshEventScanLogs(eventId);
        }

        /// <summary>
        /// Fetches one page of logs. Paging values and lastMaxLogId (sent as logid, default 0)
        /// travel in the query string, and eid and gzip are also passed as args. The returned
        /// PagerDto has total 0 because this reply's total is not read. The method throws
        /// SignInBaseException with the server's error text on failure, or with the raw body when
        /// the reply is not JSON.
        /// </summary>
        private PagerDto<CLScanLog> GetPagedScanLogs(long eventId, int pageIndex, int pageSize, long lastMaxLogId = 0)
        {
            var args = new[]{
                new KeyValuePair<string, string>("eid",eventId.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
            };

            var url = string.Format("/event/signIn/GetScanLogListHandler.ashx?source={0}&eid={1}&gzip=true&pageIndex={2}&pageSize={3}&logid={4}", Application.AppKey, eventId, pageIndex, pageSize, lastMaxLogId);
            var data = HttpHelper.GetUrlContent(OAuthBase.BuildUri(url), HttpMethod.GET, args);
            JObject jobj;
            if (data.TryParse(out jobj))
            {
                if (jobj[RemoteResultSuccessKey].Value<bool>())
                {
                    // The data member must be a JSON array; any other token makes the cast throw
                    // InvalidCastException.
                    var logs = JsonConvert.DeserializeObject<List<CLScanLog>>(((JArray)jobj[RemoteResultDataKey]).ToString());
                    return new PagerDto<CLScanLog>(logs, pageIndex, pageSize, 0);
                }
                else
                {
                    // Appending "" turns a missing error token into an empty message instead of a
                    // null.
                    throw new SignInBaseException(jobj[RemoteResultDataKey][RemoteResultErrorKey] + "");
                }
            }
            else
            {
                throw new SignInBaseException(data);
            }
        }

        /// <summary>
        /// Scan logs are not saved through the base class save path, so reading SaveUrl throws.
        /// </summary>
        protected override string SaveUrl
        {
            get { throw new NotSupportedException(); }
        }

        public void DeleteLogByJoins(long eventId, IList<string> uuids)
        {
        }

        /// <summary>
        /// Deletes one log with an unsigned GET carrying its LogId and EventId. On success it does
        /// nothing. It throws with the server's data text when success is false, or with the raw
        /// body when the reply is not JSON.
        /// </summary>
        public void DeleteScanLog(CLScanLog log)
        {
            var urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildUri(string.Format("/EventV5/SignIn/DeleteSignInByLogId.ashx?source={0}&logid={1}&eid={2}", Application.AppKey, log.LogId, log.EventId)), HttpMethod.GET);
            JObject jo;

            if (urlContent.TryParse(out jo))
            {
                if (!jo[RemoteResultSuccessKey].Value<bool>())
                {

                    throw new SignInBaseException(jo[RemoteResultDataKey].Value<string>());
                }
            }
            else
            {
                throw new SignInBaseException(urlContent);

            }
        }

        /// <summary>
        /// Same paging loop as RefreshEventScanLogs, but with a fixed page size of 5000. Every page
        /// request passes lastMaxLogId as the logid query value.
        /// </summary>
        public IList<CLScanLog> GetNewLogs(long eventId, long spotId, long lastMaxLogId)
        {
            var logList = new List<CLScanLog>();
            int pageIndex = DefaultPageStartIndex;
            do
            {
                var tempPager = GetPagedScanLogs(eventId, pageIndex, 5000, lastMaxLogId);
                int count = 0;
                if (tempPager != null && tempPager.Data != null && tempPager.Data.Count > 0)
                {
                    logList.AddRange(tempPager.Data);
                    count = tempPager.Data.Count;
                }
                ShowProgress(0, string.Format(SR.GetResource("成功下载{0}条签到记录数据..."), logList.Count), false);
                if (count < 5000) break;
                pageIndex++;

            } while (true);
            //取得签到记录信息
            ShowProgress();
            return logList;
        }


        /// <summary>
        /// Fetches one page of logs changed since lastUpdateTime, which is sent as DateTime.Ticks.
        /// The page number goes in a parameter named pageid, and the rows are read from data.list.
        /// Unlike GetPagedScanLogs, a success false reply yields an empty list; only a non-JSON
        /// reply throws.
        /// </summary>
        private List<CLScanLog> GetPagedScanLogsByLastUpdateTime(long eventId, long spotId, int pageIndex, int pageSize, DateTime lastUpdateTime)
        {
            var args = new[]{
                new KeyValuePair<string, string>("eid",eventId.ToString()),
                new KeyValuePair<string, string>("sid",spotId.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
            };

            var url = string.Format("/NewEventModel/Spot/GetNewChangeScanLog.ashx?source={0}&eid={1}&gzip=true&pageid={2}&pageSize={3}&updatetime={4}", Application.AppKey, eventId, pageIndex, pageSize, lastUpdateTime.Ticks);
            var data = HttpHelper.GetUrlContent(OAuthBase.BuildUri(url), HttpMethod.GET, args);
            JObject jobj;
            if (data.TryParse(out jobj))
            {
                if (jobj[RemoteResultSuccessKey].Value<bool>())
                {
                    return JsonConvert.DeserializeObject<List<CLScanLog>>(((JArray)jobj[RemoteResultDataKey]["list"]).ToString());
                }
                else
                {
                    return new List<CLScanLog>();
                }
            }
            else
            {
                throw new SignInBaseException(data);
            }
        }

        /// <summary>
        /// Pages of 5000 are requested by update time until a short page arrives. Because a failed
        /// page comes back as an empty list, a server-side failure ends the loop quietly and
        /// returns whatever pages were gathered before it.
        /// </summary>
        public IList<CLScanLog> GetNewLogs(long eventId, long spotId, DateTime lastUpdateTime)
        {
            var logList = new List<CLScanLog>();
            int pageIndex = DefaultPageStartIndex;
            do
            {
                var logs = GetPagedScanLogsByLastUpdateTime(eventId, spotId, pageIndex, 5000, lastUpdateTime);
                if (logs != null && logs.Count > 0)
                {
                    logList.AddRange(logs);
                }
                int count = logs == null ? 0 : logs.Count;
                ShowProgress(0, string.Format(SR.GetResource("成功下载{0}条签到记录数据..."), logList.Count), false);
                if (count < 5000) break;
                pageIndex++;

            } while (true);
            //取得签到记录信息
            ShowProgress();
            return logList;
        }

        /// <summary>
        /// Fetches the logs matching guids, which is placed in the Guid query value as given. It
        /// returns an empty list when success is false and throws SignInBaseException when the
        /// reply is not JSON.
        /// </summary>
        public IList<CLScanLog> GetWxSignInLogs(long eid, long sid, string guids)
        {
            var args = new[]{
                new KeyValuePair<string, string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
            };

            var url = string.Format("/EventV5/SignMachine/GetWXScanLogByGuid.ashx?source={0}&eid={1}&sid={2}&gzip=true&Guid={3}", Application.AppKey, eid, sid, guids);
            var data = HttpHelper.GetUrlContent(OAuthBase.BuildUri(url), HttpMethod.GET, args);
            JObject jobj;
            if (data.TryParse(out jobj))
            {
                if (jobj[RemoteResultSuccessKey].Value<bool>())
                {
                    return JsonConvert.DeserializeObject<List<CLScanLog>>(((JArray)jobj[RemoteResultDataKey]).ToString());
                }
                else
                {
                    return new List<CLScanLog>();
                }
            }
            else
            {
                throw new SignInBaseException(data);
            }
        }

        /// <summary>
        /// Sends the logIds string as LogId for event eid and spot sid. Nothing is returned on
        /// success; it throws with the server's data text when success is false, or with the raw
        /// body when the reply is not JSON.
        /// </summary>
        public void SetWxSignInComplated(long eid, long sid, string logIds)
        {
            var args = new[]{
                new KeyValuePair<string, string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
            };

            var url = string.Format("/EventV5/SignMachine/SetWXSignInRelationUsed.ashx?source={0}&eid={1}&sid={2}&gzip=true&LogId={3}", Application.AppKey, eid, sid, logIds);
            var data = HttpHelper.GetUrlContent(OAuthBase.BuildUri(url), HttpMethod.GET, args);
            JObject jobj;
            if (data.TryParse(out jobj))
            {
                if (!jobj[RemoteResultSuccessKey].Value<bool>())
                {
                    throw new SignInBaseException(jobj[RemoteResultDataKey].Value<string>());
                }
            }
            else
            {
                throw new SignInBaseException(data);
            }
        }

        /// <summary>
        /// 获取会议在指定签到点位的签到情况
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="sid"></param>
        /// <param name="deviceCode"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public PagerDto<EventJoinScanSpotStatistics> GetSpotSignInCountInfo(long eid, long sid, string deviceCode = "", DateTime? startTime = null, DateTime? endTime = null)
        {
            // Spot and event ids are sent under two names each (spotid/sid, eventid/eid), both
            // here and in the query string built next.
            var parames = new List<KeyValuePair<string, string>>() { 
                  new KeyValuePair<string, string>("spotid", sid.ToString()),
                  new KeyValuePair<string, string>("sid", sid.ToString()),
                  new KeyValuePair<string, string>("eid", eid.ToString()),
                  new KeyValuePair<string, string>("eventid", eid.ToString()),
                  new KeyValuePair<string, string>("deviceCode", deviceCode),
                  };
            string url = string.Format("/EventV5/Spot/ScanSpotStatistics.ashx?source={0}&eid={1}&eventid={1}&sid={2}&spotid={2}&deviceCode={3}", Application.AppKey, eid, sid, deviceCode);
            // A date filter is added only when it has a value and the IsNull extension does not
            // reject it. Both filters use DefaultDateTimeStringFormater.
            if (startTime.HasValue && !startTime.Value.IsNull())
            {
                parames.Add(new KeyValuePair<string, string>("startdatetime", startTime.Value.ToString(DefaultValueConstants.DefaultDateTimeStringFormater)));
                url += "&startdatetime=" + startTime.Value.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
            }
            if (endTime.HasValue && !endTime.Value.IsNull())
            {
                parames.Add(new KeyValuePair<string, string>("enddatetime", endTime.Value.ToString(DefaultValueConstants.DefaultDateTimeStringFormater)));
                url += "&enddatetime=" + endTime.Value.ToString(DefaultValueConstants.DefaultDateTimeStringFormater);
            }

            //签到情况统计接口在一个请求就返回全部的数据
            var data = HttpHelper.GetUrlContent(OAuthBase.BuildUri(url), HttpMethod.GET, parames.ToArray());

            JObject jo;
            if (data.TryParse(out jo))
            {
                if (!jo[RemoteResultSuccessKey].Value<bool>())
                {
                    // On failure the whole data token, not a single error member, becomes the
                    // exception message.
                    throw new SignInBaseException(jo[RemoteResultDataKey].ToString());
                }
                var statistics = JsonConvert.DeserializeObject<EventJoinScanSpotStatistics>(jo[RemoteResultDataKey].ToString());

                // The single statistics object is wrapped as a one-item PagerDto with page index
                // 1, page size 1 and total 1.
                return new PagerDto<EventJoinScanSpotStatistics>(new[] { statistics }, 1, 1, 1);
            }
            else
            {
                throw new SignInBaseException(data);
            }
        }

        /// <summary>
        /// Downloads all logs in pages of 5000 and keeps each non-empty page as its own pager in
        /// the package. Across pages it accumulates Total, the largest LogId in MaxId and the
        /// latest UpdateTime in MaxUpdateTime. These values have the same types as the cursors that
        /// the two GetNewLogs overloads take.
        /// </summary>
        public DataPackage<CLScanLog> RefreshEventScanLogPackage(long eid)
        {
            var package = new DataPackage<CLScanLog>();
            int pageIndex = DefaultPageStartIndex;
            do
            {
                var tempPager = GetPagedScanLogs(eid, pageIndex, 5000);
                int count = 0;
                // Empty pages are skipped, so Max below never runs on an empty sequence, which
                // would throw.
                if (tempPager != null && tempPager.Data != null && tempPager.Data.Any())
                {
                    package.Pagers.Add(tempPager);
                    count = tempPager.Data.Count;
                    package.Total += count;
                    var max = tempPager.Data.Max(t => t.LogId);
                    // The stored maxima only ever grow, starting from the package's initial
                    // values.
                    if (package.MaxId < max) package.MaxId = max;
                    var maxUpdateTime = tempPager.Data.Max(t => t.UpdateTime);
                    if (package.MaxUpdateTime < maxUpdateTime) package.MaxUpdateTime = maxUpdateTime;
                }
                ShowProgress(0, string.Format(SR.GetResource("成功下载{0}条签到记录数据..."), package.Total), true);
                if (count < 5000) break;
                pageIndex++;

            } while (true);
            //取得签到记录信息
            ShowProgress();
            return package;
        }

        /// <summary>
        /// Fetches a single page. Unlike GetPagedScanLogs, the total comes from the reply through
        /// ResponeHelper.GetResponseTotal.
        /// </summary>
        public PagerDto<CLScanLog> RefreshByPage(long eventId, int pageIndex, int pageSize)
        {
            var args = new[]{
                new KeyValuePair<string, string>("eid",eventId.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
            };

            var data = HttpHelper.GetUrlContent(OAuthBase.BuildUri(string.Format("/EventV6/ScanLog/GetPagedEventScanLogsHandler.ashx?source={0}&eid={1}&gzip=true&pageIndex={2}&pageSize={3}", Application.AppKey, eventId, pageIndex, pageSize)), HttpMethod.GET, args);
            var logs = ResponeHelper.GetResponseData<List<CLScanLog>>(data);
            var total = ResponeHelper.GetResponseTotal(data);
            return new PagerDto<CLScanLog>(logs, pageIndex, pageSize, total);
        }

        /// <summary>
        /// Serializes the whole list as a JSON body and posts it. Users with a positive UserId get
        /// an OAuth-signed URL. Otherwise the URL carries the active spot's id and an MD5 check
        /// value, so ApplicationFramework.ActivedSpot must be set. The reply goes through
        /// ResponeHelper.GetResponseData.
        /// </summary>
        public void UploadLogs(long eventId, IList<CLScanLog> logs)
        {
            var args = new[]{
                new KeyValuePair<string, string>("eid",eventId.ToString()),
                new KeyValuePair<string, string>("source",Application.AppKey),
            };
            Uri uri;
            if (ApplicationFramework.CurrentUser.UserId > 0)
            {
                uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV6/ScanLog/UploadScanLogsHandler.ashx"), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, args);
            }
            else
            {
                // 签到点账号：与其它签到点请求一样附上签到点与校验码（PostUrlContent 以 & 接上 args，地址须已有查询串）
                long sid = ApplicationFramework.ActivedSpot.SpotId;
                uri = OAuthBase.BuildUri("/EventV6/ScanLog/UploadScanLogsHandler.ashx?sid=" + sid + "&enc=" + Security.GetMd5(eventId + sid + Application.SmsPriKey));
            }
            var data = JsonConvert.SerializeObject(logs);
            var res = HttpHelper.PostUrlContent(uri, args, data);
            var responseData = ResponeHelper.GetResponseData<string>(res);

        }

    }
}
