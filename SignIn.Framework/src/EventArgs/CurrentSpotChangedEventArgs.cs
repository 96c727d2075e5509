/*
 * Carries the newly active spot and the previously active one. Neither is checked, so handlers
 * must allow for null in either.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class CurrentSpotChangedEventArgs : System.EventArgs
    {
        public CurrentSpotChangedEventArgs(Entity.CLSpot newSpot, Entity.CLSpot oldSpot)
        {
            NewActivedSpot = newSpot;
            OldActivedSpot = oldSpot;
        }

        public Entity.CLSpot NewActivedSpot { get; private set; }

        public Entity.CLSpot OldActivedSpot { get; private set; }
    }
}
