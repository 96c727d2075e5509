using System;
using System.Runtime.Serialization;

namespace SignIn.ExternalScreen.Services
{
    /// <summary>
    /// 指示与会人员的视图字段信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class ViewFieldInfo
    {
        /// <summary>
        /// 字段名称
        /// </summary>
        [DataMember]
        public string FieldName { get; set; }
        /// <summary>
        /// 字段值
        /// </summary>
        [DataMember]
        public string FieldValue { get; set; }
    }
}
