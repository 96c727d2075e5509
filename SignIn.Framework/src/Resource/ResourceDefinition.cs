/*
 * Holds the key names of application settings, grouped under Application: server base addresses
 * for the API, files and images, app credentials, face recognition service settings, and feature
 * switches. Each constant holds only the key used to look up a value, never the value itself.
 */
namespace SignIn.Framework.Resource
{
    /// <summary>
    /// Nested classes group keys by module, and Application is the only group present.
    /// </summary>
    public static class ResourceDefinition
    {
        /// <summary>
        /// 基础模块资源
        /// </summary>
        public static class Application
        {
            /// <summary>
            /// Each constant's string equals its own name, so renaming a constant without changing
            /// its string keeps lookups on the old key.
            /// </summary>
            public const string AppKey = "AppKey";
            public const string AppSecret = "AppSecret";
            public const string ApiServerBaseUri = "ApiServerBaseUri";
            public const string FileApiServerBaseUri = "FileApiServerBaseUri";
            public const string SmsPriKey = "SmsPriKey";
            public const string YoutuAppId = "YoutuAppId";
            public const string YoutuSecretId = "YoutuSecretId";
            public const string YoutuSecretKey = "YoutuSecretKey";
            public const string YoutuUserId = "YoutuUserId";
            public const string Confidence = "Confidence";
            /// <summary>
            /// IsOpenFaceUpload and IsOpenGateMachine name switch settings; no default value is
            /// defined here.
            /// </summary>
            public const string IsOpenFaceUpload = "IsOpenFaceUpload";
            public const string IsOpenGateMachine = "IsOpenGateMachine";

            /// <summary>
            /// 图片服务器BaseUri
            /// </summary>
            public const string ImgServerBaseUri = "ImgServerBaseUri";

            /// <summary>
            /// 微软人脸识别Uri
            /// </summary>
            public const string MicrosoftFaceApiUri = "MicrosoftFaceApiUri";

            /// <summary>
            /// 微软人脸识别SubscriptionKey
            /// </summary>
            public const string MicrosoftFaceApiSubscriptionKey = "MicrosoftFaceApiSubscriptionKey";

            /// <summary>
            /// 使用的人脸识别接口
            /// </summary>
            public const string UsedFaceApiType = "UsedFaceApiType";
            /// <summary>
            /// 中转人脸识别接口地址
            /// </summary>
            public const string FaceApiUrl = "FaceApiUrl";

            /// <summary>
            /// 是否启用代理转发人脸识别请求
            /// </summary>
            public const string EnableFaceProxy = "EnableFaceProxy";
        }
    }
}
