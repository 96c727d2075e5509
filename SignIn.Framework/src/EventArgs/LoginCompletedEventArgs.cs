/*
 * Carries the outcome of a login attempt: a success flag and a result message, which is stored
 * without a null check.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class LoginCompletedEventArgs : System.EventArgs
    {
        public LoginCompletedEventArgs(bool loginSuccessed, string loginResultMessage)
        {
            LoginSucessed = loginSuccessed;
            LoginResultMessage = loginResultMessage;
        }

        public bool LoginSucessed { get; private set; }

        public string LoginResultMessage { get; private set; }
    }
}
