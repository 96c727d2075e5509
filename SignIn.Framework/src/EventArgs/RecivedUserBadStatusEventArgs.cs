/*
 * Wraps a non-null BadUserStatusException as event data.
 */
using SignIn.Framework.Exceptions;
using System;

namespace SignIn.Framework.EventArgs
{
    public class RecivedUserBadStatusEventArgs : System.EventArgs
    {
        public RecivedUserBadStatusEventArgs(BadUserStatusException e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            Exception = e;
            // The timestamp is taken in local time when these arguments are built, not when the
            // exception was thrown.
            CreateTime = DateTime.Now;
        }

        public BadUserStatusException Exception { get; private set; }

        public DateTime CreateTime { get; private set; }
    }
}
