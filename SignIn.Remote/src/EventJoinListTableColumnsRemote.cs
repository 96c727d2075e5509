/*
 * Saves and loads a user's custom column layout for the event join list through a remote service.
 * Both methods sign the request with the current user's access token and secret, then send the
 * same key-value pairs. They parse the reply as JSON with "success" and "data" fields. A reply
 * that is not JSON becomes a SignInBaseException carrying the raw text, and success false becomes
 * one carrying the server's error message.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common.Enums;
using SignIn.Entity.JoinListView;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System.Collections.Generic;

namespace SignIn.Remote
{
    public class EventJoinListTableColumnsRemote : IEventJoinListTableColumnsRemote
    {
        /// <summary>
        /// TableFields is sent as a JSON string and SearchBusinessType as its integer value; on
        /// success only CustomSearchId is copied back into entity, so a newly saved layout gains
        /// its server id.
        /// </summary>
        public void AddOrUpdate(EventJoinListCustomeTableColumns entity)
        {
            var parameters = new[]
            {
                 new KeyValuePair<string, string>("tableFields", JsonConvert.SerializeObject(entity.TableFields)),
                 new KeyValuePair<string, string>("businessId", entity.BusinessId.ToString()),
                 new KeyValuePair<string, string>("SearchBusinessType",((int)entity.SearchBusinessType).ToString()),
                  new KeyValuePair<string, string>("userId",entity.UserId.ToString()),
             };

            // The same parameters array is passed to the signer and to the request, so the
            // signature covers exactly what is posted.
            var result = HttpHelper.GetUrlContent(
            OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/CustomSearchField/SaveCustomSearchField.ashx"), HttpMethod.POST,
                ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters), HttpMethod.POST, parameters);

            JObject o;
            if (result.TryParse(out o))
            {
                if (!o["success"].Value<bool>())
                {
                    throw new Framework.Exceptions.SignInBaseException(o["data"]["error"].Value<string>());
                }
                else
                {
                    var data = o["data"].ToString();
                    // An empty data payload leaves entity.CustomSearchId unchanged.
                    if (!string.IsNullOrEmpty(data))
                    {
                        var reuslt = JsonConvert.DeserializeObject<EventJoinListCustomeTableColumns>(data);
                        entity.CustomSearchId = reuslt.CustomSearchId;
                    }
                }
            }
            else
            {
                throw new Framework.Exceptions.SignInBaseException(result);
            }


        }

        /// <summary>
        /// There is no caching here; every call goes to the server through
        /// RefreshUserEventConfigInfo.
        /// </summary>
        public EventJoinListCustomeTableColumns GetUserEventConfigInfo(long eventId, long userId)
        {
            return RefreshUserEventConfigInfo(eventId, userId);
        }

        public EventJoinListCustomeTableColumns RefreshUserEventConfigInfo(long eventId, long userId)
        {
            // eventId is sent as businessId and SearchBusinessType is fixed to Join.
            var parameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("businessId", eventId.ToString()),
                new KeyValuePair<string, string>("userId", userId.ToString()),
                 new KeyValuePair<string, string>("SearchBusinessType", ((int)(SearchBusinessType.Join)).ToString()),
            };


            // The AppKey is appended as a source query value, and the request is a GET.
            string result = HttpHelper.GetUrlContent(
                OAuthBase.BuildServiceCallUri(
                    OAuthBase.BuildUri("/EventV5/CustomSearchField/GetCustomSearchField.ashx?source=" + Application.AppKey), HttpMethod.GET,
                    ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, parameters.ToArray()), HttpMethod.GET,
                parameters.ToArray());            

            JObject o;
            if (result.TryParse(out o))
            {
                if ((bool)o["success"])
                {
                    var data = o["data"].ToString();
                    if (!string.IsNullOrEmpty(data))
                    {
                        // Always queries the event join list type, whatever type was saved.
                        return JsonConvert.DeserializeObject<EventJoinListCustomeTableColumns>(data);
                    }
                    else
                    {
                        // A successful reply with empty data yields null, so callers must handle a
                        // user who has no saved layout.
                        return null;
                    }
                }
                else
                {
                    throw new Framework.Exceptions.SignInBaseException(o["data"]["error"].Value<string>());
                }
            }
            else
            {
                // The unparsed response text becomes the exception message.
                throw new Framework.Exceptions.SignInBaseException(result);
            }
        }
    }
}
