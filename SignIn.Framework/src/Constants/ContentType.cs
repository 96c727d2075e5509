namespace SignIn.Framework.Constants
{
    /// <summary>
    /// MIME type values for HTTP request and response Content-Type headers.
    /// </summary>
    public static class ContentType
    {
        /// <summary>
        /// gzip
        /// </summary>
        public const string Gzip = "application/x-gzip";
        /// <summary>
        /// 数据类型是Json
        /// </summary>
        public const string Json = "application/json";
        /// <summary>
        /// 数据类型Form提交的表单
        /// </summary>
        public const string Form = "application/x-www-form-urlencoded";
    }
}
