using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Velraren.SignIn.LocalFaceEngine.Models
{
    /// <summary>
    /// 人脸
    /// </summary>
    [Serializable]
    [DataContract]
    public class Face
    {
        /// <summary>
        /// 人脸编码
        /// </summary>
        [DataMember]
        public string FaceId { get; set; }

        /// <summary>
        /// 人脸特征，已加密的Base64字符串，用人脸SDK进行解析。
        /// </summary>
        [DataMember]
        public string FaceFeatureBase64String { get; set; }


        /// <summary>
        /// 矩形框图
        /// </summary>
        [DataMember]
        public Rectangle Rectangle { get; set; }
    }
}
