/*
 * Immutable result of a login attempt: a success flag and the returned message, both set once in
 * the constructor. The message is not checked and may be null or empty.
 */
namespace SignIn.Common.EventArgs
{
    /// <summary>
    ///     登录完成事件参数
    /// </summary>
    public class LoginCompletedEventArgs : System.EventArgs
    {
        public LoginCompletedEventArgs(bool loginSuccessed, string loginResultMessage)
        {
            LoginSucessed = loginSuccessed;
            LoginResultMessage = loginResultMessage;
        }

        /// <summary>
        ///     成功与否
        /// </summary>
        public bool LoginSucessed { get; private set; }

        /// <summary>
        ///     登录后网关返回的消息。
        /// </summary>
        public string LoginResultMessage { get; private set; }
    }
}
