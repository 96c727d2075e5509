using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 微站点数据类
    /// </summary>
    [DataContract]
    public class MicroStationInfo
    {
        /// <summary>
        /// 微站点可读名称
        /// </summary>
        [DataMember]
        public string ReadableSiteName { get; set; }
        /// <summary>
        /// 微站点ID
        /// </summary>
        [DataMember]
        public long SiteId { get; set; }
        /// <summary>
        /// 微站点URL
        /// </summary>
        [DataMember]
        public string SiteUrl { get; set; }
    }
}
