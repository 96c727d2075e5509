/*
 * Talks to the event service over HTTP for the signed-in user. It pages through the user's events,
 * fetches a single event, creates or updates an event, adds or replaces custom join fields, and
 * reads bound micro-station entries. Most calls build a key/value parameter list and sign the
 * request URI with OAuthBase.BuildServiceCallUri, using the current user's access token and
 * secret. They send it through HttpHelper.GetUrlContent and read a JSON envelope that carries a
 * success flag and a data member. GetUserAllEvents drives GetUserEventsByPage in a loop, and
 * AddOrUpdate writes server-assigned values back onto the event it was given.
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
    public class EventRemoteModel : BaseRemoteModel<CLEvent>, IEventRemoteModel
    {
        /// <summary>
        /// Saving through this URL hook is not available for events; AddOrUpdate picks its own
        /// create or update endpoint instead.
        /// </summary>
        protected override string SaveUrl
        {
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// Collects the current user's events by requesting pages of 100 until a page comes back
        /// short. For example, 250 events arrive as 100, 100 and 50, so three requests are made;
        /// exactly 200 events need a third request that returns 0 before the loop stops.
        /// </summary>
        public IList<CLEvent> GetUserAllEvents(long userId)
        {
            var events = new List<CLEvent>();

            int pageIndex = 1;

            while (true)
            {
                // The smallest EventId gathered so far is sent as eid together with the page
                // index; it is 0 on the first pass, when nothing has been collected.
                long minEventId = events.Any() ? events.Select(t => t.EventId).Min() : 0L;

                var eventsItem = GetUserEventsByPage(pageIndex, 100, minEventId);

                if (eventsItem.Count > 0)
                {
                    events.AddRange(eventsItem);
                    // The page index only advances when rows arrived; an empty page ends the loop
                    // below in any case.
                    pageIndex = pageIndex + 1;
                }

                // Progress is reported after every page, including the final short or empty one,
                // and shows the running total.
                ShowProgress(0, string.Format(SR.GetResource("成功刷新{0}条会议信息..."), events.Count), true);

                if (eventsItem.Count < 100)
                {
                    break;
                }
            }

            return events;
        }

        /// <summary>
        /// On a parse failure or success=false, the raw response is logged and an exception is
        /// thrown with the server's error (or the raw body), so the paging loop does not read it
        /// as the end of the data.
        /// </summary>
        IList<CLEvent> GetUserEventsByPage(int pageIndex, int pageSize, long minEventId = 0L)
        {
            // The page size, page index, eid cursor and gzip flag are all signed, and the same
            // array is passed again to the request itself.
            var parameters = new List<KeyValuePair<string, string>>() { 
                new KeyValuePair<string, string>("count", pageSize.ToString()),
                new KeyValuePair<string, string>("page", pageIndex.ToString()),
                new KeyValuePair<string, string>("gzip", "true"),
                new KeyValuePair<string, string>("eid", minEventId.ToString()),
                new KeyValuePair<string, string>("IsWebAdminstartor", "1")
            };

            string response = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/event/GetUserEventListHandler.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
                ApplicationFramework.CurrentUser.AccessTokenSecret, parameters.ToArray()), HttpMethod.GET, parameters.ToArray());

            JObject responseResult;

            if (JsonExt.TryParse(response, out responseResult) && (bool)responseResult["success"])
            {
                return JsonConvert.DeserializeObject<List<CLEvent>>(((JArray)responseResult["data"]).ToString(Formatting.None));
            }
            else
            {
                Logger.Info(response);
                // responseResult is null when parsing failed, so the null-conditional falls back
                // to the raw body as the message.
                throw new SignInBaseException((string)responseResult?.SelectToken("data.error") ?? response, null);
            }
        }

        /// <summary>
        /// Fetches one event by id. A signed-in user (UserId &gt; 0) gets the OAuth-signed detail
        /// endpoint; otherwise the unsigned public endpoint is used with only the app key and event
        /// id. Unlike the paging call, a parse failure or success=false yields null rather than an
        /// exception, so callers must check for null.
        /// </summary>
        public CLEvent RefrshEventInfo(long eventId, bool isRefreshDetail = false)
        {
            string response = "";

            if (ApplicationFramework.CurrentUser.UserId > 0)
            {
                List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                parameters.Add(new KeyValuePair<string, string>("EventId", eventId.ToString()));
                parameters.Add(new KeyValuePair<string, string>("userid", ApplicationFramework.CurrentUser.UserId.ToString()));

                // EventId and userid are sent both in the query string and in the signed parameter
                // list.
                response = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(
                        OAuthBase.BuildUri(string.Format("/EventV5/Event/GetNewEventDetail.ashx?source={0}&EventId={1}&userid={2}", Application.AppKey, eventId, ApplicationFramework.CurrentUser.UserId)), HttpMethod.GET,
                        ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters.ToArray()), HttpMethod.GET, parameters.ToArray());
            }
            else
            {
                response = HttpHelper.GetUrlContent(OAuthBase.BuildUri(string.Format("/event/public/GetSingleEventHandler.ashx?source={0}&eid={1}", Application.AppKey, eventId)), HttpMethod.GET);
            }

            JObject responseResult;

            if (JsonExt.TryParse(response, out responseResult) && responseResult.Value<bool>(RemoteResultSuccessKey))
            {
                return JsonConvert.DeserializeObject<CLEvent>(((JObject)responseResult[RemoteResultDataKey]).ToString(Formatting.None));
            }

            return null;
        }

        /// <summary>
        /// Creates the event when its EventId is 0 and otherwise updates it, then copies
        /// server-assigned values back onto e. Null text fields are sent as empty strings, and both
        /// dates go out at minute precision, so seconds are dropped.
        /// </summary>
        public void AddOrUpdate(CLEvent e)
        {
            // Most flags go out as "1"/"0", but IsOnline is sent as "true"/"false".
            var parameters = new[]{
                new KeyValuePair<string,string>("eid", e.EventId.ToString()),
 		        new KeyValuePair<string,string>("Title", e.Title ?? string.Empty),
                new KeyValuePair<string,string>("Address", e.Address ?? string.Empty),
                new KeyValuePair<string,string>("DateFrom", e.DateFrom.ToString("yyyy-MM-dd HH:mm")),
                new KeyValuePair<string,string>("DateTo", e.DateTo.ToString("yyyy-MM-dd HH:mm")),
                new KeyValuePair<string,string>("Summary", e.Summary ?? string.Empty),
                new KeyValuePair<string,string>("EventType", e.EventType.ToString()),
                new KeyValuePair<string,string>("savetype", "5"),
                new KeyValuePair<string,string>("ExIndustries", e.Industries ?? string.Empty),
                new KeyValuePair<string,string>("Contact", e.Contact ?? string.Empty),
                new KeyValuePair<string,string>("Mobile", e.Mobile ?? string.Empty),
                new KeyValuePair<string,string>("Phone", e.Phone ?? string.Empty),
                new KeyValuePair<string,string>("Company", e.Company ?? string.Empty),
                new KeyValuePair<string,string>("JoinMaxSignInPrintCount",e.JoinMaxSignInPrintCount.ToString()),
                new KeyValuePair<string,string>("EnableAutoPrintMaxPriorityDesign",e.EnableAutoPrintMaxPriorityDesign?"1":"0"),
                new KeyValuePair<string,string>("IsOpenFaceSign", e.IsOpenFaceSign?"1": "0"),
                new KeyValuePair<string, string>("IsOnline", e.IsOnline ? "true" : "false")
            };

            // An EventId of 0 marks an event not yet saved on the server; this choice selects the
            // handler and decides what is copied back below.
            bool isCreate = e.EventId == 0;

            string response = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(
                        isCreate ? OAuthBase.BuildUri("/event/CreateEventHandler.ashx") : OAuthBase.BuildUri("/event/UpdateEventInfoHandler.ashx"), HttpMethod.POST,
                        ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.POST, parameters);

            // JObject.Parse throws on a body that is not JSON, before any failure check runs.
            JObject respObj = JObject.Parse(response);

            // Failure is detected by substring, and only counts when the body also carries an
            // error entry under "data".
            if (response.Contains("failure") && respObj.SelectToken("data.error") != null)
            {
                throw new Exception((string)respObj["data"]["error"]);
            }

            // On create, the server's copy supplies the new EventId plus Fields, JoinCates,
            // ScrmCompanyId and EnableModules. Without this, e would keep EventId 0, and a later
            // AddOrUpdate would call the create handler again.
            if (isCreate)
            {
                var savedEvent = JsonConvert.DeserializeObject<CLEvent>(respObj["data"].ToString());

                if (savedEvent != null)
                {
                    e.EventId = savedEvent.EventId;

                    e.Fields = savedEvent.Fields;
                    e.JoinCates = savedEvent.JoinCates;
                    e.ScrmCompanyId = savedEvent.ScrmCompanyId;
                    e.EnableModules = savedEvent.EnableModules;
                }
                else
                {
                    throw new Exception(SR.GetResource("返回的会议数据无效！"));
                }

            }
            else
            {
                // On update, only EnableModules is taken from the server; the rest of e is kept as
                // sent.
                var savedEvent = JsonConvert.DeserializeObject<CLEvent>(respObj["data"].ToString());

                if (savedEvent != null)
                {
                    e.EnableModules = savedEvent.EnableModules;
                }
                else
                {
                    throw new Exception(SR.GetResource("返回的会议数据无效！"));
                }
            }
        }


        /// <summary>
        /// Adds one custom join field to an event category. The field type goes out as the enum's
        /// integer value, and a success=false reply throws with the server's data.error text.
        /// </summary>
        public void AddEventNewField(long eventId, long cateId, string filedName, string displayName, HYEnum.EventCustomFieldType fieldType = HYEnum.EventCustomFieldType.Text, bool isOnlyAdmin = true)
        {
            var parameters = new KeyValuePair<string, string>[]{
                new KeyValuePair<string,string>("eid", eventId.ToString()),	
                new KeyValuePair<string,string>("gzip", "true"),
                new KeyValuePair<string,string>("fieldName", filedName.ToString()),	
                new KeyValuePair<string,string>("fieldType", ((int)fieldType).ToString()),
                new KeyValuePair<string,string>("displayName", displayName.ToString()),
                new KeyValuePair<string,string>("cateid", cateId.ToString()),
                new KeyValuePair<string,string>("isOnlyAdmin", isOnlyAdmin ? "1" : "0")
            };

            string response = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(
                        OAuthBase.BuildUri("/event/SaveEventUserJoinFieldHandler.ashx"), HttpMethod.GET,
                        ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.GET);

            JObject respObj = JObject.Parse(response);

            if (!((bool)respObj["success"]))
            {
                throw new Exception(respObj["data"]["error"].ToString());
            }
        }

        /// <summary>
        /// Replaces a join category's fields in one POST. Json.NET serializes the key/value list
        /// into a JSON array of Key/Value objects in the fields parameter. The updated event is
        /// returned from data; on failure, the error entry under data is thrown.
        /// </summary>
        public CLEvent UpdateEventJoinCateFields(long eventId, long cateId, IList<KeyValuePair<string, string>> fields, bool isOnlyAdmin = true)
        {
            var parameters = new KeyValuePair<string, string>[]{
                new KeyValuePair<string,string>("eid", eventId.ToString()),	
                new KeyValuePair<string,string>("gzip", "true"),
                new KeyValuePair<string,string>("cateId", cateId.ToString()),
                new KeyValuePair<string,string>("isOnlyAdmin", isOnlyAdmin ? "1" : "0"),
                new KeyValuePair<string,string>("fields", JsonConvert.SerializeObject(fields))

            };

            string response = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(
                OAuthBase.BuildUri("/EventV5/JoinCate/UpdateJoinCateFields.ashx"), HttpMethod.POST,
                ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.POST, parameters);

            JObject respObj = JObject.Parse(response);

            if (respObj.Value<bool>(RemoteResultSuccessKey))
            {
                return JsonConvert.DeserializeObject<CLEvent>(((JObject)respObj[RemoteResultDataKey]).ToString(Formatting.None));

            }
            else
            {
                throw new Exception(respObj[RemoteResultDataKey][RemoteResultErrorKey].ToString());
            }
        }


        /// <summary>
        /// Reads the micro-station entries bound to event eid. No page parameters are sent, so the
        /// whole returned list is wrapped in one PagerDto. On failure, the message is the raw body
        /// when it was not JSON, and otherwise the data member read as a string.
        /// </summary>
        public SignIn.Common.PagerDto<MicroStationInfo> GetEventBoundMicroStationInfos(long eid)
        {

            var parameters = new List<KeyValuePair<string, string>>() { 
                new KeyValuePair<string, string>("gzip", "true"),
                new KeyValuePair<string, string>("eid", eid.ToString())
            };

            string response = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/Event/GetEventWXWebsiteUrl.ashx?eid=" + eid), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
               ApplicationFramework.CurrentUser.AccessTokenSecret, parameters.ToArray()), HttpMethod.GET, parameters.ToArray());

            JObject responseObj;

            if (JsonExt.TryParse(response, out responseObj) && (bool)responseObj["success"])
            {
                var entities = JsonConvert.DeserializeObject<List<MicroStationInfo>>(((JArray)responseObj["data"]).ToString(Formatting.None));
                return new PagerDto<MicroStationInfo>(entities, 0, 500, entities.Count);
            }
            else
            {
                throw new SignInBaseException(responseObj == null ? response : responseObj["data"].Value<string>(), null);
            }
        }


    }
}
