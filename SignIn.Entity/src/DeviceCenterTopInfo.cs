using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// 设备中心着置顶的活动参会人统计信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceCenterTopInfo
    {
        /// <summary>
        /// 活动ID
        /// </summary>
        [DataMember]
        public long EventId { get; set; }
        /// <summary>
        /// 活动标题
        /// </summary>
        [DataMember]
        public string EventTitle { get; set; }
        /// <summary>
        /// 活动的参会人总数
        /// </summary>
        [DataMember]
        public long EventAllJoinCount { get; set; }
        /// <summary>
        /// 活动的已经签到的参会人总数
        /// </summary>
        [DataMember]
        public long EventSignInJoinCount { get; set; }
    }
}
