/*
 * Fetches one page of device message relations for an event through a signed GET, built from
 * optional sender, receiver, status and time filters. Items come from the data array and the total
 * from beside it. Any failure yields an empty page, and saving through the base class is not
 * supported.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;

namespace SignIn.Remote
{
    public class DeviceMessageRelationRemoteModel : BaseRemoteModel<DeviceMessageRelation>, IDeviceMessageRelationRemoteModel
    {
        /// <summary>
        /// Start and end times become second counts via
        /// SignInDeviceOperationLogRemoteModel.GetTotalSecondsFrom1970; a null time or one where
        /// IsNull() is true is sent as 0. Device id lists and status go out as given, empty by
        /// default, and the status travels under the "Read" key.
        /// </summary>
        public PagerDto<DeviceMessageRelation> GetPagedSentDeviceMessageRelations(long eid, int pageIndex, int pageSize
             , string sendDeviceIds = "", string reciveDeviceIds = "", DateTime? startTime = null, DateTime? endTime = null, string status = "")
        {
            var searchSt = 0;
            var searchEt = 0;
            if (null != startTime && !startTime.Value.IsNull())
            {
                searchSt = SignInDeviceOperationLogRemoteModel.GetTotalSecondsFrom1970(startTime.Value);
            }
            if (null != endTime && !endTime.Value.IsNull())
            {
                searchEt = SignInDeviceOperationLogRemoteModel.GetTotalSecondsFrom1970(endTime.Value);
            }
            var pairs = new[] { 
                        new KeyValuePair<string,string>("eid",eid.ToString()),
                        new KeyValuePair<string,string>("gzip","true"),
                        new KeyValuePair<string,string>("Page",pageIndex.ToString()),
                        new KeyValuePair<string,string>("Pagesize",pageSize.ToString()),
                        new KeyValuePair<string,string>("SendEventDeviceIds",sendDeviceIds),
                        new KeyValuePair<string,string>("ReceiveEventDeviceIds",reciveDeviceIds),
                        new KeyValuePair<string,string>("Read",status),
                        new KeyValuePair<string,string>("searchStartTime",searchSt.ToString()),
                        new KeyValuePair<string,string>("searchEndTime",searchEt.ToString())
                    };

            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/Message/GetPCRelationMessageBodyList.ashx"),
                                        HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);
            var jsonString = HttpHelper.GetUrlContent(uri, HttpMethod.GET, pairs);
            JObject json;
            // A non-JSON reply and a false success flag both fall to the empty page below.
            if (jsonString.TryParse(out json) && json[RemoteResultSuccessKey].Value<bool>())
            {
                // data holds the items and the total stands beside it, as in the other paged lists.
                return new PagerDto<DeviceMessageRelation>(JsonConvert.DeserializeObject<List<DeviceMessageRelation>>((json[RemoteResultDataKey] as JArray).ToString()),
                                     pageIndex, pageSize, json["total"].Value<long>());
            }
            else
            {
                // The empty page keeps the requested pageIndex and pageSize with a total of 0, so
                // callers get a valid pager rather than null.
                return new PagerDto<DeviceMessageRelation>(new List<DeviceMessageRelation>(), pageIndex, pageSize, 0);
            }
        }

        /// <summary>
        /// Reading this property throws, so the inherited SaveModelToRemoteService overloads catch
        /// the NotSupportedException and return its message through failedMessage instead of
        /// saving.
        /// </summary>
        protected override string SaveUrl
        {
            get { throw new NotSupportedException(); }
        }
    }
}
