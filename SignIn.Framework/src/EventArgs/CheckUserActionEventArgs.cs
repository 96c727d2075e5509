/*
 * Reports the outcome of a permission check: the user action that was checked, which is never
 * null, and whether authorization succeeded.
 */
using SignIn.Framework.EventAuth;
using System;

namespace SignIn.Framework.EventArgs
{
    public class CheckUserActionEventArgs : System.EventArgs
    {
        public CheckUserActionEventArgs(IUserAction userAction, bool authorzied)
        {
            UserAction = userAction ?? throw new ArgumentNullException("userAction");
            IsAuthorzieSuccess = authorzied;
        }

        public IUserAction UserAction { get; private set; }

        public bool IsAuthorzieSuccess { get; private set; }
    }
}
