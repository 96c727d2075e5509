/*
 * Decides whether a code sign-in result can be finished. CanDoSignInCompleted needs a non-null
 * result with exactly one matched user, a normal message code and a search field other than three
 * excluded kinds. IsSignInSuccessCompleted further needs at least one scan log.
 */
using SignIn.Common.Enums;
using SignIn.Entity;
using System.Linq;

namespace SignIn.Framework.Extensions
{
    public static class SignInWithCodeResultExt
    {
        public static bool IsSignInSuccessCompleted(this SignInWithCodeResult result)
        {
            return CanDoSignInCompleted(result) && 
                    result.ScanLogs != null && 
                    result.ScanLogs.Any();
        }

        public static bool CanDoSignInCompleted(this SignInWithCodeResult result)
        {
            return result!=null &&
                   result.UserList != null &&
                   result.UserList.Count == 1 &&
                   result.SearchField != HYEnum.Qd.QdWechat&&
                   result.SearchField != HYEnum.Qd.QdScan&&
                   result.SearchField != HYEnum.Qd.QdBookingExhibition&&
                   result.MessageCode == MessageCodeType.Normal;
        }
    }
}
