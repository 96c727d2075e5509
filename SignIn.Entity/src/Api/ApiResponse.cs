/*
 * Generic response envelope pairing a result code and message with a typed payload and a total
 * count, each written under a lower-case JSON name.
 */
using Newtonsoft.Json;
using SignIn.Common.Enums;

namespace SignIn.Entity.Api
{
    public class ApiResponse<T>
    {

        public ApiResponse()
        {
            // Code starts as Success until a caller sets it otherwise.
            this.Code = ApiResultCode.Success;
        }
        /// <summary>
        /// 结果代码
        /// </summary>
        [JsonProperty("code")]
        public ApiResultCode Code { get; set; }


        /// <summary>
        /// 消息内容
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// 数据内容
        /// </summary>
        [JsonProperty("data")]
        public T Data { get; set; }

        [JsonProperty("total")]
        public long Total { get; set; }
    }
}
