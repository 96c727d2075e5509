/*
 * Exception for a bad start argument, keeping its name in ArgumentName. The parameterless form
 * stores an empty name with the default message.
 */
using SignIn.Framework.Exceptions;

namespace SignIn.SelfService.Core.Exceptions
{
    public class InvalidStartArgumentException : SignInBaseException
    {
        public InvalidStartArgumentException()
            : this("", "无效的启动参数！")
        {
        }

        public InvalidStartArgumentException(string args, string message = "无效的启动参数！")
            : base(message)
        {
            ArgumentName = args;
        }

        public string ArgumentName { get; private set; }
    }
}
