/*
 * Wraps the remote sign-in service calls for spots: listing and refreshing an event's spots,
 * logging in as a spot, saving a spot, stopping all spots, signing people in by code or person id,
 * cancelling a sign-in, and reading or binding Wx sign-in spots. Requests are either OAuth-signed
 * with the current user's token pair or sent to a plain URI with the app key as source, some of
 * which carry an MD5 enc value built from ids and the SMS private key. When the current user is
 * the built-in online-spot user, several methods switch to the plain, enc-carrying form. Wherever
 * spots come back, a non-positive login timeout is replaced by the release default. Depending on
 * the method, failures are thrown with the server's error text or reported as null, an empty
 * result or a failed result.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
namespace SignIn.Remote
{
    /// <summary>
    /// 签到点相关远程服务实现
    /// </summary>
    public class SpotRemoteModel : BaseRemoteModel<CLSpot>, ISpotRemoteModel
    {
        /// <summary>
        /// Overrides the base class's save path; the application key is appended as the source
        /// query value.
        /// </summary>
        protected override string SaveUrl
        {
            get { return "/event/signIn/SaveScanSpotHandler.ashx?source=" + Builtin.Application.AppKey; }
        }

        #region ISpotRemoteModel 成员
        /// <summary>
        /// 获取当前活动指定的签到点信息
        /// </summary>
        /// <param name="eventId">指定活动</param>
        public IList<CLSpot> GetEventSpots(long eventId)
        {
            // Always goes to the server through RefreshEventSpots; nothing is cached here, so each
            // call costs one request.
            return RefreshEventSpots(eventId);
        }

        /// <summary>
        /// 刷新当前活动指定的签到点信息
        /// </summary>
        /// <param name="eventId">指定活动</param>
        public IList<CLSpot> RefreshEventSpots(long eventId)
        {
            // Recycled spots are requested too (isShowRecycled=1), along with a gzip reply.
            KeyValuePair<string, string>[] inputVar = { new KeyValuePair<string, string>("eid", eventId.ToString()),new KeyValuePair<string, string>("isShowRecycled", "1"), new KeyValuePair<string, string>("gzip", "true")
                                                      };
            Uri serviceUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/event/signIn/GetScanSpotListHandler.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, inputVar);

            try
            {
                var jsonResult = HttpHelper.GetUrlContent(serviceUri, HttpMethod.GET);
                JObject jsonObj;
                // A reply that does not parse as JSON, or whose success flag is false, yields null
                // rather than an exception, so callers must be ready for null.
                if (jsonResult.TryParse(out jsonObj) && (bool)jsonObj[RemoteResultSuccessKey])
                {
                    var spots = JsonConvert.DeserializeObject<List<CLSpot>>(jsonObj[RemoteResultDataKey].ToString());
                    if (spots != null && spots.Any())
                    {
                        spots.ForEach(spot =>
                        {
                            // A spot whose timeout is zero or negative, for example 0, is given
                            // Builtin.ReleaseDefaultUserLoginTimeoutHours instead; positive values
                            // such as 8 are kept.
                            if (spot.SpotUserLoginTimeoutHours <= 0)
                            {
                                spot.SpotUserLoginTimeoutHours = Builtin.ReleaseDefaultUserLoginTimeoutHours;
                            }
                        });
                    }
                    return spots;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Transport and parse errors are logged and then rethrown with the original stack
                // trace.
                Logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// 登录签到点
        /// </summary>
        /// <param name="spotLoginId"></param>
        /// <param name="spotPassword"></param>
        /// <param name="errMessage"></param>
        /// <returns></returns>
        public CLSpot LoginBySpot(string spotLoginId, string spotPassword, out string errMessage)
        {
            // The spot's login id and password are sent as username and password through the base
            // GetEntityFromRemote call, which also fills errMessage.
            KeyValuePair<string, string>[] inputVar = { new KeyValuePair<string, string>("username", spotLoginId),
                                                        new KeyValuePair<string, string>("password", spotPassword)
                                                      };
            string saveUrl = "/event/ScanSpotIdLoginHandler.ashx?source=" + Builtin.Application.AppKey;
            var spot =
                GetEntityFromRemote<CLSpot>(saveUrl, HttpMethod.POST, inputVar, out errMessage);

            // Applies the same timeout defaulting as the list refresh; a null spot is returned as
            // it is.
            if (spot != null && spot.SpotUserLoginTimeoutHours <= 0)
            {
                spot.SpotUserLoginTimeoutHours = Builtin.ReleaseDefaultUserLoginTimeoutHours;
            }

            return spot;
        }

        /// <summary>
        /// 添加或更新签到点信息
        /// </summary>
        /// <param name="spot">待创建的签到点</param>
        public void AddOrUpdate(CLSpot spot)
        {
            // The three default-setting flags are copied here so the catch block can restore them
            // if the save fails, because they are cleared on the spot before sending.
            var bakSetDisplayDefault = spot.SetDisplayDefault;
            var bakIsDefaultPrintSetting = spot.IsDefaultPrintSetting;
            var bakSetDefaultSignInDisplayTableColumns = spot.SetDefaultSignInDisplayTableColumns;
            // eid comes from the current event, while enc hashes the spot's own EventId and SpotId
            // with the SMS private key. The array, including the spotData JSON, is built before
            // the flags are cleared, so both the separate flag parameters and spotData carry the
            // spot's original flag values.
            var requestParams = new KeyValuePair<string, string>[]{
                    new KeyValuePair<string, string>("eid",ApplicationFramework.CurrentEvent.EventId.ToString()),
                    new KeyValuePair<string, string>("sid",spot.SpotId.ToString()),
                    new KeyValuePair<string, string>("SetDisplayDefault",spot.SetDisplayDefault.ToString()),
                    new KeyValuePair<string, string>("SetPrintSettingsDefault",spot.IsDefaultPrintSetting.ToString()),
                    new KeyValuePair<string, string>("setDefaultTableColumns",spot.SetDefaultSignInDisplayTableColumns.ToString()),
                    new KeyValuePair<string, string>("spotData",JsonConvert.SerializeObject(spot)),
                    new KeyValuePair<string, string>("enc",Common.Security.GetMd5(spot.EventId + spot.SpotId+Builtin.Application.SmsPriKey))
                };
            var errorMsg = "";
            CLSpot spotResult = null;
            // After a successful save the local spot keeps these flags false; on any exception the
            // catch block puts the saved values back.
            spot.SetDisplayDefault = false;
            spot.IsDefaultPrintSetting = false;
            spot.SetDefaultSignInDisplayTableColumns = false;
            try
            {
                // Partial clients post unsigned to the save handler and parse the reply here;
                // other clients go through the base SaveModelToRemoteService with the same
                // parameters.
                if (ApplicationFramework.CurrentParameter.IsPartialClient)
                {
                    var resultStr = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/event/signIn/SaveScanSpotHandler.ashx?source=" + Builtin.Application.AppKey), HttpMethod.POST, requestParams);
                    JObject result;
                    if (resultStr.TryParse(out result))
                    {
                        if (result["success"].Value<bool>())
                        {
                            spotResult = JsonConvert.DeserializeObject<CLSpot>(result["data"].ToString());
                        }
                        else
                        {
                            errorMsg = result["data"]["error"].Value<string>();
                        }
                    }
                    else
                    {
                        // Reply text that is not JSON becomes the error message and is thrown
                        // below.
                        errorMsg = resultStr;
                    }

                }
                else
                {
                    spotResult = SaveModelToRemoteService(spot, requestParams.ToList(), out errorMsg);
                }

                // Error text from either path becomes a SignInBaseException; the catch then
                // restores the flags and rethrows.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    throw new SignInBaseException(errorMsg);
                }

                // If no result and no error came back, the spot is left as it is apart from the
                // cleared flags. With a result, the server's positive timeout wins; otherwise a
                // non-positive local timeout falls back to the release default. For example,
                // server 0 with local 0 gives the default, while server 0 with local 8 keeps 8.
                if (spotResult != null)
                {
                    if (spotResult.SpotUserLoginTimeoutHours > 0)
                    {
                        spot.SpotUserLoginTimeoutHours = spotResult.SpotUserLoginTimeoutHours;
                    }
                    else if (spot.SpotUserLoginTimeoutHours <= 0)
                    {
                        spot.SpotUserLoginTimeoutHours = Builtin.ReleaseDefaultUserLoginTimeoutHours;
                    }
                    // The server-assigned id, login id and scan count are copied back, and the
                    // spot is marked as no longer needing upload.
                    spot.SpotId = spotResult.SpotId;
                    spot.LoginId = spotResult.LoginId;
                    spot.ScanCount = spotResult.ScanCount;
                    spot.NeedUpload = false;
                }
            }
            catch (Exception)
            {
                spot.SetDisplayDefault = bakSetDisplayDefault;
                spot.IsDefaultPrintSetting = bakIsDefaultPrintSetting;
                spot.SetDefaultSignInDisplayTableColumns = bakSetDefaultSignInDisplayTableColumns;
                throw;
            }

        }

        /// <summary>
        /// 停止当前活动的所有签到点
        /// </summary>
        /// <param name="eventId">当前活动的Id</param>
        public void StopEventAllSpot(long eventId)
        {
            KeyValuePair<string, string>[] inputVar = { new KeyValuePair<string, string>("eid", eventId.ToString()) };

            // Signed POST whose reply is parsed directly, so non-JSON text raises from
            // JObject.Parse rather than becoming a SignInBaseException.
            JObject jsonObj =
                JObject.Parse(HttpHelper.GetUrlContent(
                    OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/Spot/StopEventAllSpots.ashx"), HttpMethod.POST,
                                                  ApplicationFramework.CurrentUser.AccessToken,
                                                  ApplicationFramework.CurrentUser.AccessTokenSecret, inputVar),
                    HttpMethod.POST, inputVar));
            // A false success flag is raised as a SignInBaseException carrying the error text
            // under data.
            if (jsonObj[RemoteResultSuccessKey].Value<bool>())
            {
                var spots = JsonConvert.DeserializeObject<List<CLSpot>>(jsonObj[RemoteResultDataKey].ToString());
            }
            else
            {
                throw new SignInBaseException(jsonObj[RemoteResultDataKey][RemoteResultErrorKey].Value<string>());
            }
        }
        /// <summary>
        /// 取消签到登记动作
        /// </summary>
        /// <param name="spotId"></param>
        /// <param name="joinId"></param>
        /// <param name="eventId"></param>
        public void CancelJoinSignInLog(long eventId, long spotId, long joinId)
        {
            var requestParams = new KeyValuePair<string, string>[]{ 
                    new KeyValuePair<string, string>("spotId",spotId.ToString()),
                    new KeyValuePair<string, string>("joinid",joinId.ToString()),
                    new KeyValuePair<string, string>("eid",eventId.ToString())
                };
            // Sent unsigned with only the app key as source; a false success flag raises a
            // SignInBaseException with data.error.
            JObject jsonObj = JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildUri("/event/signIn/CancelSignInActionHandler.ashx?source=" + Builtin.Application.AppKey),
                HttpMethod.POST, requestParams));
            if (!jsonObj["success"].Value<bool>())
            {
                throw new SignInBaseException((string)jsonObj["data"]["error"]);
            }
        }


        public CLSpot RefreshEventSpot(long eventId, long spotId)
        {
            // For the built-in online-spot user, the spot is fetched by logging in again with the
            // active spot's stored login id and password; eventId, spotId and any login error text
            // are ignored, and a failed login returns null.
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                var spot = ApplicationFramework.ActivedSpot;
                var errMsg = "";
                return LoginBySpot(spot.LoginId, spot.Password, out errMsg);
            }
            // Other users fetch the event's full spot list and pick the entry with a matching
            // SpotId, giving null when none matches.
            return GetEventSpots(eventId).FirstOrDefault(t => t.SpotId == spotId);
        }
        #endregion

        /// <summary>
        /// Signs in the holder of a scanned code at a spot. counting sends the caller's running
        /// scan count, and direction is sent as the enum's integer value, so the default In is sent
        /// as its numeric value.
        /// </summary>
        public SignInWithCodeResult GetSignInResult(long eventId, long spotId, string code, string deviceCode, long scanCount, SignInDirection direction = SignInDirection.In, string inputFromType = "")
        {
            KeyValuePair<string, string>[] inputVar = { new KeyValuePair<string, string>("code", code),
                                                        new KeyValuePair<string, string>("counting", scanCount.ToString()),
                                                        new KeyValuePair<string, string>("gzip", "true"),
                                                        new KeyValuePair<string, string>("source", Builtin.Application.AppKey),
                                                        new KeyValuePair<string, string>("spot", spotId.ToString()),
                                                        new KeyValuePair<string, string>("eid", eventId.ToString()),
                                                        new KeyValuePair<string, string>("deviceCode", deviceCode ?? ""),
                                                        new KeyValuePair<string, string>("direction", ((int)direction).ToString()),
                                                        new KeyValuePair<string, string>("newspot", "1"),
                                                        new KeyValuePair<string, string>("inputFromType", inputFromType ?? ""),
                                                      };
            var jsonResult = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/Spot/SignInHandler.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
                ApplicationFramework.CurrentUser.AccessToken, inputVar), HttpMethod.GET, inputVar);
            JObject jsonObj = null;
            // An empty reply leaves jsonObj null, which selects the localized generic failure
            // message below; a JSON reply with success false uses the server's error text instead.
            if (!string.IsNullOrEmpty(jsonResult))
            {
                jsonObj = JObject.Parse(jsonResult);

                if (jsonObj[RemoteResultSuccessKey].Value<bool>())
                {
                    return JsonConvert.DeserializeObject<SignInWithCodeResult>(jsonObj[RemoteResultDataKey].ToString());
                }
            }
            // Failures are returned rather than thrown: IsSuccess is false and UserList is an
            // empty list, so callers can read Message and iterate UserList without a null check.
            return new SignInWithCodeResult()
            {
                IsSuccess = false,
                Message = jsonObj == null ? SR.GetResource("远程签到失败！") : jsonObj[RemoteResultDataKey][RemoteResultErrorKey].Value<string>(),
                UserList = new List<CLEventUserJoin>()
            };
        }
        public SignInWithCodeResult GetSignInResultByPersonId(long eventId, long spotId, string personId, string deviceCode, SignInDirection direction = SignInDirection.In)
        {
            // Takes the first of the batch results for the given person id string, or the default
            // value when the batch call returns an empty list.
            return GetSignInResultsByPersonIds(eventId, spotId, personId, deviceCode, direction).FirstOrDefault();
        }

        /// <summary>
        /// personIds is passed through exactly as given; the service receives whatever separator
        /// format the caller used.
        /// </summary>
        public List<SignInWithCodeResult> GetSignInResultsByPersonIds(long eid, long sid, string personIds, string deviceCode, SignInDirection direction = SignInDirection.In)
        {
            KeyValuePair<string, string>[] inputVar = { new KeyValuePair<string, string>("personIds",personIds),
                                                        new KeyValuePair<string, string>("gzip", "true"),
                                                        new KeyValuePair<string, string>("source", Builtin.Application.AppKey),
                                                        new KeyValuePair<string, string>("spot", sid.ToString()),
                                                        new KeyValuePair<string, string>("eid", eid.ToString()),
                                                        new KeyValuePair<string, string>("deviceCode", deviceCode ?? ""),
                                                        new KeyValuePair<string, string>("direction", ((int)direction).ToString()),
                                                      };
            var jsonResult = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV6/Spot/SignInByPersonIdsHandler.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken,
                ApplicationFramework.CurrentUser.AccessToken, inputVar), HttpMethod.GET, inputVar);

            JObject jsonObj = null;
            // An empty reply or a false success flag gives an empty list, so server errors are not
            // reported to the caller.
            if (!string.IsNullOrEmpty(jsonResult))
            {
                jsonObj = JObject.Parse(jsonResult);

                if (jsonObj[RemoteResultSuccessKey].Value<bool>())
                {
                    return JsonConvert.DeserializeObject<List<SignInWithCodeResult>>(jsonObj[RemoteResultDataKey].ToString());
                }
            }
            return new List<SignInWithCodeResult>();
        }

        public PagerDto<WxSignInSpot> GetWxSignInSpots(long eventId)
        {
            // Delegates to the get-or-create variant with spot id 0.
            return GetOrCreateWxSignInSpots(eventId, 0);
        }

        /// <summary>
        /// open is 1 when wxSpotId is positive and 0 otherwise; for example, binding 42 sends
        /// open=1, while 0 sends open=0.
        /// </summary>
        public void SaveWxSignInSpotBound(long eid, long spotId, long wxSpotId)
        {
            var requestParams = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("eid",eid.ToString()),
                    new KeyValuePair<string, string>("sid",spotId.ToString()),
                    new KeyValuePair<string, string>("ConnectWxSingInId",wxSpotId.ToString()),
                     new KeyValuePair<string, string>("open",wxSpotId>0 ? "1":"0"),
                    new KeyValuePair<string, string>("gzip","true"),
                };
            Uri ur = null;
            // For the built-in online-spot user the request is not OAuth-signed. All values go in
            // the query string plus enc, an MD5 over eid + spotId and the SMS private key. The two
            // long ids are added first, so eid 100 and spot 5 contribute 105, not 1005.
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                ur = OAuthBase.BuildUri(
                    string.Format(
                        "/EventV5/Spot/SaveWXSignIn.ashx?source={0}&sid={1}&eid={2}&gzip=true&enc={3}&ConnectWxSingInId={4}&open={5}",
                        Builtin.Application.AppKey, spotId, eid, Common.Security.GetMd5(eid + spotId + Builtin.Application.SmsPriKey), wxSpotId,wxSpotId > 0 ? "1" : "0"));
            }
            else
            {
                ur = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/Spot/SaveWXSignIn.ashx"), HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, requestParams.ToArray());
            }
            var spotResull = HttpHelper.GetUrlContent(ur, HttpMethod.GET);

            JObject jsonObj;
            // A JSON reply with success false throws its error text, a non-JSON reply is thrown
            // with the raw text as the message, and only a successful JSON reply returns normally.
            if (spotResull.TryParse(out jsonObj))
            {
                if (!jsonObj[RemoteResultSuccessKey].Value<bool>())
                {
                    throw new SignInBaseException(jsonObj[RemoteResultDataKey][RemoteResultErrorKey].Value<string>());
                }
                return;
            }
            throw new SignInBaseException(spotResull);
        }
        /// <summary>
        /// Uses the same two URL forms as the binding call. On success, data.list becomes one
        /// PagerDto on page 1 with the item count passed for both remaining arguments; any other
        /// reply, including non-JSON, gives an empty PagerDto built with 1, 100 and 0.
        /// </summary>
        public PagerDto<WxSignInSpot> GetOrCreateWxSignInSpots(long eventId, long spotId)
        {
            var requestParams = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("eid",eventId.ToString()),
                    new KeyValuePair<string, string>("sid",spotId.ToString()),
                    new KeyValuePair<string, string>("gzip","true")
                };
            Uri url = null;
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                url = OAuthBase.BuildUri(
                    "/EventV5/Spot/GetPCWXSigInList.ashx?source=" + Builtin.Application.AppKey + "&sid=" + spotId +
                    "&eid=" + eventId + "&gzip=true&enc=" + Common.Security.GetMd5(eventId + spotId + Builtin.Application.SmsPriKey));
            }
            else
            {
                url = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/Spot/GetPCWXSigInList.ashx"), HttpMethod.GET,
                                                    ApplicationFramework.CurrentUser.AccessToken,
                                                    ApplicationFramework.CurrentUser.AccessTokenSecret,
                                                    requestParams.ToArray());
            }
            var spotResull = HttpHelper.GetUrlContent(url, HttpMethod.GET);
            JObject jsonObj;
            if (spotResull.TryParse(out jsonObj))
            {
                if (jsonObj[RemoteResultSuccessKey].Value<bool>())
                {
                    // A null result from deserializing data.list is replaced by an empty list, so
                    // spots.Count below is always usable.
                    var spots = JsonConvert.DeserializeObject<List<WxSignInSpot>>(((JArray)jsonObj[RemoteResultDataKey]["list"]).ToString()) ?? new List<WxSignInSpot>();

                    return new PagerDto<WxSignInSpot>(spots, 1, spots.Count, spots.Count);
                }
            }
            return new PagerDto<WxSignInSpot>(new List<WxSignInSpot>(), 1, 100, 0);
        }


        /// <summary>
        /// Calls the same list handler as GetOrCreateWxSignInSpots but reads data.url; returns an
        /// empty string when the reply is not JSON or reports failure.
        /// </summary>
        public string GetWxSignInSpotUrl(long eventId, long spotId)
        {
            var requestParams = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("eid",eventId.ToString()),
                    new KeyValuePair<string, string>("sid",spotId.ToString()),
                    new KeyValuePair<string, string>("gzip","true")
                };
            Uri serviceUri;
            if (ApplicationFramework.CurrentUser.UserId == Builtin.SpotOnlineUserId)
            {
                serviceUri = OAuthBase.BuildUri(
                    "/EventV5/Spot/GetPCWXSigInList.ashx?source=" + Builtin.Application.AppKey + "&sid=" + spotId +
                    "&eid=" + eventId + "&gzip=true&enc=" + Common.Security.GetMd5(eventId + spotId + Builtin.Application.SmsPriKey));
            }
            else
            {
                serviceUri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/EventV5/Spot/GetPCWXSigInList.ashx"), HttpMethod.GET,
                                                    ApplicationFramework.CurrentUser.AccessToken,
                                                    ApplicationFramework.CurrentUser.AccessTokenSecret,
                                                    requestParams.ToArray());
            }
            var spotResult = HttpHelper.GetUrlContent(serviceUri, HttpMethod.GET);
            JObject jsonObj;
            if (spotResult.TryParse(out jsonObj))
            {
                if (jsonObj[RemoteResultSuccessKey].Value<bool>())
                {
                    return jsonObj[RemoteResultDataKey]["url"].Value<string>();
                }
            }
            return "";
        }

        /// <summary>
        /// 根据签到机code刷新签到点
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public CLSpot RefreshEventSpot(string code, long eventId, long spotId)
        {
            // Looks up a spot by machine code with an unsigned GET; code is placed directly in the
            // query, and enc hashes the numeric sum of eventId and spotId with the SMS private
            // key. The reply is parsed directly, so non-JSON text throws from JObject.Parse.
            JObject jObject = JObject.Parse(HttpHelper.GetUrlContent(OAuthBase.BuildUri("/EventV5/SignMachine/GetScanSpotByCode.ashx?source=" + Builtin.Application.AppKey + "&code=" + code + "&gzip=true&enc=" + Common.Security.GetMd5(eventId + spotId + Builtin.Application.SmsPriKey)), HttpMethod.GET));
            CLSpot spot = null;
            // Missing success or data keys, a false success flag and a null deserialized spot each
            // raise a plain Exception with localized text or the server's error, so this method
            // never returns null.
            if (jObject[RemoteResultSuccessKey] == null || jObject[RemoteResultDataKey] == null)
            {
                throw new Exception(SR.GetResource("数据异常"));
            }
            if (!jObject[RemoteResultSuccessKey].Value<bool>())
            {
                throw new Exception((string)jObject[RemoteResultDataKey][RemoteResultErrorKey]);
            }

            spot = JsonConvert.DeserializeObject<CLSpot>(jObject[RemoteResultDataKey].ToString());
            if (spot == null)
            {
                throw new Exception(SR.GetResource("权限不足"));
            }
            return spot;
        }
    }
}
