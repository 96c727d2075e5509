/*
 * Exception for a rejected authorization code. It keeps the offending code in InvalidAuthCode, and
 * the parameterless form stores an empty code with the default message.
 */
using SignIn.Framework.Exceptions;

namespace SignIn.SelfService.Core.Exceptions
{
    /// <summary>
    /// 授权码异常
    /// </summary>
    public class InvalidAuthCodeException : SignInBaseException
    {
        public InvalidAuthCodeException() : this("", "无效的授权码！")
        {
        }

        public InvalidAuthCodeException(string authCode, string message = "无效的授权码！")
            : base(message)
        {
            InvalidAuthCode = authCode;
        }

        public string InvalidAuthCode { get; private set; }
    }
}
