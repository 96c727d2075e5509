/*
 * Checks whether the current user may perform an action and reports each checked action. The
 * string overload turns a name into an IUserAction through UserActionConverter.DefaultConverter.
 * The main overload then asks ApplicationFramework.UserEventAuthorzier and throws
 * UnauthorizedException on refusal. For any non-null action it publishes a CheckUserAction
 * notification carrying the outcome.
 */
using SignIn.Framework.EventArgs;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Resource;

namespace SignIn.Framework.EventAuth
{
    /// <summary>
    /// 用户操作授权器
    /// </summary>
    public static class UserAuthorizeChecker
    {
        public static void CheckUserAction(IUserAction action)
        {
            // A null action, which includes an unknown name passed to the string overload, is
            // neither checked nor reported.
            if (action != null)
            {
                bool isAuthSuccess = true;
                try
                {
                    var authorizer = ApplicationFramework.UserEventAuthorzier;
                    // When no authorizer is set, the action is allowed and reported as successful.
                    if (authorizer != null)
                    {
                        if (!authorizer.CanDoAction(action))
                        {
                            // The flag is cleared before throwing, so the finally block reports
                            // the refusal while the exception propagates.
                            isAuthSuccess = false;
                            ThrowUnauthorizedException(authorizer.User.UserId, action.ActionName, action.ActionDescription);
                        }
                    }
                }
                finally
                {
                    BroadcastCheckUserActionEvent(action, isAuthSuccess);
                }
            }
        }

        public static void CheckUserAction(string actionName, string actionDescription)
        {
            if (!string.IsNullOrEmpty(actionName))
            {
                var action = GetUserAction(actionName, actionDescription);
                CheckUserAction(action);
            }
        }

        private static void ThrowUnauthorizedException(long userId, string actionName, string actionDescription)
        {
            // A description, when present, goes in parentheses into the localized template. For
            // example, 删除会议 gives 无相关操作权限(删除会议)，请联系管理员！.
            string message = string.Format(SR.GetResource("无相关操作权限{0}，请联系管理员！"), (string.IsNullOrEmpty(actionDescription) ? "" : string.Format("({0})", actionDescription)));
            throw new UnauthorizedException(userId, actionName, actionDescription, message);
        }

        private static void BroadcastCheckUserActionEvent(IUserAction action, bool isAuthSuccess)
        {
            ApplicationFramework.Notify("CheckUserAction", new CheckUserActionEventArgs(action, isAuthSuccess));
        }

        private static IUserAction GetUserAction(string actionName, string actionDesciption)
        {
            return UserActionConverter.DefaultConverter.ConvertToUserAction(actionName, actionDesciption);
        }
    }
}
