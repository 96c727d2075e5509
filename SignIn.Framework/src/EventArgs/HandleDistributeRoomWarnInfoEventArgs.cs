/*
 * Carries a room-distribution warning for one participant join, with its status, its operation
 * type and a hotel-name filter string.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework.EventArgs
{
    public class HandleDistributeRoomWarnInfoEventArgs : System.EventArgs
    {
        public HandleDistributeRoomWarnInfoEventArgs(CLEventUserJoin join, string status, string operationType, string filterHotelName)
        {
            // Only the join is required. Status, operation type and hotel filter may be null or
            // empty and are passed through unchanged.
            if (join == null)
                throw new ArgumentNullException("join");

            Join = join;
            WarnStatus = status;
            OperationType = operationType;
            FilterHotelName = filterHotelName;
        }

        public string WarnStatus { get; private set; }

        public CLEventUserJoin Join { get; private set; }

        public string OperationType { get; private set; }

        public string FilterHotelName { get; private set; }
    }
}
