using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using System.Collections.Generic;

namespace SignIn.FaceIdentify.Engines
{
    /// <summary>
    /// 人脸识别结果
    /// </summary>
    public class FaceIdentifyResult
    {
        /// <summary>
        /// 结果类型
        /// </summary>
        public FaceIdentifyResultType ResultType { get; set; }

        /// <summary>
        /// 多个人脸的识别结果
        /// </summary>
        public List<PersonFaceIdentifyResult> Results { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMsg { get; set; }

        /// <summary>
        /// 识别所花的时间
        /// </summary>
        public long IdentifyTimeMs { get; set; }

        /// <summary>
        /// 请求识别所花的时间（包括调用识别接口 + 识别时间)
        /// </summary>
        public long RequestTimeMs { get; set; }
    }
}
