/*
 * Event data for a spot selection change, holding the previous and the new spot; either may be
 * null because the constructor does not check.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework.EventArgs
{
    public class SelectedSpotChangedEventArgs : System.EventArgs
    {
        public SelectedSpotChangedEventArgs(CLSpot oldSpot, CLSpot newSpot)
        {
            OldSpot = oldSpot;
            NewSpot = newSpot;
        }

        public CLSpot OldSpot { get; private set; }

        public CLSpot NewSpot { get; private set; }
    }
}
