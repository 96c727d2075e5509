/*
 * Calls a local HTTP service for the sign-in machine and turns its JSON replies into ActionResult
 * objects. Each public method names an endpoint and its parameters, then goes through
 * ConvertFromUrl. ConvertFromUrl joins the endpoint to the cached base URL, sends the request
 * through HttpHelper and deserializes the reply. The base URL is built on first read unless
 * SetServiceBaseUrl has set it before.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Framework.OAuth;
using System;
using System.Collections.Generic;
using System.Web;

namespace SignIn.Framework.Helper.LanService
{
    public sealed class QDMServiceHelper
    {
        /// <summary>
        ///本机服务地址格式
        /// </summary>
        public const string ServiceBaseUrlFormater = "http://localhost:51885/qd/";

        private static string _baseUrl = null;

        public static string GetServiceBaseUrl
        {
            get
            {
                if (string.IsNullOrEmpty(_baseUrl))
                {
                    // The constant has no {0} placeholder, so Format returns it unchanged and the
                    // user name never appears in the URL, though CurrentUser is still read.
                    _baseUrl = string.Format(ServiceBaseUrlFormater, ApplicationFramework.CurrentUser.UserName);
                }
                return _baseUrl;
            }
        }

        /// <summary>
        /// Setting null or an empty string makes the next read rebuild the default URL.
        /// </summary>
        public static void SetServiceBaseUrl(string url)
        {
            _baseUrl = url;
        }


        private static T ConvertFromUrl<T>(string partUrl, HttpMethod method, KeyValuePair<string, string>[] pairs)
        {
            T item = default(T);
            string url = string.Format("{0}{1}", GetServiceBaseUrl, partUrl);
            string json = null;
            try
            {
                if (method == HttpMethod.GET)
                {
                    if (pairs != null)
                    {
                        url += "?";
                        foreach (var pair in pairs)
                        {
                            // Null or empty values are left out, and each kept pair ends with '&',
                            // so data=abc with an empty type gives ?data=abc&.
                            if (!string.IsNullOrEmpty(pair.Value))
                            {
                                url += string.Format("{0}={1}&", pair.Key, System.Web.HttpUtility.UrlEncode(pair.Value));
                            }
                        }
                    }
                    json = HttpHelper.GetUrlContent(new Uri(url), method, pairs);

                }
                else
                {
                    json = HttpHelper.GetUrlContent(new Uri(url), method, pairs);

                }

                item = JSONHelper.Deserialize<T>(json);

            }
            catch (Exception ex)
            {
                // Any failure, from a malformed URI to unreadable JSON, is logged, and default(T)
                // is returned instead, which is null for ActionResult.
                Logger.Error(ex);
            }
            return item;
        }


        public static ActionResult SendCmd(string cmd)
        {
            var pairs = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("cmd",cmd),
            };

            return ConvertFromUrl<ActionResult>("signmachinesendcmd", HttpMethod.GET, pairs);
        }

        public static ActionResult MatchWorkStateSignInInput()
        {
            return ConvertFromUrl<ActionResult>("signmachinematchworkstate", HttpMethod.GET, null);
        }

        public static ActionResult SendSignInData(string data, string type)
        {
            var pairs = new KeyValuePair<string, string>[]
            {
                new KeyValuePair<string, string>("data",data),
                new KeyValuePair<string, string>("type",type)
            };

            return ConvertFromUrl<ActionResult>("signmachinesendsignindata", HttpMethod.GET, pairs);
        }
    }
}
