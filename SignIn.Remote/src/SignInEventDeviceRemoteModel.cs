/*
 * Fetches the devices of a sign-in event from the remote EventV5 service, either as one page or as
 * a first-page refresh, and fetches the devices that can receive messages. Calls go through
 * OAuthBase to build the URL and HttpHelper to send the GET. The JSON reply is parsed, and its
 * data list is turned into a PagerDto. A failed parse or an unsuccessful reply gives an empty page
 * with total zero.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public class SignInEventDeviceRemoteModel : BaseRemoteModel<SignInEventDevice>, ISignInEventDeviceRemoteModel
    {
        // Nothing here saves through the base class's SaveModelToRemoteService.
        protected override string SaveUrl { get { throw new NotSupportedException(); } }
        /// <summary>
        /// Returns only the first page, sized by DefaultDownloadPageSize, with no device, spot or
        /// status filters, so devices beyond that page are not included.
        /// </summary>
        public IList<SignInEventDevice> RefreshSignInEventDevices(long eid)
        {
            var result = InnerGetPagedOperationLogs(eid, 1, DefaultDownloadPageSize, "", "", "");
            // Gives an empty list rather than null, so callers can enumerate the result straight
            // away.
            return result != null && result.Data != null ? result.Data : new List<SignInEventDevice>();
        }

        /// <summary>
        /// Shared by both device-list methods. Empty filter strings are still sent as empty query
        /// values.
        /// </summary>
        private PagerDto<SignInEventDevice> InnerGetPagedOperationLogs(long eid, int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", string status = "")
        {
            var parameters = new KeyValuePair<string, string>[]{
                new KeyValuePair<string, string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
                new KeyValuePair<string, string>("page",pageIndex.ToString()),
                new KeyValuePair<string, string>("pagesize",pageSize.ToString()),
                new KeyValuePair<string, string>("deviceids",deviceIds),
                new KeyValuePair<string, string>("spotids",spotIds),
                new KeyValuePair<string,string>("devicestatus",status)
            };
            Uri url = null;
            // With no current user, or with the spot-online user, the URL is authenticated by an
            // MD5 signature in the query string. Any other user has the call signed with their
            // access token and secret.
            if (ApplicationFramework.CurrentUser == null || ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                // With no active spot, sid is 0 and goes into both the signature and the query.
                var sid = ApplicationFramework.ActivedSpot != null ? ApplicationFramework.ActivedSpot.SpotId : 0;
                // eid + sid is numeric addition done before the string join. For example, eid 100
                // and sid 5 give "105" followed by the key, not "1005".
                var enc = Security.GetMd5((eid + sid) + Builtin.Application.SmsPriKey);
                url = OAuthBase.BuildUri(string.Format("/EventV5/OperationLog/GetEventDeviceList.ashx?source={0}&sid={1}&eid={2}&enc={3}&gzip=true&page={4}&pagesize={5}&deviceids={6}&spotids={7}&devicestatus={8}", new object[] { Builtin.Application.AppKey, sid, eid, enc, pageIndex, pageSize, deviceIds, spotIds, status }));
            }
            else
            {
                url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/OperationLog/GetEventDeviceList.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters);
            }

            var result = HttpHelper.GetUrlContent(url, Common.Enums.HttpMethod.GET, parameters);
            JObject json = null;
            if (JsonExt.TryParse(result, out json))
            {
                // Only a true success flag leads to reading data.List and data.Total. Any other
                // reply falls through to the empty page.
                if (json[RemoteResultSuccessKey].Value<bool>())
                {
                    return new PagerDto<SignInEventDevice>(JsonConvert.DeserializeObject<List<SignInEventDevice>>(((JArray)json[RemoteResultDataKey]["List"]).ToString()), pageIndex, pageSize, json[RemoteResultDataKey]["Total"].Value<long>());
                }
            }
            return new PagerDto<SignInEventDevice>(new List<SignInEventDevice>(), pageIndex, pageSize, 0);
        }

        public PagerDto<SignInEventDevice> GetPagedSignInEventDevices(long eid,int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", string status = "")
        {
            return InnerGetPagedOperationLogs(eid, pageIndex, pageSize, deviceIds, spotIds,status);
        }


        /// <summary>
        /// Unlike the device-list query, this always uses the current user's OAuth token, with no
        /// spot-signature branch.
        /// </summary>
        public PagerDto<SignInEventDevice> GetCanReciveMessageDevices(long eid, string excludeDeviceCode)
        {
            var parameters = new KeyValuePair<string, string>[]{
                new KeyValuePair<string, string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
                new KeyValuePair<string,string>("EventDeviceCode",excludeDeviceCode)
            };
            var url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/Message/GetCanSendDeveiceList.ashx"), Common.Enums.HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters);
            var result = HttpHelper.GetUrlContent(url, Common.Enums.HttpMethod.GET, parameters);
            JObject json = null;
            if (JsonExt.TryParse(result, out json))
            {
                if (json[RemoteResultSuccessKey].Value<bool>())
                {
                    var pageSize = 500;
                    // Here the data value is the array itself, and the total is read from a
                    // top-level "total" key rather than data.Total. The page is always reported as
                    // page 1 of size 500.
                    return new PagerDto<SignInEventDevice>(JsonConvert.DeserializeObject<List<SignInEventDevice>>(((JArray)json[RemoteResultDataKey]).ToString()), 1, pageSize, json["total"].Value<long>());
                }
            }
            // The empty result keeps the same page 1, size 500 shape as a successful one.
            return new PagerDto<SignInEventDevice>(new List<SignInEventDevice>(), 1, 500, 0);
        }

    }
}
