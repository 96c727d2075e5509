namespace SignIn.FaceIdentify.Model.Results
{
    /// <summary>
    /// 方法执行结果
    /// </summary>
    public class ActionResult
    {
        /// <summary>
        /// 执行是否成功
        /// true:成功 
        /// false:失败
        /// </summary>
        public bool IsSuccessed { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 错误代码
        /// 为解偶某第三方人脸识别API
        /// 人脸识别服务直接返回API的错误代码
        /// </summary>
        public ErrorCode ErrorCode { get; set; }
    }
}
