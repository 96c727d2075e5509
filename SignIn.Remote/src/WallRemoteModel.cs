/*
 * Client for the wall and lucky-draw web API, working for the signed-in user. Each method builds
 * query pairs that usually hold the current user's id and the shared RequestJson pair. It then
 * either signs a GET itself, through OAuthBase with the user's access token and secret, and parses
 * the JSON with Json.NET, or it hands a relative path to the inherited GetDataFromRemote or
 * PostContent helpers. The methods that call HttpHelper themselves catch any exception, log it and
 * return null, so callers must check the result. Several methods fall back to the global
 * ApplicationFramework.WallId when no wall is given, so that value must be set first. The three
 * shake methods instead call a separate service at a fixed address.
 */
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.OAuth;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace SignIn.Remote
{
    /// <summary>
    /// Implements IWallRemote on top of BaseRemoteModel. It uses the base class's RequestJson and
    /// FromFormat pairs and its GetDataFromRemote and PostContent helpers.
    /// </summary>
    public class WallRemoteModel : BaseRemoteModel, IWallRemote
    {
        /// <summary>
        /// Fetches a single page of up to 1000 screens, so any screens past 1000 are not returned.
        /// The callback runs only when the response is not null.
        /// </summary>
        public List<CLWall> GetRemoteAllWalls(Action ac)
        {
            // A response whose Body is null still runs the callback and then returns null. A null
            // result therefore does not prove that the callback was skipped.
            var response = GetAll(1, 1000);
            if (response == null)
            {
                return null;
            }
            if (ac != null)
            {
                ac.Invoke();
            }
            return response.Body;
        }
        /// <summary>
        /// Fixed base address of the shake service, used only by the three shake methods. It is
        /// joined to their paths by plain string concatenation, not through BuildWUri.
        /// </summary>
        private static string ExtsWebApi { get { return "http://ext4.example/"; } }
        /// <summary>
        /// Requests one page of the current user's walls. It returns the whole parsed response
        /// wrapper, not just its body, or null if the request or the parsing throws.
        /// </summary>
        public SOAResponse<List<CLWall>> GetAll(int pageId, int pageSize)
        {
            var pairs = new[] {
                new KeyValuePair<string, string>("pageid", pageId.ToString()),
                new KeyValuePair<string, string>("pagesize", pageSize.ToString()),
                new KeyValuePair<string, string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
                RequestJson
            };

            // BuildWUri turns the relative path into an API address. BuildServiceCallUri then
            // combines it with the method, the user's token and secret, and the pairs to give the
            // URI that is fetched.
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildWUri("/api/room/list/user/"),
                                                            SignIn.Common.Enums.HttpMethod.GET,
                                                            ApplicationFramework.CurrentUser.AccessToken,
                                                            ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);
            try
            {
                string jsonContent = HttpHelper.GetUrlContent(uri, SignIn.Common.Enums.HttpMethod.GET);
                // If the reply text is the JSON literal null, DeserializeObject returns null and
                // the caller gets null.
                return JsonConvert.DeserializeObject<SOAResponse<List<CLWall>>>(jsonContent);
            }
            catch (Exception ex)
            {
                SignIn.Common.Logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// When id is empty, the current WallId is used instead.
        /// </summary>
        public CLLuckyModel GetRemoteLuckyModel(string id)
        {
            // Only the id is substituted. If both the argument and WallId are empty, the request
            // still goes out, with no wall id in the path.
            id = string.IsNullOrEmpty(id) ? ApplicationFramework.WallId : id;
            var pairs = new[] {
                new KeyValuePair<string, string>("wallid", id),
                new KeyValuePair<string, string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
                RequestJson
            };
            // The wall id is sent twice, once in the path and once as the wallid pair.
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildWUri("/api/lucky/wall/" + id),
                                                           SignIn.Common.Enums.HttpMethod.GET,
                                                           ApplicationFramework.CurrentUser.AccessToken,
                                                           ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);

            try
            {
                string jsonContent = HttpHelper.GetUrlContent(uri, SignIn.Common.Enums.HttpMethod.GET);
                var obj = JsonConvert.DeserializeObject<SOAResponse<CLLuckyModel>>(jsonContent);
                if (obj == null)
                {
                    return null;
                }
                else
                {
                    return obj.Body;
                }
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
            return null;
        }

        public List<CLPerson> GetWallPerson(string wallId, int userType, int page, int pageSize, DateTime updateTime)
        {
            // When wallId is empty, the current WallId is used. If it is still empty, the method
            // returns null before any request is made.
            wallId = string.IsNullOrEmpty(wallId) ? ApplicationFramework.WallId : wallId;

            if (string.IsNullOrEmpty(wallId)) return null;
            // A time after 1970 moves forward one millisecond so the paging query does not return
            // again the person whose time was passed in; 1970 and earlier are sent as they are.
            if (updateTime.Year > 1970)
            {
                updateTime = updateTime.AddMilliseconds(1);
            }
            // The time is formatted to milliseconds in the invariant culture, so the millisecond
            // added above survives. For example, 12:00:00.999 goes out as 12:00:01.000, whatever
            // the machine's culture settings.
            var pairs = new[] {
                new KeyValuePair<string, string>("wallId", wallId),
                new KeyValuePair<string, string>("userType",userType.ToString()),
                new KeyValuePair<string, string>("page",page.ToString()),
                new KeyValuePair<string, string>("pagesize",pageSize.ToString()),
                new KeyValuePair<string, string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
                new KeyValuePair<string,string>("updateTime",updateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)),
                RequestJson
            };
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildWUri("/api/user/appuserlist"),
                                                            SignIn.Common.Enums.HttpMethod.GET,
                                                            ApplicationFramework.CurrentUser.AccessToken,
                                                            ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);
            try
            {
                string jsonContent = HttpHelper.GetUrlContent(uri, SignIn.Common.Enums.HttpMethod.GET);
                // The people come wrapped in a LibListReturn inside the SOAResponse, so the list
                // sits at Body.List. A missing wrapper, body or list each gives null.
                var obj = JsonConvert.DeserializeObject<SOAResponse<LibListReturn<CLPerson>>>(jsonContent);
                if (obj == null)
                {
                    return null;
                }

                if (obj.Body == null)
                {
                    return null;
                }

                if (obj.Body.List == null)
                {
                    return null;
                }
                foreach (var one in obj.Body.List)
                {
                    // The reply does not carry the wall, so each person is tagged with the wall
                    // that was queried. UpdateTimeLong comes from AddTime.
                    one.WallId = wallId;
                    one.UpdateTimeLong = SignIn.Common.Common.ConvertToTimestamp(one.AddTime);
                }
                return obj.Body.List;
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Returns an empty list when there is no wall or the reply has no body. It returns null
        /// only when an exception is thrown.
        /// </summary>
        public List<CLLuckyWinner> GetLuckyWinnerList(string wallId, int page, int pageSize, Action ac)
        {
            var result = new List<CLLuckyWinner>();
            wallId = string.IsNullOrEmpty(wallId) ? ApplicationFramework.WallId : wallId;
            if (string.IsNullOrEmpty(wallId)) return result;
            var pairs = new[] {
                new KeyValuePair<string, string>("wallId", wallId),
                new KeyValuePair<string,string>("page",page.ToString()),
                new KeyValuePair<string,string>("pagesize",pageSize.ToString()),
                new KeyValuePair<string,string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
                RequestJson
            };
            // Besides the query pairs, the wall id also appears in the path.
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildWUri(string.Format("/api/lucky/winnerinfolist/{0}", wallId)),
                                                             SignIn.Common.Enums.HttpMethod.GET,
                                                             ApplicationFramework.CurrentUser.AccessToken,
                                                             ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);
            try
            {
                string jsonContent = HttpHelper.GetUrlContent(uri, SignIn.Common.Enums.HttpMethod.GET);
                var obj = JsonConvert.DeserializeObject<SOAResponse<List<CLLuckyWinner>>>(jsonContent);
                // The callback runs once the reply has been parsed, even if the reply has no body.
                if (ac != null)
                {
                    // If the callback throws, the catch below logs the exception and the method
                    // returns null instead of the list.
                    ac.Invoke();
                }
                if (obj == null)
                {
                    return result;
                }

                if (obj.Body == null)
                {
                    return result;
                }
                // When this loop runs, the body is not null, so an empty list from the server is
                // returned as an empty list.
                foreach (var item in obj.Body)
                {
                    // Each winner gets a new random PKId on every fetch, so fetching the same list
                    // twice yields different ids for the same winners.
                    item.PKId = Guid.NewGuid().ToString();
                }
                return obj.Body;
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Always uses the current WallId; no wall can be passed in.
        /// </summary>
        public CLWallSkin GetRemoteWallSkin(long skinId)
        {
            var wallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId)) return null;
            // This is the only request in the class that also sends the base class's FromFormat
            // pair.
            var pairs = new[] {
                new KeyValuePair<string, string>("wallId", wallId),
                new KeyValuePair<string,string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
                RequestJson,
                FromFormat
            };
            // skinId selects the skin in the path, while the wall goes only as a query pair.
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildWUri(string.Format("/api/room/skin/{0}",skinId)),
                                                            SignIn.Common.Enums.HttpMethod.GET,
                                                            ApplicationFramework.CurrentUser.AccessToken,
                                                            ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);
            try
            {
                string jsonContent = HttpHelper.GetUrlContent(uri, SignIn.Common.Enums.HttpMethod.GET);
                var obj = JsonConvert.DeserializeObject<SOAResponse<CLWallSkin>>(jsonContent);
                if (obj == null)
                {
                    return null;
                }
                if (obj.Body == null)
                {
                    return null;
                }
                return obj.Body;
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Unlike the other wall lookups, an empty id does not fall back to
        /// ApplicationFramework.WallId. It returns null without making a request.
        /// </summary>
        public CLWall GetRemoteWall(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            var pairs = new[] {
                new KeyValuePair<string, string>("wallId", id),
                new KeyValuePair<string,string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
                RequestJson
            };
            var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildWUri(string.Format("/api/room/{0}", id)),
                                                            SignIn.Common.Enums.HttpMethod.GET,
                                                            ApplicationFramework.CurrentUser.AccessToken,
                                                            ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);
            try
            {
                string jsonContent = HttpHelper.GetUrlContent(uri, SignIn.Common.Enums.HttpMethod.GET);
                var obj = JsonConvert.DeserializeObject<SOAResponse<CLWall>>(jsonContent);
                if (obj == null)
                {
                    return null;
                }
                if (obj.Body == null)
                {
                    return null;
                }
                return obj.Body;
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// Runs the callback only when GetRemoteWall found a wall, and passes it that same object.
        /// Any change the callback makes is therefore in the returned wall.
        /// </summary>
        public CLWall GetRemoteWallNeedUpdate(string id, Action<CLWall> ac)
        {
            var result = GetRemoteWall(id);
            if (result == null) return result;
            if (ac != null)
            {
                ac.Invoke(result);
            }
            return result;
        }

        /// <summary>
        /// Returns the reply body. It returns -1 only when the post failed or its reply could not
        /// be parsed.
        /// </summary>
        public long DeleteRemoteWinner(string[] winnerList)
        {
            var wallId = ApplicationFramework.WallId;
            // Both the wall and the user go into the path as well as into the pairs.
            var url = string.Format("/api/lucky/deletewinner/{0}/{1}", wallId, ApplicationFramework.CurrentUser.UserId);
            var pairs = new[] {
                new KeyValuePair<string, string>("wallId", wallId),
                new KeyValuePair<string,string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
               RequestJson
            };
            // The winner ids are posted as a JSON array of strings in the request body, and
            // PostContent receives the relative path. A reply whose body is itself -1 looks the
            // same to the caller as a failure.
            var response = PostContent<SOAResponse<long>>(url, pairs, JsonConvert.SerializeObject(winnerList));
            if (response != null)
            {
                return response.Body;
            }
            return -1;
        }

        /// <summary>
        /// userId is not sent; the winner is found only by wallId and delid.
        /// </summary>
        public long DeleteOneWinner(string userId, string luckyitemId)
        {
            var wallId = ApplicationFramework.WallId;
            var url = string.Format("/api/lucky/deleteonewinner");
            var pairs = new[] {
                new KeyValuePair<string, string>("wallId", wallId),
                new KeyValuePair<string,string>("delid",luckyitemId),
               RequestJson
            };
            // This single delete is a GET through GetDataFromRemote, while the list delete above
            // is a POST.
            var response = GetDataFromRemote<SOAResponse<long>>(url, SignIn.Common.Enums.HttpMethod.GET, pairs);
            if (response != null)
            {
                return response.Body;
            }
            return -1;
        }



        /// <summary>
        /// Posts one winner as a JSON object to a path with no wall or user in it; both travel only
        /// as pairs. Returns the reply body, or -1 when there is no reply.
        /// </summary>
        public long UpdateRemoteWinner(CLLuckyWinner one)
        {
            var wallId = ApplicationFramework.WallId;
            var url = string.Format("/api/lucky/updatewinner");
            var pairs = new[] {
                new KeyValuePair<string, string>("wallId", wallId),
                new KeyValuePair<string,string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
               RequestJson
            };
            var response = PostContent<SOAResponse<long>>(url, pairs, JsonConvert.SerializeObject(one));
            if (response != null)
            {
                return response.Body;
            }
            return -1;
        }

        /// <summary>
        /// Sends the whole list as a single JSON array. Returns -1 when the post gives no reply.
        /// </summary>
        public long UploadWinner(List<CLLuckyWinner> winnerList)
        {

            var wallId = ApplicationFramework.WallId;
            // Same path shape as DeleteRemoteWinner, with syn in place of deletewinner; the list
            // goes in the body.
            var url = string.Format("/api/lucky/syn/{0}/{1}", wallId, ApplicationFramework.CurrentUser.UserId);
            var pairs = new[] {
                new KeyValuePair<string, string>("wallId", wallId),
                new KeyValuePair<string,string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
               RequestJson
            };
            var response = PostContent<SOAResponse<long>>(url, pairs, JsonConvert.SerializeObject(winnerList));
            if (response != null)
            {
                return response.Body;
            }
            return -1;
        }

        /// <summary>
        /// The wall falls back to ApplicationFramework.WallId but is not checked for empty, so a
        /// request is made even when both are empty. itemId selects the item in the path.
        /// </summary>
        public LuckyItem GetRemoteLuckyItem(string wallId, long itemId)
        {
            wallId = string.IsNullOrEmpty(wallId) ? ApplicationFramework.WallId : wallId;
            var url = string.Format("/api/lucky/LuckyItem/{0}", itemId);
            var pairs = new[] {
                new KeyValuePair<string, string>("wallId", wallId),
                new KeyValuePair<string,string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
               RequestJson
            };
            var response = GetDataFromRemote<SOAResponse<LuckyItem>>(url, SignIn.Common.Enums.HttpMethod.GET, pairs);
            if (response != null)
            {
                return response.Body;
            }
            return null;
        }

        public LibListReturn<ShakeUser> GetTopShakeUserList(string wallId, long itemId, long topn, bool needCount, int timeout)
        {
            // Calls the separate shake service with a full address, so the request is not signed.
            // When needCount is false, total is sent as an empty value rather than left out.
            var url = ExtsWebApi+ string.Format("/Shake/TopN?wallId={0}&itemId={1}&topn={2}&total={3}", wallId, itemId, topn, needCount ? "yes" : "");
            // No pairs are passed, because every argument is already in the query string. The
            // caller's timeout goes straight to GetDataFromRemote.
            return GetDataFromRemote<LibListReturn<ShakeUser>>(url, SignIn.Common.Enums.HttpMethod.GET,null,timeout);
        }

        /// <summary>
        /// Uses a 10-unit timeout. Returns -1 when no reply is received.
        /// </summary>
        public long ShakeReady(string wallId, long itemId)
        {
            var url = ExtsWebApi + string.Format("/Shake/Ready?wallId={0}&itemId={1}", wallId, itemId);
            var result = GetDataFromRemote<WarpedResponse<long>>(url, SignIn.Common.Enums.HttpMethod.GET, null,10);
            if (result == null) return -1;
            // The shake service wraps its value in a WarpedResponse, and its data field is
            // returned. The main API uses SOAResponse.Body instead.
            return result.data;
        }

        /// <summary>
        /// Same query and timeout as ShakeReady, but the reply is parsed straight into ShakeState
        /// with no wrapper, and a missing reply comes back as null.
        /// </summary>
        public ShakeState ShakeStart(string wallId, long itemId)
        {
            var url = ExtsWebApi + string.Format("/Shake/Start?wallId={0}&itemId={1}", wallId, itemId);
            return GetDataFromRemote<ShakeState>(url,SignIn.Common.Enums.HttpMethod.GET, null,10);
        }


        /// <summary>
        /// Wraps the wall with the current user's phone and name. CompanyName is left unset.
        /// Returns null when wall is null or the post fails.
        /// </summary>
        public SOAResponse<string> CreateWall(CLWall wall)
        {
            if (wall == null) return null;
            // Reads the phone from CurrentUser.LoginUser and the name from CurrentUser, so both
            // must be set before a wall can be created.
            var room = new RoomModel
            {
                Phone = ApplicationFramework.CurrentUser.LoginUser.Mobile,
                UserName = ApplicationFramework.CurrentUser.UserName,
                Room = wall
            };

            // No wallId pair is sent here; the new wall travels only in the posted body.
            var apiUrl = "/api/room";
            var pairs = new[] {
               new KeyValuePair<string,string>("userid",ApplicationFramework.CurrentUser.UserId.ToString()),
               RequestJson
          
            };

            // The posted JSON nests the wall under Room, beside Phone, CompanyName and UserName.
            return PostContent<SOAResponse<string>>(apiUrl, pairs, JsonConvert.SerializeObject(room));
        }
    }

    /// <summary>
    /// Request body for CreateWall: the wall to create together with the creator's contact details.
    /// </summary>
    public class RoomModel { 
        public CLWall Room { get; set; }

        public string Phone { get; set; }

        public string CompanyName { get; set; }

        public string UserName { get; set; }
    }
}
