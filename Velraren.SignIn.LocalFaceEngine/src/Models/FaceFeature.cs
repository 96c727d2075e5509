namespace Velraren.SignIn.LocalFaceEngine.Models
{
    /// <summary>
    /// 人脸特征信息
    /// </summary>
    class FaceFeature
    {
        /// <summary>
        /// 人脸
        /// </summary>
        public Face Face { get; set; }

        /// <summary>
        /// 人脸特征，已加密的Base64字符串，用人脸SDK进行解析。
        /// </summary>
        public string FeatureBase64String { get; set; }

        /// <summary>
        /// 人脸特征字节数组的长度
        /// </summary>
        public int FeatureSize { get; set; }

        /// <summary>
        /// 人脸特征，字节数组数据,用人脸SDK进行解析处理
        /// </summary>
        public byte[] Feature { get; set; }
    }

}
