/*
 * Sends HTTP requests to a face service at a fixed localhost base address and turns the JSON
 * replies into objects. GET calls build a query string from key/value pairs and parse the reply
 * with DataContractJsonSerializer. POST calls serialize an object as the JSON body, with
 * JavaScriptSerializer by default or with DataContract on request, and parse the reply the same
 * way. The private GetRequest makes the raw request and can also write form-style or raw JSON
 * bodies for POST.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace Velraren.SignIn.LocalFaceEngine
{
    static class LocalFaceServiceHttpHelper
    {
        const string BaseUri = @"http://localhost:51985/faceservice/";
        const string BaseUriByFiddler = @"http://localhost.fiddler:51985/faceservice/";

        #region Privates

        private static string GetFullUrl(string partUrl)
        {
            // Leading slashes are dropped, so "/identify" and "identify" both become BaseUri +
            // "identify".
            var formatPartUrl = partUrl.TrimStart('/');
            return BaseUri + formatPartUrl;
        }

        #endregion

        #region API方法

        public static T GetRequest<T>(string partUrl, params KeyValuePair<string, string>[] pairs)
        {
            var url = new StringBuilder();
            url.Append(GetFullUrl(partUrl));
            if (pairs != null && pairs.Any())
            {
                // Pairs with empty values are left out, and each added pair ends with "&". For
                // example, (a,"1"),(b,"") gives "?a=1&", and if every value is empty only "?" is
                // appended.
                url. Append("?");
                foreach(var p in pairs)
                {
                    if(!string.IsNullOrEmpty(p.Value))
                    {
                        url.Append(p.Key + "=" + HttpUtility.UrlEncode(p.Value)+"&");
                    }
                }
            }
            // The pairs are passed on only for the content-type choice; a GET writes no body.
            var returnString = GetRequest(new Uri(url.ToString()), HttpMethod.Get, pairs);
            return DataContractDeserialize<T>(returnString);
        }

        public static T DataContractDeserialize<T>(string json)
        {
            // Reads the UTF-8 bytes of the reply against T's data contract.
            var serializer = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                T model = (T)serializer.ReadObject(ms);
                ms.Close();
                return model;
            }
        }

        public static T JsonDeserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string DataContractSerialize<T>(T obj)
        {
            // Uses the runtime type of obj rather than T, so a derived object is written with all
            // of its own contract members.
            var serializer = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        private static string GetRequest(Uri url, HttpMethod method, params KeyValuePair<string, string>[] pairs)
        {
            var encoding = Encoding.UTF8;
            var httpRequest = (HttpWebRequest)WebRequest.Create(url);
            httpRequest.Proxy = WebRequest.GetSystemWebProxy();
            string dataformat = "application/x-www-form-urlencoded";
            if (pairs != null)
            {
                // An empty key or the key "requestjson" marks the body as raw JSON instead of form
                // data.
                if (pairs.Any(x=> string.IsNullOrEmpty(x.Key)|| x.Key.Equals("requestjson")))
                {
                    dataformat = "application/json";
                }
            }
            httpRequest.ContentType = dataformat ;
            httpRequest.Method = method.ToString();
            httpRequest.Timeout = 60000;// 60s
            // POST bodies are written pair by pair. A non-empty key writes its URL-encoded name
            // and "=", with "&" in front once any value has been written, and its value is then
            // URL-encoded. A value with an empty key is written as it is. Example: (a,"1"),(b,"x
            // y") gives a=1&b=x+y, and ("",json) sends the JSON text unchanged.
            if (method == HttpMethod.Post && pairs.Length > 0)
            {
                string str = "";
                using (var serStream = httpRequest.GetRequestStream())
                {
                    foreach (var param in pairs)
                    {
                        bool sign = false;
                        if (!string.IsNullOrEmpty(param.Key))
                        {
                            byte[] bytes = encoding.GetBytes(str + HttpUtility.UrlEncode(param.Key) + "=");
                            serStream.Write(bytes, 0, bytes.Length);
                            sign = true;
                        }
                        if (!string.IsNullOrEmpty(param.Value))
                        {
                            byte[] bytes = encoding.GetBytes(sign ? HttpUtility.UrlEncode(param.Value) : param.Value);
                            serStream.Write(bytes, 0, bytes.Length);
                            if (str == "") str = "&";
                        }
                    }
                }
            }
            // GetResponse throws WebException for error status codes, so only successful replies
            // are read here.
            using (var response = (HttpWebResponse)httpRequest.GetResponse())
            {
                using (var resStream = response.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(resStream, encoding))
                    {
                        return streamReader.ReadToEnd();
                    }
                }
            }

        }

        public static T PostRequest<T>(string partUrl, object data, bool javascriptSerialize = true)
        {
            var url = GetFullUrl(partUrl);
            var webRequest = WebRequest.Create(url);
            // Sends the current user's default credentials, and the request times out after 50
            // seconds.
            webRequest.Credentials = CredentialCache.DefaultCredentials;
            webRequest.Timeout = 50000;
            webRequest.Method = HttpMethod.Post.ToString();
            webRequest.ContentType = "application/json; charset=utf-8";
            var encoding = Encoding.UTF8;
            // With null data no body is written, and the POST goes out empty.
            if (data != null)
            {
                using (var serStream = webRequest.GetRequestStream())
                {
                    byte[] buffer;
                    if (javascriptSerialize)
                    {
                        //采用DataContract序列化引起Json.Net反序列化时InvalidOperationException异常？采用JavaScriptSerializer
                        var sb = new StringBuilder();
                        // MaxJsonLength is 1024000 × 100 = 102,400,000 characters, well above the
                        // serializer's default limit.
                        var javaScriptSerializer = new JavaScriptSerializer() { MaxJsonLength = 1024000 * 100 };
                        javaScriptSerializer.Serialize(data, sb);
                        buffer = encoding.GetBytes(sb.ToString());
                    }
                    else
                    {
                        var strdata = DataContractSerialize(data);
                        buffer = encoding.GetBytes(strdata);
                    }
                    serStream.Write(buffer, 0, buffer.Length);
                    serStream.Close();
                }
            }

            using (var responsei = webRequest.GetResponse() as HttpWebResponse)
            {
                if (responsei != null)
                {
                    var returnCode = responsei.StatusCode;
                    // The reply is parsed when the status is 200 or it declares a positive length.
                    // An empty body or any other case returns default(T), which is null for
                    // reference types.
                    if (returnCode.Equals(HttpStatusCode.OK) || responsei.ContentLength > 0)
                    {
                        using (var responseStreami = responsei.GetResponseStream())
                        {
                            var reader = new StreamReader(responseStreami, encoding);
                            var responseText = reader.ReadToEnd();
                            if (!string.IsNullOrEmpty(responseText))
                            {
                                return DataContractDeserialize<T>(responseText);
                            }
                        }
                    }
                }
            }
            return default(T);
        }
        #endregion
    }
}
