/*
 * Client for chest-card design records on the remote service. Save, delete and priority-save post
 * JSON to .ashx endpoints; save and delete throw SignInBaseException when the reply is not JSON or
 * its success flag is false. Reads log the reply and return an empty list on failure instead. Each
 * design sent or received first has its front and side styles' EventId aligned with the design's
 * own EventId. Single-design and all-design lookups both go through RefreshByEventId, which is
 * signed with the user's token except for the built-in spot-online user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity.ChestCardDesign;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Framework;

namespace SignIn.Remote
{
    public class ChestCardDesignRemoteModel : IChestCardDesignRemoteModel
    {
        /// <summary>
        /// Copies the design's EventId onto each non-null style whose EventId differs, and skips
        /// null styles. For example, a design with EventId 42 and FrontStyle.EventId 0 ends with
        /// FrontStyle.EventId 42.
        /// </summary>
        private void EnsureCanvasEventIdHasValue(ChestCardDesign entity)
        {
            if (entity.FrontStyle != null && entity.FrontStyle.EventId != entity.EventId)
                entity.FrontStyle.EventId = entity.EventId;
            if (entity.SideStyle != null && entity.SideStyle.EventId != entity.EventId)
                entity.SideStyle.EventId = entity.EventId;
        }
        /// <summary>
        /// Sends the whole design as the "Card" field. On success the data node is parsed as a long
        /// and written to DesignId only when it is positive, so a reply whose data is not a
        /// positive number leaves the existing DesignId unchanged.
        /// </summary>
        public void AddOrUpdate(ChestCardDesign entity)
        {
            EnsureCanvasEventIdHasValue(entity);
            var pairs = new[]{
                    new KeyValuePair<string, string>("Card",JsonConvert.SerializeObject(entity)) ,
                };
            var jsonString = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/ChestCardDesign/SaveEventChestCardDesign.ashx"), HttpMethod.POST,
                   ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs), HttpMethod.POST, pairs);
            JObject json;
            if (jsonString.TryParse(out json))
            {
                if (!json["success"].Value<bool>())
                {
                    // The error text is nested inside the data node, as in the other envelope
                    // readers.
                    throw new SignInBaseException(json["data"]["error"].Value<string>(), null);
                }
                else
                {
                    var designId = 0L;
                    if (long.TryParse(json["data"].ToString(), out designId) && designId > 0)
                        entity.DesignId = designId;
                }
            }
            else
            {
                throw new SignInBaseException(jsonString, null);
            }

        }

        /// <summary>
        /// Asks for page 1 with pagesize 10000 and gzip, passing designId as a parameter.
        /// GetDesignById passes a real id, while GetEventAllDesigns and SaveCardDesignPrioritys
        /// pass 0.
        /// </summary>
        public IList<ChestCardDesign> RefreshByEventId(long eventId, long designId = 0)
        {
            var pairs = new List<KeyValuePair<string, string>>{
                    new KeyValuePair<string,string>("pagesize","10000"),
                    new KeyValuePair<string,string>("page","1"),
                    new KeyValuePair<string,string>("gzip","true"),
                    new KeyValuePair<string,string>("eid",eventId.ToString()),
                    new KeyValuePair<string,string>("designId",designId.ToString()),
                };

            var result = new List<ChestCardDesign>();
            Uri uri;
            // For the built-in spot-online user the request is not token-signed. Instead the query
            // string is built by hand from the app key, the active spot id, paging, event and
            // design ids, and an enc value that Security.GetMd5 computes over (eventId + spotId)
            // followed by SmsPriKey. The pairs are still sent with the request in both branches.
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                var spotId = ApplicationFramework.ActivedSpot.SpotId;
                uri = OAuthBase.BuildUri("/EventV5/ChestCardDesign/GetEventChestCardDesign.ashx?source=" + Builtin.Application.AppKey
                    + "&sid=" + spotId
                    + "&pagesize=10000&page=1&eid=" + eventId + "&designId=" + designId + "&gzip=true"
                    + "&enc=" + Security.GetMd5((eventId + spotId) + Builtin.Application.SmsPriKey));
            }
            else
                uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/ChestCardDesign/GetEventChestCardDesign.ashx?source=" + Builtin.Application.AppKey), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs.ToArray());

            var jsonString = HttpHelper.GetUrlContent(uri, HttpMethod.GET, pairs.ToArray());
            JObject json;
            // A non-JSON reply or a false success flag is logged at info level and returns an
            // empty list, never null.
            if (jsonString.TryParse(out json) && json["success"].Value<bool>())
            {
                result = JsonConvert.DeserializeObject<List<ChestCardDesign>>((json["data"] as JArray).ToString());
                foreach (var design in result)
                {
                    EnsureCanvasEventIdHasValue(design);
                }
                return result;
            }
            else
            {
                Logger.Info(jsonString);
                return new List<ChestCardDesign>();
            }
        }

        public IList<ChestCardDesign> GetEventAllDesigns(long eventId)
        {
            return RefreshByEventId(eventId, 0);
        }



        /// <summary>
        /// Sends only the DesignId. It returns true on success and throws otherwise, so false is
        /// never returned.
        /// </summary>
        public bool Delete(ChestCardDesign entity)
        {
            var pairs = new[]{
                    new KeyValuePair<string, string>("DesignId",entity.DesignId.ToString()) ,
                };
            var jsonString = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/ChestCardDesign/DeleteEventChestCardDesign.ashx"), HttpMethod.POST,
                   ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs), HttpMethod.POST, pairs);
            JObject json;
            if (jsonString.TryParse(out json))
            {
                if (!json["success"].Value<bool>())
                {
                    throw new SignInBaseException(json["data"]["error"].Value<string>(), null);
                }
                return true;
            }
            else
            {
                throw new SignInBaseException(jsonString, null);
            }
        }

        /// <summary>
        /// Returns the first design of the fetched list, or null when none come back.
        /// </summary>
        public ChestCardDesign GetDesignById(long eventId, long designId)
        {
            var designs = RefreshByEventId(eventId, designId);
            if (designs != null && designs.Any())
            {
                return designs[0];
            }
            return null;
        }
        /// <summary>
        /// With a null or empty list nothing is posted and the method only reloads. Otherwise all
        /// designs are posted together as one "cardlist" JSON field to the V6 batch endpoint. The
        /// reply goes only to ResponeHelper.GetResponseData, and the method returns a fresh
        /// RefreshByEventId load with designId 0.
        /// </summary>
        public IList<ChestCardDesign> SaveCardDesignPrioritys(long eventId, List<ChestCardDesign> designs)
        {
            if (designs != null && designs.Any())
            {
                foreach (var design in designs)
                {
                    EnsureCanvasEventIdHasValue(design);
                }
                var pairs = new[]{
                    new KeyValuePair<string, string>("cardlist",JsonConvert.SerializeObject(designs)) ,
                };
                ResponeHelper.GetResponseData(HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV6/ChestCardDesign/BatchSaveEventChestCardDesign.ashx"), HttpMethod.POST,
                       ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs), HttpMethod.POST, pairs));
            }
            return RefreshByEventId(eventId);
        }




    }
}
