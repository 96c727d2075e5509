/*
 * Queries a cloud enterprise-information API, both to search enterprises by name and to fetch
 * invoicing status by taxpayer id, and turns the JSON replies into entity objects with
 * Newtonsoft.Json. Each public method checks its input, a private builder puts the argument into a
 * parameter dictionary and the apicode header, and sendPost performs the HTTP exchange. sendPost
 * sends the parameters as a URL query for GET or as a form body for POST, using the shared
 * BuildQuery and BuildHeader helpers. Empty input or an empty reply yields null rather than an
 * object.
 */
using Newtonsoft.Json;
using SignIn.Entity.Yongyou;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace SignIn.Framework.Helper
{
    public static class YongyouApiHelper
    {
        /// <summary>
        /// Read once, when the type is first used, from the YongyouApiCode appSetting; when that
        /// key is absent the fixed literal is used, and every request sends this value as its
        /// apicode header.
        /// </summary>
        public static readonly string ApiCode = System.Configuration.ConfigurationManager.AppSettings["YongyouApiCode"]  ?? "YOUR_API_CODE";

        /// <summary>
        /// Returns null for a null or empty name and for an empty reply; otherwise the whole reply
        /// is deserialized, so the caller must check the response's own success flag. Errors thrown
        /// by the GET request, such as the WebException from a non-success status, are not caught
        /// here.
        /// </summary>
        public static EnterpriseApiResponse SearchEnterpriseInfos(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            string val = YongyouApiHelper.SearchEnterpriseByName(name);
            if (!string.IsNullOrEmpty(val))
            {
                return JsonConvert.DeserializeObject<EnterpriseApiResponse>(val);
            }
            return null;
        }

        /// <summary>
        /// The name goes through the GET branch as the keyword query parameter, e.g. name "a b" is
        /// requested as "...enterpriseSearchByName?keyword=a+b".
        /// </summary>
        private static string SearchEnterpriseByName(string name)
        {
            string url = "https://api.yonyoucloud.com/apis/dst/enterpriseTicketQuery/enterpriseSearchByName";
            string method = "GET";
            IDictionary<string, string> bodyParams = new Dictionary<string, string>();
            bodyParams.Add("keyword", name);
            IDictionary<string, string> headerParams = new Dictionary<string, string>();
            headerParams.Add("apicode", ApiCode);
            return sendPost(url, bodyParams, headerParams, method);
        }
        #region 根据企业纳税人识别号查询开票状态

        /// <summary>
        /// Same contract as SearchEnterpriseInfos: null for an empty id or an empty reply,
        /// otherwise the deserialized ticket information.
        /// </summary>
        public static EnterpriseTicketInfo GetEnterpriseTicketById(string ticketId)
        {
            if (!string.IsNullOrEmpty(ticketId))
            {
                string val = YongyouApiHelper.SearchEnterpriseTicketInfo(ticketId);
                if (!string.IsNullOrEmpty(val))
                {
                    return JsonConvert.DeserializeObject<EnterpriseTicketInfo>(val);
                }
            }

            return null;
        }

        /// <summary>
        /// The id is sent unchanged as the id query parameter of a GET request carrying the apicode
        /// header.
        /// </summary>
        private static string SearchEnterpriseTicketInfo(string ticketId)
        {
            string url = "https://api.yonyoucloud.com/apis/dst/enterpriseTicketQuery/enterpriseTicketInfo";
            string method = "GET";
            IDictionary<string, string> bodyParams = new Dictionary<string, string>();
            bodyParams.Add("id", ticketId);
            IDictionary<string, string> headerParams = new Dictionary<string, string>();
            headerParams.Add("apicode", ApiCode);
            return sendPost(url, bodyParams, headerParams, method);
        }
        #endregion

        #region HTTP POST方式请求数据
        /// <summary>
        /// HTTP POST方式请求数据
        /// </summary>
        /// <param name="url">URL.</param>
        /// <param name="bodyParams">POST的数据</param>
        /// <param name="headerParams">请求头数据</param>
        /// <param name="method">POST OR GET .</param>
        /// <returns></returns>
        private static string sendPost(string url, IDictionary<string, string> bodyParams, IDictionary<string, string> headerParams, string method)
        {
            // The method string is compared after ToLower, so "POST" and "Post" also take this
            // branch; every other value, including "GET", takes the query-string branch.
            if (method.ToLower() == "post")
            {
                HttpWebRequest req = null;
                HttpWebResponse rsp = null;
                System.IO.Stream reqStream = null;
                try
                {
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = method;
                    req.KeepAlive = false;
                    // Each POST uses HTTP/1.0 without keep-alive, and the 5000 ms Timeout bounds
                    // the GetRequestStream and GetResponse calls.
                    req.ProtocolVersion = HttpVersion.Version10;
                    req.Timeout = 5000;
                    req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                    BuildHeader(headerParams, req);
                    // The body has the same "k=v&k=v" form as a GET query, UTF-8 encoded to match
                    // the declared content type.
                    byte[] postData = Encoding.UTF8.GetBytes(BuildQuery(bodyParams, "utf8"));
                    reqStream = req.GetRequestStream();
                    reqStream.Write(postData, 0, postData.Length);
                    rsp = (HttpWebResponse)req.GetResponse();
                    // The reply is decoded with the charset the server reports, and
                    // GetResponseAsString closes the response after reading it.
                    Encoding encoding = Encoding.GetEncoding(rsp.CharacterSet);
                    return GetResponseAsString(rsp, encoding);
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
                finally
                {
                    if (reqStream != null)
                        reqStream.Close();
                    if (rsp != null)
                        rsp.Close();
                }
            }
            else
            {
                // The URL has no query of its own, so the parameters follow a single "?"; an empty
                // dictionary leaves a bare trailing "?".
                url = url + "?" + BuildQuery(bodyParams, "utf8");
                HttpWebRequest req = (HttpWebRequest)WebRequest
                    .Create(url);
                req.Method = "GET";
                // Only ReadWriteTimeout is set here, so the 5000 ms limit covers reading the body,
                // while connecting and waiting for the response keep the default Timeout.
                req.ReadWriteTimeout = 5000;
                req.ContentType = "text/html;charset=UTF-8";
                BuildHeader(headerParams, req);
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                // The body is always decoded as UTF-8 here, whatever charset the response header
                // names.
                return new StreamReader(rsp.GetResponseStream(), Encoding.GetEncoding("utf-8")).ReadToEnd();
            }
        }

        #endregion

        /// <summary>
        /// Produces "k1=v1&amp;k2=v2" in enumeration order. Entries with a null or empty key are
        /// skipped. The hasEntry flag puts "&amp;" only between entries, so there is none before the first
        /// or after the last. With encode "utf8", the value "a b" becomes "a+b".
        /// </summary>
        private static string BuildQuery(IDictionary<string, string> parameters, string encode)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            bool hasEntry = false;
            using (IEnumerator<KeyValuePair<string, string>> enumerator = parameters.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string key = enumerator.Current.Key;
                    string value = enumerator.Current.Value;
                    if (!string.IsNullOrEmpty(key))
                    {
                        if (hasEntry)
                        {
                            stringBuilder.Append("&");
                        }
                        stringBuilder.Append(key);
                        stringBuilder.Append("=");
                        // "gb2312" and "utf8" are the two encodings honoured; any other encode
                        // value appends values without URL-encoding.
                        if (encode == "gb2312")
                        {
                            stringBuilder.Append(HttpUtility.UrlEncode(value, System.Text.Encoding.GetEncoding("gb2312")));
                        }
                        else if (encode == "utf8")
                        {
                            stringBuilder.Append(HttpUtility.UrlEncode(value, System.Text.Encoding.UTF8));
                        }
                        else
                        {
                            stringBuilder.Append(value);
                        }
                        hasEntry = true;
                    }
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Copies each pair into req.Headers in enumeration order; a key that
        /// WebHeaderCollection.Add rejects, such as a restricted header, makes it throw.
        /// </summary>
        private static void BuildHeader(IDictionary<string, string> headerParams, HttpWebRequest req)
        {
            using (IEnumerator<KeyValuePair<string, string>> enumerator = headerParams.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string key = enumerator.Current.Key;
                    string value = enumerator.Current.Value;
                    req.Headers.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Reads the whole body into one string, then closes the reader, the stream and the
        /// response in finally, so the response is released even when reading throws.
        /// </summary>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            System.IO.Stream stream = null;
            StreamReader streamReader = null;
            string result;
            try
            {
                stream = rsp.GetResponseStream();
                streamReader = new StreamReader(stream, encoding);
                result = streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
                if (rsp != null)
                {
                    rsp.Close();
                }
            }
            return result;
        }
    }
}
