/*
 * Counter for online mode. Each refresh gets the event's count info from
 * DataAccesss.RefreshEventCanSignInJoinCountInfo and stamps it with the join and signed-in counts
 * from EventJoinCountMonitor. It then saves the info with AddOrUpdate and makes it the snapshot.
 * Offline mode, a LAN client or no current event clears the snapshot instead.
 */
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters.Monitors;

namespace SignIn.Presenters.Counters
{
    public class OnlineEventCanSignInJoinCounter : AbstractEventCanSignInJoinCounter
    {
        public static readonly
            OnlineEventCanSignInJoinCounter DefaultCounter = new OnlineEventCanSignInJoinCounter();

  
        private OnlineEventCanSignInJoinCounter()
        {
        }

        protected override void RefreshEventCanSignInJoinCount()
        {
            EventCanSignInJoinCountInfo info = null;
            if (ApplicationFramework.CurrentEvent != null
                && !ApplicationFramework.CurrentParameter.IsOffline
                && !ApplicationFramework.CurrentParameter.IsLanClient)
            {
                CLEvent currentEvent = ApplicationFramework.CurrentEvent;
                long eventId = currentEvent.EventId;
                LastEventId = eventId;
                info = DataAccesss.RefreshEventCanSignInJoinCountInfo(eventId, currentEvent.ScrmCompanyId);
                info.EventJoinCount = EventJoinCountMonitor.DefaultMonitor.EventJoinCount;
                info.SignInJoinCount = EventJoinCountMonitor.DefaultMonitor.EventSignInJoinCount;
                DataAccesss.AddOrUpdate(info);
            }
            RefreshCurrentEventCountInfo(info);
        }

        /// <summary>
        /// The count is not changed locally; it moves only when a refresh loads a new value, so
        /// callers get the snapshot's count or UninitializedCount.
        /// </summary>
        public override long Decrement()
        {
            return GetEventCanSignInJoinCount();
        }

        public override long Increment()
        {
            return GetEventCanSignInJoinCount();
        }
    }
}
