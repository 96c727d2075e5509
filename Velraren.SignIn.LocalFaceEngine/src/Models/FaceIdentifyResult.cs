using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Velraren.SignIn.LocalFaceEngine.Models
{
    /// <summary>
    /// 人脸识别结果
    /// </summary>
    [DataContract]
    public class FaceIdentifyResult
    {
        /// <summary>
        /// 待识别的人脸
        /// </summary>
        [DataMember]
        public Face Face { get; set; }

        /// <summary>
        /// 候选人数，按相似度排序
        /// </summary>
        [DataMember]
        public List<Candidate> Candidates { get; set; }

        /// <summary>
        /// 识别用去的毫秒数
        /// </summary>
        [DataMember]
        public long IdentifyMilliseconds { get; set; }
    }
}
