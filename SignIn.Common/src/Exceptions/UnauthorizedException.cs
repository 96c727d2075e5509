/*
 * Exception recording which user tried which action without permission, with a default Chinese
 * message meaning "unauthorized operation".
 */
using System;

namespace SignIn.Common.Exceptions
{
    public class UnauthorizedException : SignInBaseException
    {
        public UnauthorizedException(long userId,string actionName, string actionDescribtion, string message = "未经授权的操作", Exception innerException = null) : base(message, innerException)
        {
            // The base constructor has already run, but a null or empty action name throws
            // ArgumentNullException instead of producing this exception.
            if (string.IsNullOrEmpty(actionName))
            {
                throw new ArgumentNullException("actionName");
            }
            UnauthorizedActionName = actionName;
            UnauthorizedUserId = userId;
            // Only the action name is checked, so the description may be null or empty.
            UnauthorizedActionDescribtion = actionDescribtion;
        }

        public string UnauthorizedActionName { get; private set; }
        public string UnauthorizedActionDescribtion { get; private set; }
        public long UnauthorizedUserId { get; private set; }
    }
}
