// Stand-in for the YoutuYun face SDK (not served): the settings holder that SignIn.FaceIdentify's FaceApiFactory fills at its first
// use, and the result models of SignIn.FaceIdentify's TencentFaceApiExtensions. Nothing in the product calls the Youtu service itself.
using System.Collections.Generic;

namespace YoutuYun.SDK
{
    public class Conf
    {
        private static readonly Conf _instance = new Conf();

        public static Conf Instance() { return _instance; }

        public string AppId { get; private set; }
        public string SecretId { get; private set; }
        public string SecretKey { get; private set; }
        public string UserId { get; private set; }
        public Model.YoutuApiType ApiType { get; private set; }
        public string ProxyUrl { get; private set; }
        public int TimeoutMilliseconds { get; private set; }

        /// <summary>Keeps the settings as given; empty or missing ones are allowed (nothing is checked before a call).</summary>
        public void SetAppInfo(string appId, string secretId, string secretKey, string userId, Model.YoutuApiType apiType, string proxyUrl, int timeoutMilliseconds)
        {
            AppId = appId; SecretId = secretId; SecretKey = secretKey; UserId = userId;
            ApiType = apiType; ProxyUrl = proxyUrl; TimeoutMilliseconds = timeoutMilliseconds;
        }
    }
}

namespace YoutuYun.SDK.Model
{
    public enum YoutuApiType { Inner, Outer }
}

namespace YoutuYun.SDK.Model.Result.Base
{
    public class BaseResult
    {
        public int ErrorCode { get; set; }
        public string ErrorMsgCn { get; set; }
    }
}

namespace YoutuYun.SDK.Model.Result
{
    public class IdentifyItem
    {
        public string PersonId { get; set; }
        public string FaceId { get; set; }
        public float Confidence { get; set; }
    }

    public class FaceRect
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}

namespace YoutuYun.SDK.Model.Result.DetectFace
{
    public class DetectFaceResult : Base.BaseResult
    {
        public List<FaceItem> Face { get; set; }
    }

    public class FaceItem
    {
        public string FaceId { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }
}

namespace YoutuYun.SDK.Model.Result.FaceIdentify
{
    public class FaceIdentifyResult : Base.BaseResult
    {
        public List<IdentifyItem> Candidates { get; set; }
        public long TimeMs { get; set; }
    }

    public class MulitFaceIdentifyResult : Base.BaseResult
    {
        public List<MulitFaceIdentifyItem> Results { get; set; }
        public long TimeMs { get; set; }
    }

    public class MulitFaceIdentifyItem
    {
        public FaceRect FaceRect { get; set; }
        public int Id { get; set; }
        public List<IdentifyItem> Candidates { get; set; }
    }
}
