/*
 * Event data recording two WorkState values, old then new, which are fixed at construction and not
 * compared with each other.
 */
using SignIn.SelfService.Core.Entites;
using System;

namespace SignIn.SelfService.Core.EventArgs
{
    public class WorkStateChangedEventArgs : System.EventArgs
    {
        public WorkStateChangedEventArgs(WorkState oldState, WorkState newState)
        {     
            this.OldState = oldState;
            this.NewState = newState;
        }

        public WorkState OldState { get; private set; }
        public WorkState NewState { get; private set; }
    }
}
