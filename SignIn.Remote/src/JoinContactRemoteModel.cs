/*
 * Downloads and uploads event join contacts through the server's handler endpoints. The full
 * refresh and the changed-since download each loop page by page over a private per-page fetch,
 * joining the pages until an empty or short one arrives. Each page fetch builds one of two request
 * forms, depending on whether the current user is the spot online user, and throws on a failed
 * response. AddOrUpdate uploads a single contact through the client scan log upload handler and
 * clears its NeedUpload flag only after the server reports success.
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
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Remote
{
    public class JoinContactRemoteModel : SupportRefreshByEventIdRemoteBase<CLJoinContact>, IJoinContactRemoteModel, ISupportRefreshByEventIdRemoteModelBase<CLJoinContact>
    {
        #region 覆盖

        /// <summary>
        /// Parameters for the base class's refresh-by-event request: the event id, gzip turned on
        /// and page 1.
        /// </summary>
        protected override KeyValuePair<string, string>[] CreateRefreshByEventIdParameters(long eventId)
        {
            return new[]{
                new KeyValuePair<string,string>("eid",eventId.ToString()),
                new KeyValuePair<string,string>("gzip","true"),
                new KeyValuePair<string,string>("page","1")
            };
        }

        protected override string RefreshByEventIdUrl
        {
            get { return "/event/GetEventJoinContactListHandler.ashx"; }
        }

        protected override string SaveUrl
        {
            // Contacts are not saved through the base save URL, so reading it throws
            // NotSupportedException; uploads go through AddOrUpdate.
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region 增删改

        public void AddOrUpdate(CLJoinContact contact)
        {
            // The server takes contacts as a JSON array, so the single contact is wrapped in a
            // one-item list.
            var jsonVals = JsonConvert.SerializeObject(new List<CLJoinContact> { contact });
            // Only the contacts field carries data; scan logs, joins and qrcode are sent as empty
            // JSON arrays.
            var param = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("eid", contact.EventId.ToString()),
                new KeyValuePair<string, string>("scanlogs", "[]"),
                new KeyValuePair<string, string>("joins", "[]"),
                new KeyValuePair<string, string>("qrcode", "[]"),
                new KeyValuePair<string, string>("contacts", jsonVals),
                new KeyValuePair<string, string>("newspot", "1")
            };
            // The URL gets only the source key, and no OAuth service-call signing is applied,
            // unlike the download requests below.
            var uri = OAuthBase.BuildUri("/event/signIn/UploadClientScanLogHandler.ashx" + "?source=" + Application.AppKey);
            var responseStr = HttpHelper.GetUrlContent(uri, HttpMethod.POST, param);
            var jobj = JObject.Parse(responseStr);
            // On a false success flag, the data field becomes the exception message.
            if (!jobj[RemoteResultSuccessKey].Value<bool>())
            {
                throw new SignInBaseException(jobj[RemoteResultDataKey].Value<string>());
            }

            // Cleared only after success, so a contact whose upload threw keeps NeedUpload set.
            contact.NeedUpload = false;
        }

        #endregion

        #region 刷新参会者数据

        /// <summary>
        /// 刷新参会者数据
        /// </summary>
        public override IList<CLJoinContact> RefreshByEventId(long eventId)
        {
            // Page indices start at 1 because the counter is raised before each request. If
            // DefaultDownloadPageSize were 500, 1200 contacts would arrive as pages of 500, 500
            // and 200, and the 200-item page would end the loop. With exactly 1000 contacts, a
            // third, empty page is requested and ends it.
            var pageIndex = 0;
            var joins = new List<CLJoinContact>();
            IList<CLJoinContact> joinContacts;
            do
            {
                pageIndex++;
                joinContacts = GetJoinContactsByPage(eventId, pageIndex, DefaultDownloadPageSize);
                // An empty page stops the loop; a failed page throws, so a network or parse error
                // does not end the download early with a partial list.
                if (joinContacts == null || !joinContacts.Any())
                {
                    break;
                }

                joins.AddRange(joinContacts);
            } while (joinContacts.Count >= DefaultDownloadPageSize);
            return joins;
        }

        private IList<CLJoinContact> GetJoinContactsByPage(long eid, int pageIndex, int pageSize)
        {
            Uri uri;
            // The spot online user gets a plain URL carrying source, spot id and an MD5 enc value.
            // Every other user gets a service call signed with its access token and secret.
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                // With no active spot, spot id 0 is sent and hashed.
                var spotId = ApplicationFramework.ActivedSpot != null ? ApplicationFramework.ActivedSpot.SpotId : 0;
                // eid and spotId are both numeric, so they are added as numbers before the private
                // key string is appended: eid 100 with spot 7 hashes the text 107 followed by the
                // key.
                uri = OAuthBase.BuildUri($"/event/GetEventJoinContactListHandler.ashx?gzip=true&source={SignIn.Framework.Builtin.Application.AppKey}&sid={spotId}&pagesize={pageSize}&pageindex={pageIndex}&eid={eid}&enc={Common.Security.GetMd5(eid + spotId + Application.SmsPriKey)}");
            }
            else
            {
                var paramArr = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string,string>("eid",eid.ToString()),
                    new KeyValuePair<string,string>("gzip","true"),
                    new KeyValuePair<string,string>("pageindex",pageIndex.ToString()),
                    new KeyValuePair<string,string>("pagesize",pageSize.ToString())
                };

                uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri(this.RefreshByEventIdUrl), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, paramArr);
            }


            var response = HttpHelper.GetUrlContent(uri);
            JObject jobj;
            // Here data holds the contact array directly; the changed-since endpoint nests it
            // under data.list.
            if (response.TryParse(out jobj) && jobj["success"].Value<bool>())
            {
                return JsonConvert.DeserializeObject<List<CLJoinContact>>(((JArray)jobj["data"]).ToString());
            }

            // The message is data.error when the response parsed and contains it, otherwise the
            // raw response text.
            throw new SignInBaseException((string)jobj?.SelectToken("data.error") ?? response);
        }


        #endregion

        #region 获取更新后参会者

        /// <summary>
        /// Same paging rule as RefreshByEventId, but each page holds only contacts changed since
        /// lastUpdateTime.
        /// </summary>
        public IList<CLJoinContact> GetJoinContactsByLastUpdateTime(long eid, DateTime lastUpdateTime)
        {
            var pageIndex = 0;
            var joins = new List<CLJoinContact>();
            IList<CLJoinContact> joinContacts;
            do
            {
                pageIndex++;
                joinContacts = GetJoinContactsPageByLastUpdateTime(eid, lastUpdateTime, pageIndex, DefaultDownloadPageSize);
                if (joinContacts == null || !joinContacts.Any())
                {
                    break;
                }

                joins.AddRange(joinContacts);
            } while (joinContacts.Count >= DefaultDownloadPageSize);
            return joins;
        }

        private IList<CLJoinContact> GetJoinContactsPageByLastUpdateTime(long eid, DateTime lastUpdateTime, int pageIndex, int pageSize)
        {
            // Times earlier than DefaultMinDateTime are raised to it, so too-early values never
            // reach the server. The time is sent as DateTime.Ticks, in 100-nanosecond units.
            lastUpdateTime = lastUpdateTime < DefaultValueConstants.DefaultMinDateTime ? DefaultValueConstants.DefaultMinDateTime : lastUpdateTime;
            var updateTimeTicks = lastUpdateTime.Ticks;
            Uri uri;
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                var spotId = ApplicationFramework.ActivedSpot != null ? ApplicationFramework.ActivedSpot.SpotId : 0;
                uri = OAuthBase.BuildUri($"/EventV5/JoinContact/GetChangedEventJoinContactsHandler.ashx?gzip=true&source={Builtin.Application.AppKey}&sid={spotId}&pagesize={pageSize}&pageindex={pageIndex}&eid={eid}&enc={Common.Security.GetMd5(eid + spotId + Application.SmsPriKey)}&updateTimeTicks={updateTimeTicks}");
            }
            else
            {
                var paramArr = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string,string>("eid",eid.ToString()),
                    new KeyValuePair<string,string>("gzip","true"),
                    new KeyValuePair<string,string>("pageindex",pageIndex.ToString()),
                    new KeyValuePair<string,string>("pagesize",pageSize.ToString()),
                    new KeyValuePair<string,string>("updateTimeTicks",updateTimeTicks.ToString())
                };

                // Here source goes in the query string, while the other values go in the signed
                // parameter list.
                uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/JoinContact/GetChangedEventJoinContactsHandler.ashx?source=" + Builtin.Application.AppKey), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, paramArr);
            }

            var responseStr = HttpHelper.GetUrlContent(uri);
            JObject respObj;
            if (responseStr.TryParse(out respObj) && respObj["success"].Value<bool>())
            {
                // The response data is an object, and the contact array is its list member.
                return
                    JsonConvert.DeserializeObject<List<CLJoinContact>>(((JArray)respObj["data"]["list"]).ToString());
            }

            throw new SignInBaseException((string)respObj?.SelectToken("data.error") ?? responseStr);
        }

        #endregion

    }
}
