/*
 * Calls the remote operation-log handlers to record a device operation entry, read the headline
 * counts for an event, and page through operation logs and the joins scanned under one log. Each
 * call builds a key/value parameter array and turns a relative handler path into a URI, then
 * fetches it with HttpHelper and parses the reply with JsonExt.TryParse. The URI is OAuth-signed
 * with the current user's access token and secret, except in the unsigned branch of AddOrUpdate.
 * On a bad reply AddOrUpdate throws, GetSignInDeviceCenterTopInfo returns null, and the paging
 * methods return an empty page. Every method except AddOrUpdate dereferences
 * ApplicationFramework.CurrentUser directly, so a user must be set before calling them.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public class SignInDeviceOperationLogRemoteModel : BaseRemoteModel<SignInDeviceOperationLog>, ISignInDeviceOperationLogRemoteModel
    {
        // Nothing here saves through the base class's SaveModelToRemoteService.
        protected override string SaveUrl { get { throw new NotSupportedException(); } }
        /// <summary>
        /// Sends one operation log entry. It throws SignInBaseException when the reply is not JSON
        /// or reports failure.
        /// </summary>
        public void AddOrUpdate(SignInDeviceOperationLog entity)
        {
            var sid = entity.SpotId;
            // When the entity has no positive SpotId and there is no real signed-in user, sid
            // falls back to the event id. For example, SpotId 0 and EventId 42 give sid 42. With
            // an ordinary user, sid stays 0.
            if (sid <= 0)
            {
                if (ApplicationFramework.CurrentUser == null || ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
                {
                    sid = entity.EventId;
                }
            }
            // Both the raw SpotId and the possibly substituted sid are sent.
            var parameters = new KeyValuePair<string, string>[]{
                new KeyValuePair<string, string>("eid",entity.EventId.ToString()),
                new KeyValuePair<string,string>("EventDeviceCode",entity.EventDeviceCode),
                new KeyValuePair<string,string>("EventDeviceName",entity.EventDeviceName),
                new KeyValuePair<string,string>("DeviceType",((int)entity.DeviceType).ToString()),
                new KeyValuePair<string,string>("Status",((int)entity.Status).ToString()),
                new KeyValuePair<string,string>("LoginName",entity.LoginName),
                new KeyValuePair<string,string>("AccountId",entity.AccountId),
                new KeyValuePair<string,string>("SpotId",entity.SpotId.ToString()),
                new KeyValuePair<string,string>("sid",sid.ToString()),
                new KeyValuePair<string,string>("isAdmin",entity.IsAdmin?"1":"0"),
             };
            Uri url = null;
            // With no current user, or only the builtin spot-online user, no access token is
            // available. The request is then vouched for by enc instead: an MD5 of the numeric sum
            // EventId + sid followed by SmsPriKey. With EventId 42 and sid 42, the hashed text is
            // "84" followed by the key.
            if (ApplicationFramework.CurrentUser == null || ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                url = OAuthBase.BuildUri(string.Format("/EventV5/OperationLog/SaveOperationLog.ashx?source={0}&enc={1}", Builtin.Application.AppKey, Security.GetMd5((entity.EventId + sid) + Builtin.Application.SmsPriKey)));
            }
            else
            {
                // An ordinary user's request is OAuth-signed with that user's token and secret,
                // and the signature covers the same parameters that are posted.
                url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/OperationLog/SaveOperationLog.ashx?source=" + Builtin.Application.AppKey), HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters);
            }
            var result = HttpHelper.GetUrlContent(url, HttpMethod.POST, parameters);

            JObject json = null;
            // A non-JSON reply is thrown as the exception message itself. A JSON reply with
            // success false throws the server's error text.
            if (JsonExt.TryParse(result, out json))
            {
                if (!json[RemoteResultSuccessKey].Value<bool>())
                {
                    throw new SignInBaseException(json[RemoteResultDataKey][RemoteResultErrorKey].Value<string>());
                }
            }
            else
            {
                throw new SignInBaseException(result);
            }
        }

        /// <summary>
        /// Builds the event's total and signed-in counts plus its title from a GET reply. Returns
        /// null when the reply is not JSON. The success key is not consulted.
        /// </summary>
        public DeviceCenterTopInfo GetSignInDeviceCenterTopInfo(long eid)
        {
            var parameters = new KeyValuePair<string, string>[]{
                new KeyValuePair<string, string>("eid",eid.ToString())
            };
            var url = OAuthBase.BuildUri("/EventV5/OperationLog/GetSingInTotalCount.ashx?source=" + Builtin.Application.AppKey);
            var result = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(url, Common.Enums.HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), Common.Enums.HttpMethod.GET, parameters);
            JObject json = null;
            if (JsonExt.TryParse(result, out json))
            {
                DeviceCenterTopInfo info = new DeviceCenterTopInfo();
                info.EventId = eid;
                long eventAllJoinCount;
                // The counts are read as strings and parsed, so a value that does not parse as a
                // long leaves that property at its default.
                if (long.TryParse(json["total"].Value<string>(), out eventAllJoinCount))
                {
                    info.EventAllJoinCount = eventAllJoinCount;
                }
                long eventSignInJoinCount;
                if (long.TryParse(json["signInCount"].Value<string>(), out eventSignInJoinCount))
                {
                    info.EventSignInJoinCount = eventSignInJoinCount;
                }
                info.EventTitle = json["title"].Value<string>();
                return info;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Returns one page of operation logs filtered by device ids, spot ids and an optional time
        /// window, requested with gzip=true.
        /// </summary>
        public PagerDto<SignInDeviceOperationLog> GetPagedOperationLogs(long eid, int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", DateTime? startTime = null, DateTime? endTime = null)
        {
            // An absent time bound is sent as 0 seconds, and so is one that IsNull reports as
            // unset.
            var totalSecond = 0;
            var endTotalSecond = 0;
            if (startTime != null && !startTime.Value.IsNull())//如果不为默认就加上
            {
                totalSecond = GetTotalSecondsFrom1970(startTime.Value);//抓换成整秒数
            }
            if (endTime != null && !endTime.Value.IsNull())//如果不为默认就加上
            {
                endTotalSecond = GetTotalSecondsFrom1970(endTime.Value);//抓换成整秒数
            }
            var parameters = new KeyValuePair<string, string>[]{
                new KeyValuePair<string, string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
                new KeyValuePair<string, string>("page",pageIndex.ToString()),
                new KeyValuePair<string, string>("pagesize",pageSize.ToString()),
                new KeyValuePair<string, string>("deviceids",deviceIds),
                new KeyValuePair<string, string>("spotids",spotIds),
                new KeyValuePair<string, string>("searchStartTime",totalSecond.ToString()),
                new KeyValuePair<string, string>("searchEndTime",endTotalSecond.ToString())

            };
            var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/OperationLog/GetSignInDeviceOperationLogByCode.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters);
            var result = HttpHelper.GetUrlContent(url, HttpMethod.GET, parameters);
            JObject json = null;
            if (JsonExt.TryParse(result, out json))
            {
                // On success the data array becomes the page items and "total" gives the full
                // count. Anything else yields an empty page that keeps the requested index and
                // size, with total 0.
                if (json[RemoteResultSuccessKey].Value<bool>())
                {
                    return new PagerDto<SignInDeviceOperationLog>(JsonConvert.DeserializeObject<List<SignInDeviceOperationLog>>(((JArray)json[RemoteResultDataKey]).ToString()), pageIndex, pageSize, json["total"].Value<long>());
                }
            }
            return new PagerDto<SignInDeviceOperationLog>(new List<SignInDeviceOperationLog>(), pageIndex, pageSize, 0);
        }

        /// <summary>
        /// Subtracts the 1970 epoch, converted from UTC to local time, from the value as given. In
        /// a UTC+8 zone, a local value ten seconds after 08:00 on that day gives 10. The int cast
        /// drops fractional seconds.
        /// </summary>
        public static int GetTotalSecondsFrom1970(DateTime value)
        {
            TimeSpan diff = value - new DateTime(1970, 1, 1).ToLocalTime();
            return (int)diff.TotalSeconds;
        }


        /// <summary>
        /// Pages through the joins recorded under one operation log. It uses the same request and
        /// empty-page fallback as GetPagedOperationLogs.
        /// </summary>
        public PagerDto<CLEventUserJoin> GetPagedDeviceScanJoins(long eid, long logId, int pageIndex = 1, int pageSize = 10)
        {
            var parameters = new KeyValuePair<string, string>[]{
                new KeyValuePair<string, string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("LogId",logId.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
                new KeyValuePair<string, string>("page",pageIndex.ToString()),
                new KeyValuePair<string, string>("pagesize",pageSize.ToString()),
            };
            var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/OperationLog/GetJoinByOperationLogId.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters);

            var result = HttpHelper.GetUrlContent(url, HttpMethod.GET, parameters);
            JObject json = null;
            if (JsonExt.TryParse(result, out json))
            {
                if (json[RemoteResultSuccessKey].Value<bool>())
                {
                    return new PagerDto<CLEventUserJoin>(JsonConvert.DeserializeObject<List<CLEventUserJoin>>(((JArray)json[RemoteResultDataKey]).ToString()), pageIndex, pageSize, json["total"].Value<long>());
                }
            }
            return new PagerDto<CLEventUserJoin>(new List<CLEventUserJoin>(), pageIndex, pageSize, 0);
        }

    }
}
