/*
 * Carries the newly current event and the event it replaced. The constructor stores both without
 * checks, so either may be null.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework.EventArgs
{
    public class CurrentEventChangedEventArgs : System.EventArgs
    {
        public CurrentEventChangedEventArgs(CLEvent currentEvent, CLEvent oldEvent)
        {
            CurrentEvent = currentEvent;
            OldEvent = oldEvent;
        }

        public CLEvent OldEvent { get; private set; }

        public CLEvent CurrentEvent { get; private set; }
    }

}
