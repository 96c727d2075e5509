/*
 * Extension methods that unwrap the server's JSON envelope. The reply must parse as an object
 * whose code is 0, or a SignInBaseException is thrown with the raw text or the server's message.
 * Its data member can then be returned as JSON text or deserialized to a type, and its total
 * member read as a number. Each helper parses the string again.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;

namespace SignIn.Remote
{
    public static class ResponeHelper
    {
        /// <summary>
        /// 将服务器返回的数据转换为JObject
        /// </summary>
        /// <param name="response">服务器响应的结果</param>
        /// <returns>JSON对象</returns>
        public static JObject ConvertToJObject(this string response)
        {
            if (!response.TryParse(out JObject responseObj))
            {
                throw new SignInBaseException(response);
            }
            if (responseObj["code"].Value<long>() != 0)
            {
                throw new SignInBaseException(responseObj["message"].Value<string>());
            }
            return responseObj;
        }

        /// <summary>
        /// 获取服务器返回的明细数据
        /// </summary>
        /// <param name="response">服务器响应的结果</param>
        /// <returns>明细数据的JSON字符串</returns>
        public static string GetResponseData(this string response)
        {
            return response.ConvertToJObject()["data"].ToString();
        }

        public static T GetResponseData<T>(this string responseJson)
        {
            // The data member is turned back into text, and that text is then deserialized into T.
            return JsonConvert.DeserializeObject<T>(responseJson.GetResponseData());
        }

        public static long GetResponseTotal(this string response)
        {
            return response.ConvertToJObject()["total"].Value<long>();
        }
    }
}
