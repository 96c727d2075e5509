/*
 * Sends HTTP requests with HttpWebRequest and returns response bodies as text, and also builds and
 * opens site addresses. GetUrlContent writes form or JSON pairs into a POST body, while
 * PostUrlContent appends pairs to the query and posts raw content as JSON. Both decode with
 * Builtin.DefaultEncoding and unpack gzip replies. GetKeyValuePair turns an object's properties
 * into the pairs these methods take, and Get31ValidPath builds a sign-on jump address from the
 * current user's id and token via GetUserCookies. OpenUrl launches a browser and DownloadFile
 * saves a remote file to disk.
 */
using SignIn.Common.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.GZip;
using System.Windows.Forms;
using System.Web;
using Microsoft.Win32;
using System.Diagnostics;

namespace SignIn.Framework.OAuth
{
    public static class HttpHelper
    {
        /// <summary>
        /// 调取聚合URL。默认返回UTF8格式编码,10分钟超时时间
        /// </summary>
        /// <param name="url">接口URL</param>
        /// <param name="method">GET/POST</param>
        /// <param name="pairs">方法参数</param>
        public static string GetUrlContent(Uri url, HttpMethod method, params KeyValuePair<string, string>[] pairs)
        {
            // 600 seconds is the ten-minute default; the four-argument overload multiplies it by
            // 1000 into milliseconds.
            return GetUrlContent(url, method, 600, pairs);
        }

        /// <summary>
        /// GET 调取URL（参数已在地址中）
        /// </summary>
        public static string GetUrlContent(Uri url)
        {
            // No pairs are given, so the params array is empty rather than null and nothing is
            // added to the request.
            return GetUrlContent(url, HttpMethod.GET);
        }

        /// <summary>
        /// 调取聚合URL。默认返回UTF8格式编码
        /// </summary>
        /// <param name="url">接口URL</param>
        /// <param name="method">GET/POST</param>
        /// <param name="timeout">超时时间（秒） max 600</param>
        /// <param name="pairs">方法参数</param>
        public static string GetUrlContent(Uri url, HttpMethod method, int timeout, params KeyValuePair<string, string>[] pairs)
        {
            string result;
            var req = (HttpWebRequest)WebRequest.Create(url);
            string strContentType = @"application/x-www-form-urlencoded";
            if (pairs != null)
            {
                // A pair with a null or empty key, or the key requestjson, makes the whole request
                // JSON-typed; only the empty-key case writes its value raw, because then no key is
                // written and keyWritten stays false.
                if (pairs.Any(x => String.IsNullOrEmpty(x.Key) || x.Key.Equals("requestjson")))
                {
                    strContentType = @"application/json";
                }
            }

            req.ContentType = strContentType;
            req.Method = method.ToString();
            // Timeout is in milliseconds: the default 600 seconds becomes 600000.
            req.Timeout = timeout * 1000;

            if (method == HttpMethod.POST)
            {
                // An empty pair list sends a POST with no body written.
                if (pairs.Length > 0)
                {
                    var strMaster = "";
                    // The body must be fully written and this stream closed before GetResponse
                    // sends the request.
                    var reqstream = req.GetRequestStream();
                    foreach (var pair in pairs)
                    {
                        var keyWritten = false;
                        if (!string.IsNullOrEmpty(pair.Key))
                        {
                            // strMaster is empty for the first key and & afterwards, so the
                            // separator precedes every key but the first: keys a then b write a=
                            // and later &b=.
                            var bufferTemp = Builtin.DefaultEncoding.GetBytes(strMaster + HttpUtility.UrlEncode(pair.Key) + @"=");
                            reqstream.Write(bufferTemp, 0, bufferTemp.Length);
                            keyWritten = true;
                            strMaster = "&";
                        }
                        if (!string.IsNullOrEmpty(pair.Value))
                        {
                            // A value after its key is URL-encoded; a value with no key is written
                            // verbatim, so a JSON body passes through unchanged.
                            var buffer =
                                Builtin.DefaultEncoding.GetBytes(keyWritten ? HttpUtility.UrlEncode(pair.Value) : pair.Value);
                            reqstream.Write(buffer, 0, buffer.Length);
                            // The separator is set once a key or value is written, so a pair
                            // with an empty value still adds "&" before the next key. With
                            // pairs a=1 and b=2 the body is "a=1&b=2".
                            if (strMaster == "")
                            {
                                strMaster = "&";
                            }
                        }
                    }
                    reqstream.Close();
                }
            }
            // GetResponse throws WebException on error statuses, so in that case no body is read
            // and nothing is returned.
            var resp = (HttpWebResponse)req.GetResponse();
            Stream respstream = resp.GetResponseStream();
            var encoding = Builtin.DefaultEncoding;
            GZipInputStream gzi = null;
            StreamReader reader;
            // Only an exact application/x-gzip content type is unpacked; a type with a charset
            // suffix, or a plain Content-Encoding of gzip, is read as ordinary text.
            if (resp.ContentType == "application/x-gzip")
            {
                gzi = new GZipInputStream(respstream);
                reader = new StreamReader(gzi, encoding);
            }
            else
            {
                reader = new StreamReader(respstream, encoding);
            }

            result = reader.ReadToEnd();
            // Closing goes from the reader outward: reader, gzip stream, response stream, then the
            // response itself.
            reader.Close();
            if (gzi != null)
            {
                gzi.Close();
            }
            respstream.Close();
            resp.Close();
            
            return result;
        }

        /// <summary>
        /// 调取URL。POST方式
        /// </summary>
        /// <param name="url">接口URL</param>
        /// <param name="pairs">附加参数</param>
        /// <param name="content">提交内容</param>
        public static string PostUrlContent(Uri url, KeyValuePair<string, string>[] pairs, string content)
        {
            // Stays empty when the response offers no stream.
            var result = "";
            if (pairs != null && pairs.Length > 0)
            {
                var sb = new StringBuilder(url.ToString());
                foreach (var pair in pairs)
                {
                    sb.Append(string.Format(@"&{0}={1}", pair.Key, pair.Value));
                }
                url = new Uri(sb.ToString());
            }
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.ContentType = @"application/json";
            req.Method = HttpMethod.POST.ToString();
            // 300000 ms is a five-minute timeout.
            req.Timeout = 300000;

            // Disposing the request stream completes the body before GetResponse is called.
            using (var reqstream = req.GetRequestStream())
            {
                var buffer = Builtin.DefaultEncoding.GetBytes(content);
                reqstream.Write(buffer, 0, buffer.Length);
            }

            var resp = (HttpWebResponse)req.GetResponse();

            var respstream = resp.GetResponseStream();

            if (respstream != null)
            {
                var encoding = Builtin.DefaultEncoding;
                StreamReader reader;
                GZipInputStream gzi = null;
                if (resp.ContentType == "application/x-gzip")
                {
                    gzi = new GZipInputStream(respstream);
                    reader = new StreamReader(gzi, encoding);
                }
                else
                {
                    reader = new StreamReader(respstream, encoding);
                }

                result = reader.ReadToEnd();
                reader.Close();
                if (gzi != null)
                {
                    gzi.Close();
                }
                respstream.Close();

                resp.Close();
            }
            return result;
        }

        /// <summary>
        /// 获取相对地址的绝对地址
        /// </summary>
        /// <param name="start">全路径</param>
        /// <param name="end">相对路径</param>
        /// <returns>全路径</returns>
        public static string CombineUrl(string start, string end)
        {
            // Absolute http or https addresses are returned unchanged.
            if (end.StartsWith("http://") || end.StartsWith("https://"))
            {
                return end;
            }
            if (end.StartsWith("/"))
            {
                var hostEnd = start.IndexOf("/", 8);
                return (hostEnd >= 0 ? start.Substring(0, hostEnd) : start) + end;
            }
            if (end.StartsWith("?"))
            {
                return (start.IndexOf("?")>=0 ? start.Substring(0, start.IndexOf("?")) : start) + end;
            }
            return start.Substring(0, start.LastIndexOf("/") + 1) + end;
        }


        /// <summary>
        /// 登录用户的网站登录凭据（用于打开网站页面时免登录）
        /// </summary>
        public static string GetUserCookies(long userId)
        {
            var user = ApplicationFramework.CurrentUser;
            // Returns empty unless userId matches the signed-in user, so no token is produced for
            // another id.
            if (user == null || user.UserId != userId) return "";
            // The credential is id_token URL-encoded as one value; user 5 with token abc gives
            // 5_abc.
            return HttpUtility.UrlEncode(string.Format("{0}_{1}", userId, user.AccessToken));
        }

        /// <summary>
        /// 经网站登录跳转后打开的页面地址（DefaultConstant.ApiServerGotoUrlFormater，SSO站点）
        /// </summary>
        public static string Get31ValidPath(long userId, long eventId, string path)
        {
            // Format arguments in order are the event id, the encoded credential, the encoded
            // target path and the SSO root with trailing slashes trimmed; a null SsoUri becomes
            // empty.
            return string.Format(Constants.DefaultConstant.ApiServerGotoUrlFormater, eventId, GetUserCookies(userId),
                HttpUtility.UrlEncode(path), (Builtin.Application.SsoUri ?? "").TrimEnd('/'));
        }

        /// <summary>
        /// 对象的公共属性作为提交参数（null 值不提交）
        /// </summary>
        public static KeyValuePair<string, string>[] GetKeyValuePair(object obj)
        {
            // A null object yields an empty array, never null.
            if (obj == null) return new KeyValuePair<string, string>[0];
            // Keeps readable, non-indexed public properties whose values are non-null; DateTime
            // values use the shared date format and all others use invariant culture, so decimals
            // keep a dot separator.
            return obj.GetType().GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p => new { p.Name, Value = p.GetValue(obj, null) })
                .Where(p => p.Value != null)
                .Select(p => new KeyValuePair<string, string>(p.Name, p.Value is DateTime
                    ? ((DateTime)p.Value).ToString(Builtin.DefaultValueConstants.DefaultDateTimeStringFormater)
                    : Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture)))
                .ToArray();
        }

        public static bool OpenUrl(string url)
        {
            try
            {
                // The registered browser command for http is read, and its executable is taken as
                // the text between the first pair of quotes.
                // Without the Windows registry the shell opens the address (xdg-open under Mono).
                if (!Win32.Win32Methods.IsWindows) { Process.Start(url); return true; }
                RegistryKey rk = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command", false);
                if (rk != null)
                {
                    // If the command has no quotes, or the key has no default value, this line
                    // throws and control falls through to the plain Process.Start in the catch.
                    Process.Start(rk.GetValue(null, null).ToString().Split('"')[1], url);
                }
            }
            catch (Exception)
            {
                // The fallback hands the address to the shell; false is returned only when both
                // attempts throw.
                try
                {
                    Process.Start(url);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        public static string DownloadFile(string url, string fileName)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // Redirects are followed and the timeout is ten minutes.
            req.AllowAutoRedirect = true;
            req.Method = "GET";
            req.Timeout = 600000;
            var resp = (HttpWebResponse)req.GetResponse();
            Stream respstream = resp.GetResponseStream();
            new StreamReader(respstream);
            // FileMode.Create overwrites any existing file with this name.
            var fileWrite = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            // Copies in 1 KB chunks until Read returns 0 at the end of the stream.
            var buffer = new byte[1024];
            var length = respstream.Read(buffer, 0, buffer.Length);
            while (length > 0)
            {
                fileWrite.Write(buffer, 0, length);
                length = respstream.Read(buffer, 0, buffer.Length);
            }
            fileWrite.Close();
            respstream.Close();
            resp.Close();
            // A one-second pause follows the close before the given path is returned.
            Thread.Sleep(1000);
            return fileName;
        }
    }
}
