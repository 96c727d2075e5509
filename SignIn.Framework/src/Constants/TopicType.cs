/*
 * Two topic identifier strings, compared exactly, so case matters.
 */
namespace SignIn.Framework.Constants
{
    public static class TopicType
    {
        public static readonly string JoinUserSms = "JoinUserSMS";
        public static readonly string JoinUserQrCode = "JoinUserQrCode";
    }
}
