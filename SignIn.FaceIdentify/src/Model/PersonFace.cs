namespace SignIn.FaceIdentify.Model
{
    /// <summary>
    /// 人员面部信息
    /// </summary>
    public class PersonFace
    {
        /// <summary>
        /// 人员Id
        /// </summary>
        public string PersonId { get; set; }

        /// <summary>
        /// 人员头像图片
        /// 网络路径
        /// </summary>
        public string PersonFaceImg { get; set; }
    }
}
