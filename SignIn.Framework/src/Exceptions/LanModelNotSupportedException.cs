/*
 * Exception for operations that LAN mode does not support, built on SignInBaseException.
 */
using SignIn.Framework.Resource;

namespace SignIn.Framework.Exceptions
{
    /// <summary>
    /// 局域网模式不支持异常
    /// </summary>
    public class LanModelNotSupportedException : SignInBaseException
    {

        /// <summary>
        /// Chains to the message constructor with innerException left null, so both constructors
        /// reach the base through one call.
        /// </summary>
        public LanModelNotSupportedException()
            : this(SR.GetResource("局域网模式不支持此操作！"))
        { }

        public LanModelNotSupportedException(string message, System.Exception innerException = null)
            : base(message, innerException)
        { }

    }

}
