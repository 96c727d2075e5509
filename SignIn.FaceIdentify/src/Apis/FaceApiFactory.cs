/*
 * Picks the face recognition backend used through IFaceApi, based on the configured API type:
 * Microsoft, one of two ArcSoft variants, or Tencent. Before the factory is first used, the static
 * constructor sets up the Youtu SDK singleton with app credentials, an optional proxy URL and the
 * shared timeout. Every GetFaceApi call builds a new client.
 */
using SignIn.Framework;
using Microsoft.ProjectOxford.Face;
using System;

namespace SignIn.FaceIdentify.Apis
{
    public static class FaceApiFactory
    {
        /// <summary>
        /// Milliseconds. The Youtu SDK setup and the Microsoft client both use this value.
        /// </summary>
        const int DefaultFaceApiTimeoutMillseconds = 5000;
        static FaceApiFactory()
        {
            YoutuYun.SDK.Conf.Instance().SetAppInfo(Builtin.YoutuAppId,
                                                        Builtin.YoutuSecretId,
                                                        Builtin.YoutuSecretKey,
                                                        Builtin.YoutuUserId,
                                                        YoutuYun.SDK.Model.YoutuApiType.Inner,
                                                        Builtin.EnableFaceProxy ? Builtin.FaceApiUrl : string.Empty,
                                                        DefaultFaceApiTimeoutMillseconds);
        }
        /// <summary>
        /// 获取系统配置的当前人脸API
        /// </summary>
        /// <returns></returns>
        public static IFaceApi GetFaceApi()
        {
            // A null setting becomes empty and the name is upper-cased, so "microsoft" matches the
            // first case, while an empty or unknown name falls to the Tencent default.
            switch ((Builtin.UsedFaceApiType ?? "").ToUpper())
            {
                case "MICROSOFT":
                        return new MicrosoftFaceApi(Builtin.MicrosoftFaceApiUri, Builtin.MicrosoftFaceApiSubscriptionKey, DefaultFaceApiTimeoutMillseconds);
                case "ARCSOFT":
                    if(Velraren.SignIn.LocalFaceEngine.LocalFaceEngineVisitor.IsUsedLocalInProcessFaceEngine)
                    {
                        return new ArcSoftInProcessFaceApi();
                    }
                    return new ArcSoftFaceApi();
                default:
                    // Passes 5, which the Tencent constructor uses as its HTTP timeout in seconds.
                    return new TencentFaceApi(Builtin.YoutuSecretId, Builtin.YoutuSecretKey,5);
            }
        }
 
    }
}
