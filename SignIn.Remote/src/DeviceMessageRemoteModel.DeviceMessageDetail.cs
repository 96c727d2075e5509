/*
 * Fetches and updates device messages on a remote server and returns each result as a paged list.
 * The two query methods send their parameters as key/value pairs, fetch JSON and turn a successful
 * response into a PagerDto of DeviceMessage. A failed or unparseable response becomes an empty
 * page with a total of zero. BatchSetRead instead throws when the server reports failure. The
 * server calls are signed with the current user's access token and secret, except that the paged
 * query falls back to a key-hashed query string when no user or the built-in spot user is signed
 * in.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Remote
{
    public partial class DeviceMessageRemoteModel : BaseRemoteModel<DeviceMessage>
    {
        public PagerDto<DeviceMessage> GetDeviceMessageDetailsPage(long eid, string deviceCode, int pageIndex, int pageSize,
            string fromDeviceIds = null, DateTime? startTime = null, DateTime? endTime = null,  bool? isRead = null)
        {

            // Each bound stays 0 when its time is absent or when the IsNull extension reports true
            // for it, and 0 is sent as is to the server.
            int searchStartTime = 0, searchEndTime = 0;
            {
                if (startTime.HasValue && !startTime.Value.IsNull())
                {
                    searchStartTime = SignInDeviceOperationLogRemoteModel.GetTotalSecondsFrom1970(startTime.Value);
                }
                if (endTime.HasValue && !endTime.Value.IsNull())
                {
                    searchEndTime = SignInDeviceOperationLogRemoteModel.GetTotalSecondsFrom1970(endTime.Value);
                }
            }
            // isRead is sent as "1" for true, "0" for false and "-1" when no value is given. The
            // same three-way mapping is repeated in the unsigned URL below.
            var request_data = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("gzip", "true"),  //采用gzip进行数据压缩
                new KeyValuePair<string, string>("EventDeviceCode",deviceCode??""),
                new KeyValuePair<string, string>("Page",pageIndex.ToString()),
                new KeyValuePair<string, string>("Pagesize",pageSize.ToString()),
                new KeyValuePair<string, string>("searchStartTime",searchStartTime.ToString()),
                new KeyValuePair<string, string>("searchEndTime",searchEndTime.ToString()),
                new KeyValuePair<string,string>("fromDeviceIds",fromDeviceIds??""),
                new KeyValuePair<string, string>("isRead",isRead.HasValue?(isRead.Value?"1":"0"):"-1")
            };
            Uri getMessagesUrl;
            // With no signed-in user, or with the built-in spot user, no access token is
            // available, so the parameters go straight into the query string, with an enc value as
            // a hash.
            if (ApplicationFramework.CurrentUser == null || ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                // With no active spot, spotId is 0, and 0 goes into both sid and the hash.
                long spotId = ApplicationFramework.ActivedSpot != null ? ApplicationFramework.ActivedSpot.SpotId : 0;
                // Because eid and spotId are both long, they are added numerically before being
                // joined to the key. For example, eid 10 and spotId 5 hash "15" followed by the
                // key.
                getMessagesUrl = Framework.OAuth.OAuthBase.BuildUri(
                            string.Format("/EventV5/Message/GetPCMessageDetailList.ashx?source={0}&sid={1}&eid={2}&enc={3}&gzip=true&EventDeviceCode={4}&Page={5}&Pagesize={6}&searchStartTime={7}&searchEndTime={8}&fromDeviceIds={9}&isRead={10}",
                            Builtin.Application.AppKey,
                            spotId,
                            eid,
                            Common.Security.GetMd5(eid + spotId + Builtin.Application.SmsPriKey)
                            , deviceCode
                            , pageIndex
                            , pageSize
                            , searchStartTime
                            , searchEndTime
                            , fromDeviceIds
                            ,isRead.HasValue?(isRead.Value?"1":"0"):"-1"));
            }
            else
            {
                // For a normal user, the same request_data is used both to sign the call and to
                // send it, so the two must match.
                getMessagesUrl = Framework.OAuth.OAuthBase.BuildServiceCallUri(
                                        Framework.OAuth.OAuthBase.BuildUri(
                                            "/EventV5/Message/GetPCMessageDetailList.ashx"),
                                        HttpMethod.GET,
                                        ApplicationFramework.CurrentUser.AccessToken,
                                        ApplicationFramework.CurrentUser.AccessTokenSecret,
                                        request_data);

            }
           
            var result = HttpHelper.GetUrlContent(
                            getMessagesUrl,
                             HttpMethod.GET,
                            request_data
                         );
            JObject jo;
            // The response counts as a success only if it parses as JSON and its success flag is
            // true. The data array is then deserialized and the server's total is kept together
            // with the caller's page index and size.
            if (result.TryParse(out jo) && jo[RemoteResultSuccessKey].Value<bool>())
            {
                return new PagerDto<DeviceMessage>(JsonConvert.DeserializeObject<List<DeviceMessage>>(((JArray)jo[RemoteResultDataKey]).ToString()),
                                pageIndex, pageSize, jo[RemoteTotalKey].Value<long>());
            }
            else
            {
                return new PagerDto<DeviceMessage>(new List<DeviceMessage>(), pageIndex, pageSize, 0);
            }
        }

        /// <summary>
        /// Does nothing when messages is null or empty. Otherwise it posts the body ids joined with
        /// commas, so ids 3 and 7 are sent as "3,7". CurrentUser is read without a null check, so a
        /// user must be signed in.
        /// </summary>
        public void BatchSetRead(string deviceCode, List<DeviceMessage> messages)
        {
            if (messages != null && messages.Any())
            {
                var request_data = new KeyValuePair<string, string>[]
                {
                new KeyValuePair<string,string>("EventDeviceCode",deviceCode),
                new KeyValuePair<string, string>("ids",string.Join(",",messages.Select(t=>t.MessageBodyId.ToString()).ToArray())),
                };
                var requestUrl = Framework.OAuth.OAuthBase.BuildServiceCallUri(
                               Framework.OAuth.OAuthBase.BuildUri("/EventV5/Message/SetMessageBodyRead.ashx"),
                               HttpMethod.POST,
                               ApplicationFramework.CurrentUser.AccessToken,
                               ApplicationFramework.CurrentUser.AccessTokenSecret,
                               request_data);
                var result = HttpHelper.GetUrlContent(
                                 requestUrl,
                                 HttpMethod.POST,
                                request_data
                             );
                JObject jo;
                // A response that does not parse is passed over without an error. Only an explicit
                // failure flag raises a SignInBaseException that carries the server's error text.
                if (result.TryParse(out jo))
                {
                    if (!jo[RemoteResultSuccessKey].Value<bool>())
                    {
                        throw new SignInBaseException(jo[RemoteResultDataKey][RemoteResultErrorKey].Value<string>(), null);
                    }
                }
            }
        }

        /// <summary>
        /// Always makes a signed call, so a signed-in user is required. The returned page is always
        /// labelled index 1 with size 500, whatever the number of messages that come back.
        /// </summary>
        public PagerDto<DeviceMessage> GetDeviceMessageDetailsByBodyId(long eid, long bodyId)
        {
            var requestData = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("gzip", "true"),  //采用gzip进行数据压缩
                new KeyValuePair<string, string>("bodyId",bodyId.ToString())
            };

            var getMessagesUrl = Framework.OAuth.OAuthBase.BuildServiceCallUri(
                                       Framework.OAuth.OAuthBase.BuildUri(
                                            "/EventV5/Message/GetPcMessageDetailByBodyIdHandler.ashx"),
                                        HttpMethod.GET,
                                        ApplicationFramework.CurrentUser.AccessToken,
                                        ApplicationFramework.CurrentUser.AccessTokenSecret,
                                        requestData);

            var result = HttpHelper.GetUrlContent(
                            getMessagesUrl,
                             HttpMethod.GET,
                            requestData
                         );
            JObject jo;
            // Like the paged query, a failed call or an unparseable response gives an empty page
            // instead of an exception.
            if (result.TryParse(out jo) && jo[RemoteResultSuccessKey].Value<bool>())
            {
                return new PagerDto<DeviceMessage>(JsonConvert.DeserializeObject<List<DeviceMessage>>(((JArray)jo[RemoteResultDataKey]).ToString()),
                                1, 500, jo[RemoteTotalKey].Value<long>());
            }
            else
            {
                return new PagerDto<DeviceMessage>(new List<DeviceMessage>(), 1, 500, 0);
            }
        }
    }
}
