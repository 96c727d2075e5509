/*
 * Fetches JSON from remote endpoints and turns it into typed objects, handling failures
 * internally. GetEntityFromRemote expects a wrapper reply with a success flag and a data field,
 * and reports errors through an out string. GetDataFromRemote and PostContent sign relative URLs
 * with the current user's access token and secret and deserialize the whole body. On any caught
 * failure each method returns default(TResult), so callers must treat that value as failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Framework;
using SignIn.Framework.OAuth;
using System.Net;

namespace SignIn.Remote
{
    public class BaseRemoteModel
    {
        /// <summary>
        /// Ready-made query pairs that callers can place in the pairs arrays passed to the methods
        /// below.
        /// </summary>
        public static KeyValuePair<string, string> RequestJson = new KeyValuePair<string, string>("requestjson", "true");
        public static KeyValuePair<string, string> FromFormat = new KeyValuePair<string, string>("format", "full");

        /// <summary>
        /// Name of the boolean field that GetEntityFromRemote reads first; overriding this,
        /// RemoteResultDataKey and RemoteResultErrorKey lets a subclass read a service whose
        /// wrapper uses other field names.
        /// </summary>
        public virtual string RemoteResultSuccessKey
        {
            get
            {
                return "success";
            }
        }
        public virtual string RemoteResultDataKey { get { return "data"; } }
        public virtual string RemoteResultErrorKey { get { return "error"; } }

        public virtual TResult GetEntityFromRemote<TResult>(string apiUrl, SignIn.Common.Enums.HttpMethod httpMethod, KeyValuePair<string, string>[] pairs, out string errMessage)
        {
            errMessage = "";
            try
            {
                string jsonContent = HttpHelper.GetUrlContent(OAuthBase.BuildUri(apiUrl), httpMethod, pairs);

                var reply = JObject.Parse(jsonContent);

                // Only a true success flag leads to deserializing the data field, so
                // {"success":true,"data":{...}} yields TResult built from the inner object.
                if (reply[RemoteResultSuccessKey].Value<bool>())
                {
                    return JsonConvert.DeserializeObject<TResult>(reply[RemoteResultDataKey].ToString());
                }
                else
                {
                    // An error reply is expected to look like
                    // {"success":false,"data":{"error":"..."}}; the text is logged and the method
                    // still returns default.
                    errMessage = reply[RemoteResultDataKey][RemoteResultErrorKey].ToString();
                    Common.Logger.Error(new Exception(errMessage));
                }
            }
            catch (WebException wex)
            {
                // Scans every header value of the failed response for the marker and stops at the
                // first match.
                var timeRefused = false;
                if (wex.Response != null)
                {
                    foreach (string key in wex.Response.Headers.AllKeys)
                    {
                        if (wex.Response.Headers[key].Contains("timestamp_refused"))
                        {
                            timeRefused = true;
                            break;
                        }
                    }
                }
                if (timeRefused)
                {
                    // A fixed localized message replaces the exception text when the server
                    // flagged the request's timestamp.
                    errMessage = "您的电脑时间错误，请先进行校对，再使用本软件";
                }
                else
                {
                    // Web errors fall through here without being logged, unlike the general catch
                    // below.
                    errMessage = wex.Message;
                }
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
                errMessage = ex.Message;
            }
            return default(TResult);
        }


        public virtual TResult GetDataFromRemote<TResult>(string apiUrl, SignIn.Common.Enums.HttpMethod httpMethod, KeyValuePair<string, string>[] pairs = null, int timeout=600)
        {
            // A null or empty URL returns default without logging anything.
            if (string.IsNullOrEmpty(apiUrl)) return default(TResult);
            try
            {
                Uri uri = null;
                if (!apiUrl.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase))
                {
                    uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildWUri(apiUrl), Common.Enums.HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);
                }
                else
                {
                    uri = new Uri(apiUrl);
                }
                string jsonContent = HttpHelper.GetUrlContent(uri, httpMethod, timeout);

                return JsonConvert.DeserializeObject<TResult>(jsonContent);
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
            return default(TResult);
        }

        public virtual TResult PostContent<TResult>(string apiUrl, KeyValuePair<string, string>[] pairs, string postContent)
        {
            try
            {
                var uri = OAuthBase.BuildServiceCallUri(OAuthBase.BuildWUri(apiUrl), Common.Enums.HttpMethod.GET, ApplicationFramework.CurrentUser.AccessToken, ApplicationFramework.CurrentUser.AccessTokenSecret, pairs);
                // The postContent string is sent as the request body, and the reply is
                // deserialized whole, with no success wrapper.
                string jsonContent =  HttpHelper.PostUrlContent(uri,null,postContent);
                return JsonConvert.DeserializeObject<TResult>(jsonContent);
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
            return default(TResult);
        }
    }
}
