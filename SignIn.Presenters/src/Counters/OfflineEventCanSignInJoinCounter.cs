/*
 * Keeps the can-sign-in count in memory while the application runs offline. Decrement and
 * Increment change the cached snapshot, and each refresh writes the cached value back to storage.
 * Each write also carries the join and signed-in counts from EventJoinCountMonitor. DefaultCounter
 * is the single shared instance.
 */
using SignIn.Core;
using SignIn.Framework;
using SignIn.Presenters.Monitors;

namespace SignIn.Presenters.Counters
{
    public class OfflineEventCanSignInJoinCounter : AbstractEventCanSignInJoinCounter
    {
        public static readonly
            OfflineEventCanSignInJoinCounter DefaultCounter = new OfflineEventCanSignInJoinCounter();

        private readonly
            EventCanSignInJoinCountInfoDataModel _dataAccess = new EventCanSignInJoinCountInfoDataModel();

        private OfflineEventCanSignInJoinCounter()
        {
        }

        public override long Decrement()
        {
            // The count changes only when a snapshot is loaded; before the first refresh the call
            // does nothing and returns UninitializedCount.
            lock (Locker)
            {
                if (CurrentEventCountInfo != null)
                {
                    CurrentEventCountInfo.CanSignInJoinCount--;
                }
            }
            return GetEventCanSignInJoinCount();
        }

        public override long Increment()
        {
            lock (Locker)
            {
                if (CurrentEventCountInfo != null)
                {
                    CurrentEventCountInfo.CanSignInJoinCount++;
                }
            }
            return GetEventCanSignInJoinCount();
        }

        protected override void RefreshEventCanSignInJoinCount()
        {
            Entity.EventCanSignInJoinCountInfo info = null;
            // Outside offline mode or with no current event, info stays null and the snapshot is
            // cleared below.
            if (ApplicationFramework.CurrentEvent != null
                && ApplicationFramework.CurrentParameter.IsOffline)
            {
                Entity.CLEvent currentEvent = ApplicationFramework.CurrentEvent;
                long eventId = currentEvent.EventId;
                LastEventId = eventId;
                info = DataAccesss.GetModelByBusinessId(eventId);
                if (info == null)
                {
                    // An event with no stored row starts with an allowance of 30.
                    info = new Entity.EventCanSignInJoinCountInfo
                    {
                        CanSignInJoinCount =
                            30,
                        EventId = eventId,
                        ScrmCompanyId = currentEvent.ScrmCompanyId
                    };
                }
                long currentCount = GetEventCanSignInJoinCount();
                // Once a snapshot exists, the in-memory count overrides the stored one. For
                // example, stored 30 and two Decrement calls mean the next refresh saves 28. On
                // the first refresh the count is still UninitializedCount, so the stored or
                // default value stays.
                if (currentCount != UninitializedCount)
                {
                    info.CanSignInJoinCount = currentCount;
                }
                info.EventJoinCount = EventJoinCountMonitor.DefaultMonitor.EventJoinCount;
                info.SignInJoinCount = EventJoinCountMonitor.DefaultMonitor.EventSignInJoinCount;

                // The merged record is saved before it becomes the new snapshot.
                DataAccesss.AddOrUpdate(info);
            }
            RefreshCurrentEventCountInfo(info);
        }
    }
}
