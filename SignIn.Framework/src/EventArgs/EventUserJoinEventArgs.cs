/*
 * Carries one participant join to event handlers; the join is stored without a null check.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework.EventArgs
{
    public class EventUserJoinEventArgs : System.EventArgs
    {
        public EventUserJoinEventArgs(CLEventUserJoin user,object rawData)
        {
            User = user;
        }

        public CLEventUserJoin User { get; private set; }
    }
}
