/*
 * Exception for a version judged too low; it requires a message and adds no data.
 */
using System;

namespace SignIn.Common.Exceptions
{
    public class VersionTooLowException : SignInBaseException
    {
        public VersionTooLowException(string message, Exception innerException = null) : base(message, innerException) { }
    }
}
