using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SignIn.ExternalScreen.Services
{
    /// <summary>
    /// 卡片显示的信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class CardViewJoin
    {
        /// <summary>
        /// 头像内容
        /// </summary>
        [DataMember]
        public string AvatarPath { get; set; }
        /// <summary>
        /// 签到次数
        /// </summary>
        [DataMember]
        public int SignInCount { get; set; }
        /// <summary>
        /// 签到点签到人数
        /// </summary>
        [DataMember]
        public int SpotJoinCount { get; set; }
        /// <summary>
        /// 显示的字段
        /// </summary>
        [DataMember]
        public List<ViewFieldInfo> FieldInfos { get; set; }
    }
}
