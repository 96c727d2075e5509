/*
 * Signs a user in against a remote OAuth service and returns a filled CLUser, or null on failure.
 * Both overloads run the same sequence. They fetch a request token, post the username, password
 * and that token to the authorize endpoint to get a verifier, and exchange the token, secret and
 * verifier for an access token. That access pair then signs a call to a user-info handler whose
 * JSON fills the profile. Each step needs values parsed from the previous response, so the calls
 * must run in this order. The second overload also reports the failure reason through an out
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;
using SignIn.Entity;
using SignIn.Framework.OAuth;
using SignIn.Common.Enums;
using SignIn.Remote.Interface;
using System.Web;

namespace SignIn.Remote
{
    /// <summary>
    /// Neither overload reads or writes instance fields, so each sign-in starts from scratch with a
    /// new request token.
    /// </summary>
    public class UserRemote : BaseRemoteModel, IUserRemote
    {

        /// <summary>
        /// Returns null in three cases: the authorize step gives no verifier, the profile response
        /// lacks "success", or any call or parse throws. Callers cannot tell these cases apart.
        /// </summary>
        public CLUser GetUserByLoginIdAndPassword(string userName, string password)
        {
            try
            {
                var result = HttpHelper.GetUrlContent(OAuthBase.BuildRequestTokenUri(), HttpMethod.GET);
                var resultDict = HYOAuth.Result2Dict(result);
                // Both request-token values are needed later: the token goes into the authorize
                // form, and the token and secret together build the access-token request.
                var token = resultDict["oauth_token"];
                var tokenSecret = resultDict["oauth_token_secret"];
                var ps = new[]{
                     new System.Collections.Generic.KeyValuePair<string,string>("username",userName),
                     new System.Collections.Generic.KeyValuePair<string,string>("password",password),
                     new System.Collections.Generic.KeyValuePair<string,string>("channel","WALLPC"),
                     new System.Collections.Generic.KeyValuePair<string,string>("oauth_token",token)
                 };
                result = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/oauth/authorize.aspx"), HttpMethod.POST, ps);
                resultDict = HYOAuth.Result2Dict(result);
                // Without a verifier the authorize step did not accept the request, and this
                // overload falls through to return null with no detail.
                if (resultDict.ContainsKey("oauth_verifier"))
                {
                    var verifier = HttpUtility.UrlDecode(resultDict["oauth_verifier"]);
                    result = HttpHelper.GetUrlContent(OAuthBase.BuildAccessTokenUri(token, tokenSecret, verifier), HttpMethod.GET);
                    resultDict = HYOAuth.Result2Dict(result);
                    var accessToken = resultDict["oauth_token"];
                    var secret = resultDict["oauth_token_secret"];
                    var user = new CLUser();
                    user.AccessToken = accessToken;
                    user.AccessTokenSecret = secret;
                    // The profile call is signed with the access token and secret just obtained,
                    // not with the request-token pair.
                    result = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/user/RefreshUserInfoHandler.ashx"), HttpMethod.GET, accessToken, secret), HttpMethod.GET);
                    // Parsing comes before the success check, so a non-JSON body throws here and
                    // ends in the catch, which returns null.
                    var json = Newtonsoft.Json.Linq.JObject.Parse(result);
                    // This is a plain substring search of the raw text, so "success" appearing
                    // anywhere in the body passes the check.
                    if (result.Contains("success"))
                    {
                        user.NickName = (string)json["data"]["nickname"];
                        user.RealName = (string)json["data"]["realname"];//用户真实姓名，不一定有值
                        // long.Parse throws if userid is absent or not numeric, and the catch then
                        // turns that into a null result.
                        user.UserId = long.Parse(((string)json["data"]["userid"]));
                        user.Email = (string)json["data"]["email"];
                        user.Mobile = (string)json["data"]["mobile"];
                        user.Password = password;
                        return user;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the sequence is logged and swallowed rather than rethrown.
                Logger.Error(ex);
            }
            return null;
        }

        /// <summary>
        /// 根据用户账号和密码，返回格式化结果
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public CLUser GetUserByLoginIdAndPassword(string userName, string password, out string errMessage)
        {
            // errMessage stays empty when the profile response lacks "success". A null result with
            // an empty message therefore points at the user-info step.
            errMessage = "";
            try
            {
                var result = HttpHelper.GetUrlContent(OAuthBase.BuildRequestTokenUri(), HttpMethod.GET);
                var resultDict = HYOAuth.Result2Dict(result);
                var token = resultDict["oauth_token"];
                var tokenSecret = resultDict["oauth_token_secret"];
                // The form carries the same fields as the other overload; only their order
                // differs.
                var ps = new[]{
                     new System.Collections.Generic.KeyValuePair<string,string>("username",userName),
                     new System.Collections.Generic.KeyValuePair<string,string>("channel","WALLPC"),
                     new System.Collections.Generic.KeyValuePair<string,string>("password",password),
                     new System.Collections.Generic.KeyValuePair<string,string>("oauth_token",token)
                 };
                result = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/oauth/authorize.aspx"), HttpMethod.POST, ps);
                resultDict = HYOAuth.Result2Dict(result);
                if (resultDict.ContainsKey("oauth_verifier"))
                {
                    var verifier = HttpUtility.UrlDecode(resultDict["oauth_verifier"]);
                    result = HttpHelper.GetUrlContent(OAuthBase.BuildAccessTokenUri(token, tokenSecret, verifier), HttpMethod.GET);
                    resultDict = HYOAuth.Result2Dict(result);
                    var accessToken = resultDict["oauth_token"];
                    var secret = resultDict["oauth_token_secret"];
                    var user = new CLUser();
                    user.AccessToken = accessToken;
                    user.AccessTokenSecret = secret;
                    result = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri(OAuthBase.BuildUri("/user/RefreshUserInfoHandler.ashx"), HttpMethod.GET, accessToken, secret), HttpMethod.GET);
                    var json = Newtonsoft.Json.Linq.JObject.Parse(result);
                    if (result.Contains("success"))
                    {
                        user.NickName = (string)json["data"]["nickname"];
                        user.RealName = (string)json["data"]["realname"];//用户真实姓名，不一定有值
                        user.UserId = long.Parse(((string)json["data"]["userid"]));
                        user.Email = (string)json["data"]["email"];
                        user.Mobile = (string)json["data"]["mobile"];
                        user.Password = password;
                        return user;
                    }
                }
                else
                {
                    // When no verifier came back, the authorize response's "error" entry is passed
                    // to the caller as the reason.
                    errMessage = resultDict["error"];
                }
            }
            catch (Exception ex)
            {
                // An exception from any step replaces errMessage with the exception's own message
                // before it is logged.
                errMessage = ex.Message;
                Logger.Error(ex);
            }
            return null;
        }
    }
}
