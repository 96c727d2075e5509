/*
 * Carries the list of deleted participant joins to handlers.
 */
using SignIn.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Framework.EventArgs
{
    public class EventJoinsDeletedEventArgs : System.EventArgs
    {
        public EventJoinsDeletedEventArgs(IList<CLEventUserJoin> delJoins)
        {
            // An empty list is rejected the same way as null, both with ArgumentNullException, so
            // DeletedJoins holds at least one item when the object is created.
            if(delJoins==null||delJoins.Count<=0)
                throw new ArgumentNullException("delJoins");

            DeletedJoins = delJoins;
        }

        public IList<CLEventUserJoin> DeletedJoins { get; private set; }
    }
}
