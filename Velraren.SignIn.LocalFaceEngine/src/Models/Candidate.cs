using System.Runtime.Serialization;

namespace Velraren.SignIn.LocalFaceEngine.Models
{
    /// <summary>
    /// 候选人
    /// </summary>
    [DataContract]
    public class Candidate
    {
        /// <summary>
        /// 人员Id
        /// </summary>
        [DataMember]
        public string PersonId { get; set; }

        /// <summary>
        /// 置信度
        /// </summary>
        [DataMember]
        public double Confidence { get; set; }

        /// <summary>
        /// 匹配的人脸Id
        /// </summary>
        [DataMember]
        public string FaceId { get; set; }
    }
}
