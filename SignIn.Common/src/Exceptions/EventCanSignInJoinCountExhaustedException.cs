/*
 * Exception signalling that a meeting's allowed sign-in head count is used up. Its default
 * constructor carries that message in Chinese.
 */
using System;

namespace SignIn.Common.Exceptions
{
    public class EventCanSignInJoinCountExhaustedException : SignInBaseException
    {
        public EventCanSignInJoinCountExhaustedException() : base("会议可签人数已经用完！") { }

        public EventCanSignInJoinCountExhaustedException(string message, Exception innerException = null) : base(message, innerException) { }
    }
}
