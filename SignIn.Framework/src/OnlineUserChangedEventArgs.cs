/*
 * Event data carrying the online user who is now current. It is stored without a null check and
 * cannot be changed afterwards.
 */
using System;

namespace SignIn.Framework
{
    public class OnlineUserChangedEventArgs : EventArgs
    {
        public OnlineUserChangedEventArgs(OnlineUserInfo currentUser)
        {
            this.CurrentUser = currentUser;
        }

        public OnlineUserInfo CurrentUser { get; private set; }
    }
}
