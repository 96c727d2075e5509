/*
 * Reports an action the current user may not perform, keeping the user id, action name and
 * description. UserAuthorizeChecker raises it when the authorizer refuses an action.
 */
using SignIn.Common.Enums;
using SignIn.Framework.Resource;
using System;

namespace SignIn.Framework.Exceptions
{
    public class UnauthorizedException : SignInBaseException
    {
        public UnauthorizedException(long userId, string actionName, string actionDescribtion, string message = "未经授权的操作", Exception innerException = null)
            : base(message, innerException)
        {
            // Creating this with a null or empty action name throws ArgumentNullException from the
            // constructor, so the throw site gets that exception in place of this one.
            if (string.IsNullOrEmpty(actionName))
            {
                throw new ArgumentNullException("actionName");
            }
            this.UnauthorizedActionName = actionName;
            this.UnauthorizedUserId = userId;
            this.UnauthorizedActionDescribtion = actionDescribtion;
        }

        /// <summary>
        /// 未授权操作类型名称
        /// </summary>
        public string UnauthorizedActionName { get; private set; }
        /// <summary>
        /// 未授权操作
        /// </summary>
        public string UnauthorizedActionDescribtion { get; private set; }

        /// <summary>
        /// 未授权操作的用户Id
        /// </summary>
        public long UnauthorizedUserId { get; private set; }
    }
}
