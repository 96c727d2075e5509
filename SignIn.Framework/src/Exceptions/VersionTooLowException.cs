/*
 * Exception for a version judged too low; it has no default message, so callers must always supply
 * one.
 */
namespace SignIn.Framework.Exceptions
{
    /// <summary>
    /// 版本过低异常
    /// </summary>
    public class VersionTooLowException : SignInBaseException
    {
        public VersionTooLowException(string message, System.Exception innerException = null)
            : base(message, innerException)
        { }
    }

}
