/*
 * Maps the JSON returned by an enterprise search service. EnterpriseApiResponse carries the
 * success flag, error code and message; its Data holds the counts for the query, and Data's Items
 * lists the EnterpriseInfo matches. JsonProperty binds each property to its lowercase JSON key, so
 * C# names can change without affecting parsing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SignIn.Entity.Yongyou
{
    /// <summary>
    /// Represents one enterprise match. Every field, the establishment date included, is kept as
    /// the raw string from the JSON.
    /// </summary>
    public class EnterpriseInfo
    {
        /// <summary>
        /// 企业名
        /// </summary>
        [JsonProperty(PropertyName = "entname")]
        public string EntName { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// 法人
        /// </summary>
        [JsonProperty(PropertyName = "legalname")]
        public string LegalName { get; set; }

        /// <summary>
        /// 成立日期
        /// </summary>
        [JsonProperty(PropertyName = "esdate")]
        public string EsDate { get; set; }
    }

    /// <summary>
    /// Read IsSuccessed and ErrorCode before Data: if the reply has no data key, Data stays null.
    /// </summary>
    public class EnterpriseApiResponse
    {
        /// <summary>
        /// 状态码
        /// </summary>
        [JsonProperty(PropertyName = "error_code")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 成功标记
        /// </summary>
        [JsonProperty(PropertyName = "success")]
        public bool IsSuccessed { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public EnterpriseApiResponseData Data { get; set; }
    }

    /// <summary>
    /// SearchTime is a double holding seconds, while the three counts are long. Items is null when
    /// the reply omits the items key.
    /// </summary>
    public class EnterpriseApiResponseData
    {
        /// <summary>
        /// 搜索时间（S）
        /// </summary>
        [JsonProperty(PropertyName = "searchtime")]
        public double SearchTime { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        [JsonProperty(PropertyName = "total")]
        public long Total { get; set; }

        /// <summary>
        /// 当前已返回多少条
        /// </summary>
        [JsonProperty(PropertyName = "num")]
        public long Num { get; set; }

        /// <summary>
        /// 通过API能访问到的总数
        /// </summary>
        [JsonProperty(PropertyName = "viewtotal")]
        public long ViewTotal { get; set; }

        /// <summary>
        /// 数据列表
        /// </summary>
        [JsonProperty(PropertyName = "items")]
        public List<EnterpriseInfo> Items { get; set; }
    }
}
