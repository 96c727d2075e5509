/*
 * Signs a user in through a three-legged OAuth exchange with the remote service and loads the
 * user's profile into a CLUser. Both login overloads request a token and post the credentials with
 * it to an authorize page to obtain a verifier. They then trade the token and verifier for an
 * access token and secret, and call the user-info handler signed with those. ParseUser maps that
 * reply's data object onto the user, and RefreshCurrentUser repeats only the last step with stored
 * tokens. The overloads differ in failure handling: one logs and returns null, the other reports
 * progress, sets an error message or throws.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Web;

namespace SignIn.Remote
{
    public class UserRemoteModel : BaseRemoteModel<CLUser>, IUserRemoteModel
    {
        // Nothing here saves through the base class's SaveModelToRemoteService.
        protected override string SaveUrl { get { throw new NotSupportedException(); } }
        /// <summary>
        /// 根据登录名和密码获取用户信息
        /// </summary>
        /// <param name="userName">登录名</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public CLUser GetUserByLoginIdAndPassword(string userName, string password)
        {
            // Every failure in the exchange is logged and turned into a null return, so callers
            // cannot tell network, credential and parsing errors apart. This includes a reply
            // missing a token key, which throws KeyNotFoundException from the dictionary indexer.
            try
            {
                string urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildRequestTokenUri());
                Dictionary<string, string> dict = HYOAuth.Result2Dict(urlContent);
                string token = dict[OAuthKey.Token];
                string tokenSecret = dict[OAuthKey.TokenSecret];

                KeyValuePair<string, string>[] param = new KeyValuePair<string, string>[] {
                    new KeyValuePair<string, string>("username",userName),
                    new KeyValuePair<string, string>("password",password),
                    new KeyValuePair<string, string>(OAuthKey.Token,token)
                };
                urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/oauth/authorize.aspx"), SignIn.Common.Enums.HttpMethod.POST, param);
                dict = HYOAuth.Result2Dict(urlContent);
                // A reply without a verifier ends the exchange here, and the method returns null
                // without requesting an access token.
                if (dict.ContainsKey(OAuthKey.Verifier))
                {
                    // The verifier is URL-decoded before it is passed to BuildAccessTokenUri.
                    string verifierStr = HttpUtility.UrlDecode(dict[OAuthKey.Verifier]);
                    urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildAccessTokenUri(token, tokenSecret, verifierStr));
                    dict = HYOAuth.Result2Dict(urlContent);
                    string accessToken = dict[OAuthKey.Token];
                    string accessTokenSecret = dict[OAuthKey.TokenSecret];
                    CLUser user = new CLUser();
                    user.AccessToken = accessToken;
                    user.AccessTokenSecret = accessTokenSecret;

                    urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri
                        (
                        OAuthBase.BuildUri("/user/RefreshUserInfoHandler.ashx"), HttpMethod.GET,
                        accessToken, accessTokenSecret
                        ));
                    JObject jo;
                    // The user is built only if the reply parses as JSON and contains the text
                    // "success"; the flag's value is not read here. A ParseUser failure becomes a
                    // SignInBaseException, which the catch below logs.
                    if (JsonExt.TryParse(urlContent, out jo) && urlContent.Contains("success"))
                    {
                        ParseUser(user, jo);
                        // The plain password is kept on the returned user, and RefreshCurrentUser
                        // copies it onto each refreshed instance.
                        user.Password = password;
                        return user;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            return null;
        }
        /// <summary>
        /// Copies the fields of the reply's data object onto u. Any missing key or unparsable value
        /// stops the copy and is rethrown as SignInBaseException with a localized network message,
        /// leaving u partly filled.
        /// </summary>
        private void ParseUser(CLUser u, JObject o)
        {
            try
            {
                JToken dt = o[RemoteResultDataKey];
                u.NickName = (string)dt["nickname"];
                u.RealName = (string)dt["realname"];
                // userid and IsVIP are read as strings and then parsed, so values such as "123"
                // and "True" are expected.
                u.UserId = long.Parse((string)dt["userid"]);
                u.IsVIP = bool.Parse((string)dt["IsVIP"]);
                u.SmsMailCharge = dt["charge"].Value<decimal>();
                u.CompanyCharge = dt["CompanyCharge"].Value<decimal>();
                u.RechargeUrl = (string)dt["RechargeUrl"];
                u.CreditLimit = dt["CreditLimit"].Value<decimal>();
                u.CostCreditLimit = dt["CostCreditLimit"].Value<decimal>();
                u.Email = (string)dt["email"];
                u.Mobile = (string)dt["mobile"];
                u.SMSCount = dt["SMSCount"].Value<int>();
                u.EDMCount = dt["EDMCount"].Value<int>();
		u.LogoUrl = dt["LogoUrl"].Value<string>();
                u.CompanyId = dt["CompanyId"].Value<long>();
		// Logo dates are read only when a logo URL is present. The mobile-visibility flag is read
		// only for a positive CompanyId, so those keys may be absent otherwise.
		if(!string.IsNullOrEmpty(u.LogoUrl))
                {
                    u.StartLogoDate = dt["StartLogoDate"].Value<DateTime?>();
                    u.EndLogoDate = dt["EndLogoDate"].Value<DateTime?>();
                }
                if (u.CompanyId > 0)
                {
                    u.InvisibleFullMobile = dt["LimitSeeFullMobile"].Value<bool>();
                }
                // Searches the serialized data text for the key name before indexing it. The value
                // is itself a JSON string, deserialized a second time into the permission list; an
                // empty string leaves UserPermissions unchanged.
                if (dt.ToString().Contains("UserPermissions"))
                {
                    string userPermissionStr = dt["UserPermissions"].Value<string>();
                    if (!string.IsNullOrEmpty(userPermissionStr))
                    {
                        List<UserPermission> ups = JsonConvert.DeserializeObject<List<UserPermission>>(userPermissionStr);
                        u.UserPermissions = ups;
                    }
                }
                double loginTimeoutHours;
                // A numeric string such as "8" gives 8 hours. A missing key, or a value
                // double.TryParse rejects, falls back to
                // Builtin.ReleaseDefaultUserLoginTimeoutHours.
                if (dt.ToString().Contains("UserTimeOut") && double.TryParse(dt["UserTimeOut"].Value<string>(), out loginTimeoutHours))
                {
                    u.LoginTimeoutHours = loginTimeoutHours;
                }
                else
                {
                    u.LoginTimeoutHours = Builtin.ReleaseDefaultUserLoginTimeoutHours;
                }
            }
            catch (Exception ex)
            {
                throw new SignInBaseException(SR.GetResource("获取用户信息失败，请检查网络环境！"), ex);
            }
        }
        /// <summary>
        /// 刷新用户信息
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public CLUser RefreshCurrentUser(CLUser user)
        {
            // Uses the tokens already held by user, so no new authorization takes place. A reply
            // that is not JSON throws, with the raw text as the message.
            string urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri
                        (
                        OAuthBase.BuildUri("/user/RefreshUserInfoHandler.ashx"), HttpMethod.GET,
                        user.AccessToken, user.AccessTokenSecret
                        ));
            JObject jo;
            if (JsonExt.TryParse(urlContent, out jo))
            {
                // A fresh instance is filled, so the caller's object stays untouched. If the reply
                // lacks the success key, the original user is returned as is rather than a partly
                // parsed one.
                CLUser u_new = new CLUser();
                u_new.AccessToken = user.AccessToken;
                u_new.AccessTokenSecret = user.AccessTokenSecret;
                if (urlContent.Contains(RemoteResultSuccessKey))
                {
                    // Exceptions from ParseUser are not caught here and propagate to the caller.
                    ParseUser(u_new, jo);
                    u_new.Password = user.Password;
                    return u_new;
                }
                else
                {
                    return user;
                }
            }
            else
            {
                throw new SignInBaseException(urlContent);
            }
        }


        /// <summary>
        /// 根据登录名和密码获取用户信息
        /// </summary>
        /// <param name="userName">登录名</param>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public CLUser GetUserByLoginIdAndPassword(string userName, string password, out string errMessage)
        {
            // Unlike the other overload, nothing here is caught, so network exceptions propagate.
            // Missing tokens and non-JSON replies return null with errMessage set, and a non-zero
            // authorize code throws.
            errMessage = "";
            ShowProgress(0, SR.GetResource("正在请求授权信息..."), true);
            string urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildRequestTokenUri());
            Dictionary<string, string> dict = HYOAuth.Result2Dict(urlContent);
            if (!dict.ContainsKey(OAuthKey.Token) || !dict.ContainsKey(OAuthKey.TokenSecret))
            {
                errMessage = SR.GetResource("请求授权信息失败，请检查网络连接是否正常！");
                return null;
            }
            string token = dict[OAuthKey.Token];
            string tokenSecret = dict[OAuthKey.TokenSecret];

            ShowProgress(0, SR.GetResource("正在验证账号密码..."), true);
            KeyValuePair<string, string>[] param = new KeyValuePair<string, string>[] {
                    new KeyValuePair<string, string>("username",userName),
                    new KeyValuePair<string, string>("password",password),
                    new KeyValuePair<string, string>(OAuthKey.Token,token)
                };
            // authorizeNew.aspx is read as JSON carrying a numeric code, not with Result2Dict as
            // authorize.aspx is. A body that is not JSON is handed back verbatim as the error
            // message.
            urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/oauth/authorizeNew.aspx"), SignIn.Common.Enums.HttpMethod.POST, param);
            JObject jo;
            if (!JsonExt.TryParse(urlContent, out jo))
            {
                errMessage = urlContent;
                return null;
            }
            // Code 0 means data holds the verifier. Any other code throws BadUserStatusException
            // carrying the code as text; for -1, data is also deserialized into a CallbackUri for
            // the exception.
            long code = jo["code"].Value<long>();
            if (code == 0)
            {
                string verifierStr = jo["data"].Value<string>();
                ShowProgress(0, SR.GetResource("正在获取访问授权信息..."), true);
                verifierStr = HttpUtility.UrlDecode(verifierStr);
                urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildAccessTokenUri(token, tokenSecret, verifierStr));
                dict = HYOAuth.Result2Dict(urlContent);
                if (!dict.ContainsKey(OAuthKey.Token) || !dict.ContainsKey(OAuthKey.TokenSecret))
                {
                    errMessage = SR.GetResource("获取访问授权信息失败，请检查网络连接是否正常！");
                    return null;
                }
                string accessToken = dict[OAuthKey.Token];
                string accessTokenSecret = dict[OAuthKey.TokenSecret];
                ShowProgress(0, SR.GetResource("正在刷新用户信息..."), true);
                CLUser user = new CLUser();
                user.AccessToken = accessToken;
                user.AccessTokenSecret = accessTokenSecret;
                urlContent = HttpHelper.GetUrlContent(OAuthBase.BuildServiceCallUri
                    (
                    OAuthBase.BuildUri("/user/RefreshUserInfoHandler.ashx"), HttpMethod.GET,
                    accessToken, accessTokenSecret
                    ));
                JObject jo2;//有些操作返回的不是JSON，这里如果不是JSON则直接返回
                if (JsonExt.TryParse(urlContent, out jo2))
                {
                    // The text check runs first, so the success key is indexed only when its name
                    // appears in the reply. A false flag copies data.error into errMessage after
                    // the localized prefix.
                    if (urlContent.Contains(RemoteResultSuccessKey) && jo2[RemoteResultSuccessKey].Value<bool>())
                    {
                        ParseUser(user, jo2);
                        user.Password = password;
                        return user;
                    }
					else
                    {
                        errMessage = SR.GetResource("服务器返回错误：")+jo2[RemoteResultDataKey][RemoteResultErrorKey].Value<string>();
                    }
                }
                else
                {
                    errMessage = urlContent;
                    return null;
                }
            }
            else
            {
                CallbackUri cu = null;
                if (code == -1)
                {
                    cu = JsonConvert.DeserializeObject<CallbackUri>(jo["data"].ToString());
                }
                // Concatenating with "" turns a missing message token into an empty string rather
                // than null.
                throw new BadUserStatusException(userName, code.ToString(),
                    jo["message"] + "", cu);
            }
            // Reached only when the user-info reply was JSON but not successful, so errMessage
            // holds the server's error text.
            return null;
        }
    }
}
