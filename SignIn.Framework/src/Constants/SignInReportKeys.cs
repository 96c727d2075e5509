/*
 * Key names for sign-in report counts; they are case-sensitive tokens such as "signIn", so any
 * lookup must match their spelling and case exactly.
 */
namespace SignIn.Framework.Constants
{
    public static class SignInReportKeys
    {
        public static readonly string EventAllJoinCount = "total";                  //参会人员数
        public static readonly string EventSignInJoinCount = "signIn";            //签到人员数
        public static readonly string EventPickUpJoinCount = "pickUp";            //未签到人员数
        public static readonly string SpotScanLogCount = "mytotal";                     //扫描的总人次
        public static readonly string SpotSignInJoinCount = "mycount";             //扫描的签到人员总数
        public static readonly string SpotShouldSignInJoinCount = "myshouldcount"; //扫描的应到人员总数
        public static readonly string SpotUnsignInJoinCount = "myunsignincount";   //扫描的未签到的应到人员总数
    }
}
