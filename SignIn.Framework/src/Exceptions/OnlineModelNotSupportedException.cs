/*
 * Exception for operations that online mode does not support, built on SignInBaseException.
 */
using SignIn.Framework.Resource;

namespace SignIn.Framework.Exceptions
{
    /// <summary>
    /// 在线模式不支持异常
    /// </summary>
    public class OnlineModelNotSupportedException : SignInBaseException
    {

        /// <summary>
        /// Chains to the message constructor with innerException left null, so both constructors
        /// reach the base through one call.
        /// </summary>
        public OnlineModelNotSupportedException()
            : this(SR.GetResource("在线模式不支持此操作！"))
        { }

        public OnlineModelNotSupportedException(string message, System.Exception innerException = null)
            : base(message, innerException)
        { }

    }

}
