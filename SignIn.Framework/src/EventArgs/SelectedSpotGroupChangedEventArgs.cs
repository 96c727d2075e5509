/*
 * Event data for a spot group selection change, holding the previous and new group exactly as
 * passed in, with no null checks.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework.EventArgs
{
    public class SelectedSpotGroupChangedEventArgs : System.EventArgs
    {
        public SelectedSpotGroupChangedEventArgs(CLSpotGroup oldGroup, CLSpotGroup newGroup)
        {
            OldSpotGroup = oldGroup;
            NewSpotGroup = newGroup;
        }

        public CLSpotGroup OldSpotGroup { get; private set; }

        public CLSpotGroup NewSpotGroup { get; private set; }
    }
}
