/*
 * Event data holding the newly current spot. It is set once in the constructor, is not checked for
 * null, and cannot be changed afterwards.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework
{
    public class CurrentSpotChangedEventArgs : EventArgs
    {
        public CurrentSpotChangedEventArgs(CLSpot currentSpot)
        {
            this.CurrentSpot = currentSpot;
        }

        public CLSpot CurrentSpot { get; private set; }
    }
}
