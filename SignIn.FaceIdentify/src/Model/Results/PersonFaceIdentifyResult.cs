using System.Collections.Generic;

namespace SignIn.FaceIdentify.Model.Results
{
    /// <summary>
    /// 人脸识别结果
    /// </summary>
    public class PersonFaceIdentifyResult
    {
        /// <summary>
        /// 待识别人脸
        /// </summary>
        public FaceInfo Face { get; set; }

        /// <summary>
        /// 待识别人脸申请的最终结果候选人
        /// </summary>
        public List<Candidate> Candidates { get; set; }

        /// <summary>
        /// 识别执行时间
        /// </summary>
        public long IdentifyMilliseconds { get; set; }
    }
}
