/*
 * Saves, lists and deletes an event's spot groups through the remote Spot handlers. Each call
 * POSTs parameters signed with the current user's OAuth token and secret. AddOrUpdate and Delete
 * parse the reply with JObject.Parse and throw the server's data.error text when success is false.
 * GetSpotGroupList instead falls back to an empty list. The class does not derive from
 * BaseRemoteModel and reads the envelope keys by their literal names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public class SpotGroupRemoteModel : ISpotGroupRemoteModel
    {
        public void AddOrUpdate(CLSpotGroup spotGroup)
        {
            // The whole group travels as one JSON string under spotgroup, with the event id sent
            // alongside it.
            var parameters = new KeyValuePair<string, string>[]{
                new KeyValuePair<string,string>("eid",spotGroup.EventId.ToString()),
                new KeyValuePair<string,string>("spotgroup",JsonConvert.SerializeObject(spotGroup))
            };
            var url = OAuthBase.BuildUri("/EventV5/Spot/SaveSpotGroupList.ashx?source=" + Builtin.Application.AppKey);
            var result = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(url, HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.POST, parameters);
            // JObject.Parse throws on a non-JSON reply, so that case surfaces as a parse exception
            // rather than a server message.
            JObject resultObj = JObject.Parse(result);
            if (!resultObj["success"].Value<bool>())
            {
                throw new Exception(resultObj["data"]["error"].Value<string>());
            }
        }

        public IList<CLSpotGroup> GetSpotGroupList(long eventId, int? spotType)
        {
            // A null spotType asks for every group (isall 1, spotType 0). A value such as 2 sends
            // isall 0 and spotType "2".
            var parameters = new KeyValuePair<string, string>[] {
                new KeyValuePair<string,string>("eid",eventId.ToString()),
                new KeyValuePair<string,string>("isall",spotType==null?"1":"0"),
                new KeyValuePair<string,string>("spotType",spotType==null?"0":spotType.ToString())
            };
            var url = OAuthBase.BuildUri("/EventV5/Spot/GetSpotGroupList.ashx?source=" + Builtin.Application.AppKey);
            var result = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(url, HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.POST, parameters);
            JObject resultObj = null;
            if (Framework.Extensions.JsonExt.TryParse(result, out resultObj))
            {
                if (resultObj["success"].Value<bool>())
                {
                    var validGroups = JsonConvert.DeserializeObject<List<CLSpotGroup>>(((JArray)resultObj["data"]).ToString());
                    // Every returned group is marked DefaultGroup locally, whatever the server
                    // sent.
                    validGroups.ForEach((t) =>
                    {
                        t.GroupType = SpotGroupType.DefaultGroup;
                    });
                    return validGroups;
                }
            }
            // A reply that is not JSON or reports failure yields an empty list, not an exception.
            return new List<CLSpotGroup>();
            
        }

        /// <summary>
        /// Returns true on success. Failure throws instead, so this method never returns false.
        /// </summary>
        public bool Delete(CLSpotGroup spotGroup)
        {
            var parameters = new KeyValuePair<string,string>[] {
                new KeyValuePair<string,string>("eid",spotGroup.EventId.ToString()),
                new KeyValuePair<string,string>("groupid",spotGroup.GroupId.ToString())
            };
            var url = OAuthBase.BuildUri("/EventV5/Spot/DeleteSpotGroupByGroupId.ashx?source=" + Builtin.Application.AppKey);
            var result = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(url, HttpMethod.POST, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.POST, parameters);
            JObject resultObj = JObject.Parse(result);
            if (!resultObj["success"].Value<bool>())
            {
                throw new Exception(resultObj["data"]["error"].Value<string>());
            }
            return true;
        }
    }
}
