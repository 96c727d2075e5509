/*
 * Holds one enterprise's name, address, and registration and tax identifiers, as read from JSON
 * whose keys are upper case. JsonProperty fixes each key, so property names can change freely.
 */
using Newtonsoft.Json;

namespace SignIn.Entity.Yongyou
{
    /// <summary>
    /// HasUnify stays a string rather than a bool, so the flag text is stored exactly as received
    /// and callers must interpret it.
    /// </summary>
    public class EnterpriseTicketInfo
    {
        #region 属性

        /// <summary>
        /// 企业名
        /// </summary>
        [JsonProperty(PropertyName = "ENTNAME")]
        public string EntName { get; set; }

        /// <summary>
        /// 企业地址
        /// </summary>
        [JsonProperty(PropertyName = "OPLOC")]
        public string EntLocation { get; set; }

        /// <summary>
        /// 信用代码
        /// </summary>
        [JsonProperty(PropertyName = "UNCID")]
        public string Uncid { get; set; }

        /// <summary>
        /// 工商号
        /// </summary>
        [JsonProperty(PropertyName = "GONGSH")]
        public string GongSh { get; set; }

        /// <summary>
        /// 组织代码
        /// </summary>
        [JsonProperty(PropertyName = "ORGCODE")]
        public string OrgCode { get; set; }

        /// <summary>
        /// 纳税人识别号
        /// </summary>
        [JsonProperty(PropertyName = "TAXNUMBER")]
        public string TaxNumber { get; set; }

        /// <summary>
        /// 是否统一社会信用代码
        /// </summary>
        [JsonProperty(PropertyName = "HASUNIFY")]
        public string HasUnify { get; set; }

        #endregion
    }
}
