namespace SignIn.FaceIdentify.Model
{
    /// <summary>
    /// 人员面部识别的候选人
    /// </summary>
    public class Candidate
    {
        /// <summary>
        /// PersonId
        /// </summary>
        public string PersonId { get; set; }

        /// <summary>
        /// 置信度
        /// </summary>
        public double Confidence { get; set; }

        /// <summary>
        /// 待识别人脸Id
        /// </summary>
        public string FaceId { get; set; }
    }
}
