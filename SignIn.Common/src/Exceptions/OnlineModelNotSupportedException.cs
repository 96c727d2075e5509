/*
 * Exception for operations that online mode does not support, with a default Chinese message.
 */
using System;

namespace SignIn.Common.Exceptions
{
    public class OnlineModelNotSupportedException : SignInBaseException
    {
        /// <summary>
        /// Chains to the second constructor, which passes a null inner exception to the base.
        /// </summary>
        public OnlineModelNotSupportedException() : this("在线模式不支持此操作！")
        {
        }

        public OnlineModelNotSupportedException(string message, Exception innerException = null) : base(message, innerException) { }
    }
}
