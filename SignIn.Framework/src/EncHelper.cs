using SignIn.Common;

namespace SignIn.Framework
{
    /// <summary>
    /// 网页地址中使用的编码后的Id
    /// </summary>
    public static class EncHelper
    {
        /// <summary>
        /// 会议Id的编码形式，与短信/邮件报表页地址的 eventIdEnc 相同：MD5("eventId_" + 会议Id)
        /// </summary>
        public static string GetEncId(long eventId)
        {
            return Security.GetMd5("eventId_" + eventId);
        }
    }
}
