/*
 * Event data carrying the sign-in device that is now current. It is set once in the constructor
 * and cannot be changed afterwards.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework
{
    public class SignInDeviceChangedEventArgs : EventArgs
    {
        public SignInDeviceChangedEventArgs(CLSignInDevice device)
        {
            this.CurrentDevice = device;
        }

        public CLSignInDevice CurrentDevice { get; private set; }
    }
}
