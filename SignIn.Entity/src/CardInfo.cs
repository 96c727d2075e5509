using System;
using System.Runtime.Serialization;

namespace SignIn.Entity
{
    /// <summary>
    /// Data contract of one identity card readout; every field is kept as text exactly as read.
    /// </summary>
    [DataContract, Serializable]
    public class CardInfo
    {
        /// <summary>
        /// The summary comments here sit after the attribute, so they do not attach to the property
        /// as XML documentation.
        /// </summary>
        [DataMember]
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
        [DataMember]
        /// <summary>
        /// 性别
        /// </summary>
        public string Gender { get; set; }
        [DataMember]
        /// <summary>
        /// 民族
        /// </summary>
        public string Folk { get; set; }
        /// <summary>
        /// Kept as a string, so it is never checked or parsed as a date here.
        /// </summary>
        [DataMember]
        /// <summary>
        /// 出生
        /// </summary>
        public string BirthDay { get; set; }
        [DataMember]
        /// <summary>
        /// 身份证号
        /// </summary>
        public string Code { get; set; }
        [DataMember]
        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }
        [DataMember]
        /// <summary>
        /// 签发机关
        /// </summary>
        public string Agency { get; set; }
        /// <summary>
        /// Validity dates stay as read text with no check that the start comes before the end.
        /// </summary>
        [DataMember]
        /// <summary>
        /// 有效期开始时间
        /// </summary>
        public string ExpireStart { get; set; }
        [DataMember]
        /// <summary>
        /// 有效期截至时间
        /// </summary>
        public string ExpireEnd { get; set; }
        [DataMember]
        /// <summary>
        /// 标识
        /// </summary>
        public string UUId { get; set; }
        /// <summary>
        /// Path of the card photo stored on this machine.
        /// </summary>
        [DataMember]
        public string LocalPic { get; set; }
    }
}
