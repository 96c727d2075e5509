/*
 * Exception signalling that an event has used up all its sign-in places, built on
 * SignInBaseException.
 */
using SignIn.Framework.Resource;

namespace SignIn.Framework.Exceptions
{
    /// <summary>
    /// 会议可签人数用完异常
    /// </summary>
    public class EventCanSignInJoinCountExhaustedException : SignInBaseException
    {

        /// <summary>
        /// The default message goes through SR.GetResource; use the other constructor for custom
        /// text or a wrapped cause.
        /// </summary>
        public EventCanSignInJoinCountExhaustedException()
            : base(SR.GetResource("会议可签人数已经用完！"))
        { }

        public EventCanSignInJoinCountExhaustedException(string message, System.Exception innerException = null)
            : base(message, innerException)
        { }

    }

}
