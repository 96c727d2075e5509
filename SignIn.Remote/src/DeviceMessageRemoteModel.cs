/*
 * Sends device notification messages to the remote event service and reads them back. Each call
 * turns into a form-encoded HTTP request and a JSON reply. The save and mark-read calls authorise
 * the same request data in one of two ways. With no signed-in user or the built-in spot-online
 * account, a query string carries the app key, spot id, event id and an MD5 check value; otherwise
 * an OAuth-signed URL is built from the current user's access token and secret. Replies are read
 * through the base class's success, data and error keys, and failures either throw
 * SignInBaseException or, for the sent-messages query, give an empty page.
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
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public partial class DeviceMessageRemoteModel : BaseRemoteModel<DeviceMessage>, IDeviceMessageRemoteModel
    {
        protected override string SaveUrl
        {
            get { throw new NotImplementedException(); }
        }

        public void AddOrUpdate(DeviceMessage entity)
        {
            // These pairs go to the OAuth signer in the signed branch and are sent as the POST
            // body in both branches, so a field added here reaches both.
            var request_data = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("eid",entity.EventId.ToString()),
                new KeyValuePair<string, string>("MessageContent",entity.MessageContent),
                new KeyValuePair<string, string>("EventDeviceCode",entity.EventDeviceCode),
                new KeyValuePair<string, string>("AccountName",entity.AccountName),
                new KeyValuePair<string, string>("toUsers",entity.SendToUsers),
            };
            Uri uploadUrl;
            // The null check comes first so CurrentUser is never dereferenced when no one is
            // signed in; both this case and the spot-online account use the query-string form
            // instead of OAuth.
            if (ApplicationFramework.CurrentUser == null || ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                // With no active spot the sid is 0, and the same 0 goes into the MD5 input so the
                // check value matches the sid sent.
                long spotId = ApplicationFramework.ActivedSpot != null ? ApplicationFramework.ActivedSpot.SpotId : 0;
                // enc is the MD5 of the event id, spot id and SMS private key joined with +, sent
                // beside the other parameters in plain text.
                uploadUrl = Framework.OAuth.OAuthBase.BuildUri(
                                        string.Format("/EventV5/Message/SaveMessage.ashx?source={0}&sid={1}&eid={2}&enc={3}",
                                        Builtin.Application.AppKey,
                                        spotId,
                                        entity.EventId,
                                        Common.Security.GetMd5(entity.EventId + spotId + Builtin.Application.SmsPriKey)));
            }
            else
            {
                // Only the source key is put in the path here; the field values are passed to
                // BuildServiceCallUri together with the token and secret.
                uploadUrl = Framework.OAuth.OAuthBase.BuildServiceCallUri(
                                        Framework.OAuth.OAuthBase.BuildUri(
                                            "/EventV5/Message/SaveMessage.ashx?source=" + Builtin.Application.AppKey),
                                        HttpMethod.POST,
                                        ApplicationFramework.CurrentUser.AccessToken,
                                        ApplicationFramework.CurrentUser.AccessTokenSecret,
                                        request_data);
            }
            var result = HttpHelper.GetUrlContent(
                             uploadUrl,
                             HttpMethod.POST,
                            request_data
                         );
            JObject jo;
            if (result.TryParse(out jo))
            {
                // A false success flag carries its message under data.error, which becomes the
                // exception text.
                if (!jo[RemoteResultSuccessKey].Value<bool>())
                {
                    throw new SignInBaseException(jo[RemoteResultDataKey][RemoteResultErrorKey].Value<string>(), null);
                }
            }
            else
            {
                // A reply that does not parse as JSON is raised as-is, so the server's raw text
                // becomes the exception message.
                throw new SignInBaseException(result, null);
            }
        }

        /// <summary>
        /// 根据状态获取设备发送的通知消息列表
        /// </summary>
        public PagerDto<DeviceMessage> GetSentDeviceMessagesPage(
            long eid, int pageIndex, int pageSize,
            string deviceIds = "", DateTime? startTime = null, DateTime? endTime = null, string status = "")
        {
            int searchStartTime = 0, searchEndTime = 0;
            // A missing or IsNull time is sent as 0; otherwise it is converted to seconds since
            // 1970 by the operation-log model's helper.
            if (startTime.HasValue && !startTime.Value.IsNull())
            {
                searchStartTime = SignInDeviceOperationLogRemoteModel.GetTotalSecondsFrom1970(startTime.Value);
            }
            if (endTime.HasValue && !endTime.Value.IsNull())
            {
                searchEndTime = SignInDeviceOperationLogRemoteModel.GetTotalSecondsFrom1970(endTime.Value);
            }
            var request_data = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("eid",eid.ToString()),
                new KeyValuePair<string, string>("gzip","true"),
                new KeyValuePair<string, string>("Page",pageIndex.ToString()),
                new KeyValuePair<string, string>("Pagesize",pageSize.ToString()),
                new KeyValuePair<string, string>("EventDeviceIds",deviceIds),
                new KeyValuePair<string, string>("MessageStatus",status),
                new KeyValuePair<string, string>("searchStartTime",searchStartTime.ToString()),
                new KeyValuePair<string, string>("searchEndTime",searchEndTime.ToString()),
               
            };
            // There is no spot-online branch here: the URL is always OAuth-signed with the current
            // user's tokens, so CurrentUser must be set before calling.
            var uploadUrl = Framework.OAuth.OAuthBase.BuildServiceCallUri(
                                    Framework.OAuth.OAuthBase.BuildUri(
                                        "/EventV5/Message/GetPCMessageBodyList.ashx"),
                                    HttpMethod.GET,
                                    ApplicationFramework.CurrentUser.AccessToken,
                                    ApplicationFramework.CurrentUser.AccessTokenSecret,
                                    request_data);
            var result = HttpHelper.GetUrlContent(
                             uploadUrl,
                             HttpMethod.GET,
                            request_data
                         );
            JObject jo;
            // Success needs both valid JSON and a true flag; data is then read as an array of
            // messages, and RemoteTotalKey supplies the total count for the pager.
            if (result.TryParse(out jo) && jo[RemoteResultSuccessKey].Value<bool>())
            {
                return new PagerDto<DeviceMessage>(JsonConvert.DeserializeObject<List<DeviceMessage>>(((JArray)jo[RemoteResultDataKey]).ToString()),
                                pageIndex, pageSize, jo[RemoteTotalKey].Value<long>());
            }
            else
            {
                // Any failure yields an empty page with the requested index and size and a total
                // of 0, so callers get no messages rather than an exception.
                return new PagerDto<DeviceMessage>(new List<DeviceMessage>(), pageIndex, pageSize, 0);
            }
        }

        public PagerDto<DeviceMessage> GetUnreadDeviceMessagesPage(long eid, string deviceCode, int pageIndex, int pageSize)
        {
            // Unread messages for one device are the detail page with isRead set to false.
            return GetDeviceMessageDetailsPage(eid, deviceCode, pageIndex, pageSize, isRead: false);
        }

        public void SetRead(string deviceCode, DeviceMessage message)
        {
            // The message is named by device code and MessageBodyId; its event id is not in the
            // body and is used only in the spot-online query string.
            var request_data = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("EventDeviceCode",deviceCode),
                new KeyValuePair<string, string>("MessageBodyId",message.MessageBodyId.ToString()),
            };
            Uri uploadUrl;
            // Same two authorisation paths as AddOrUpdate, keyed on message.EventId.
            if (ApplicationFramework.CurrentUser == null || ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                long spotId = ApplicationFramework.ActivedSpot != null ? ApplicationFramework.ActivedSpot.SpotId : 0;
                uploadUrl = Framework.OAuth.OAuthBase.BuildUri(
                                        string.Format("/EventV5/Message/SetMessageBodyRead.ashx?source={0}&sid={1}&eid={2}&enc={3}",
                                        Builtin.Application.AppKey,
                                        spotId,
                                        message.EventId,
                                        Common.Security.GetMd5(message.EventId+spotId+Builtin.Application.SmsPriKey)));
            }
            else
            {
                uploadUrl = Framework.OAuth.OAuthBase.BuildServiceCallUri(
                                        Framework.OAuth.OAuthBase.BuildUri("/EventV5/Message/SetMessageBodyRead.ashx"),
                                        HttpMethod.POST,
                                        ApplicationFramework.CurrentUser.AccessToken,
                                        ApplicationFramework.CurrentUser.AccessTokenSecret,
                                        request_data);
            }
            var result = HttpHelper.GetUrlContent(
                             uploadUrl,
                             HttpMethod.POST,
                            request_data
                         );
            JObject jo;
            if (result.TryParse(out jo))
            {
                // A false flag throws with the value read from the top-level error key; a reply
                // that does not parse as JSON ends the method without an error.
                if (!jo[RemoteResultSuccessKey].Value<bool>())
                {
                    throw new SignInBaseException(jo[RemoteResultErrorKey].Value<string>(), null);
                }
            }
        }
    }
}
