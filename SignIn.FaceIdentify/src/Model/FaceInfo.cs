namespace SignIn.FaceIdentify.Model
{
    /// <summary>
    /// 面部信息
    /// </summary>
    public class FaceInfo
    {
        /// <summary>
        /// 面部Id
        /// </summary>
        public string FaceId { get; set; }

        /// <summary>
        /// 面部位置信息
        /// </summary>
        public Rectangle FaceRectangle { get; set; }
    }
}
