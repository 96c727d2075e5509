using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using SignIn.Common.Attributes;

namespace SignIn.Entity
{
    /// <summary>
    /// 微信门禁签到
    /// </summary>
    [DataContract]
    [Serializable]
    [JsonObject(MemberSerialization.OptOut)]
    public class WxSignInSpot
    {
        /// <summary>
        /// 微信门禁签到ID
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public long WXSignId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public string Title { get; set; }

        /// <summary>
        /// 所选场次状态
        /// </summary>
        [TargetVersion("5.x")]
        [DataMember]
        public bool IsChose { get; set; }
    }
}
