/*
 * Carries the id of a selected event to handlers.
 */
using SignIn.Framework.Exceptions;
using System;

namespace SignIn.Framework.EventArgs
{
    public class EventSelectedEventArgs:System.EventArgs
    {
        public EventSelectedEventArgs(long selectedEventId)
        {
            // Ids of zero or below are refused with InvalidEventException, so SelectedEventId is
            // always positive.
            if (selectedEventId <= 0)
                throw new InvalidEventException(selectedEventId);

            SelectedEventId = selectedEventId;
        }

        public long SelectedEventId { get; private set; }
    }
}
