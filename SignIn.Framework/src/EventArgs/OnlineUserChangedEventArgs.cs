/*
 * Carries the user who is now online to handlers; the value is stored unchecked, so it may be
 * null.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class OnlineUserChangedEventArgs : System.EventArgs
    {
        public OnlineUserChangedEventArgs(OnlineUserInfo currentUser)
        {
            CurrentUser = currentUser;
        }

        public OnlineUserInfo CurrentUser { get; private set; }
    }
}
