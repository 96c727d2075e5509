using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Velraren.SignIn.LocalFaceEngine.Models
{
    /// <summary>
    /// 人员
    /// </summary>
    [Serializable]
    [DataContract]
    public class Person
    {
        /// <summary>
        /// 人员编码
        /// </summary>
        [DataMember]
        public string PersonId { get; set; }

        /// <summary>
        /// GroupId and PersonId together identify a person. The same PersonId can exist in
        /// different groups.
        /// </summary>
        [DataMember]
        public string GroupId { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 人脸
        /// </summary>
        [DataMember]
        public Face Face { get; set; }

        /// <summary>
        /// 人脸特征，已加密的Base64字符串，用人脸SDK进行解析。
        /// </summary>
        [DataMember]
        public string FaceFeatureBase64String { get; set; }

        /// <summary>
        /// 附加信息,Json格式:
        /// Key-Value
        /// </summary>
        [DataMember]
        public string Tag { get; set; }
    }
}
