/*
 * Keeps cached sign-in head counts for an event and an optional spot, polling the LAN service
 * every ten seconds from a timer thread. The constructor runs one fetch itself before the timer
 * starts, so the counts are filled as soon as the object exists. Until a fetch succeeds, both
 * count properties read zero.
 */
using System.Threading;
using System.Timers;
using SignIn.Framework.Helper.LanService;
using Timer = System.Timers.Timer;

namespace SignIn.ExternalScreen.Business
{
    /// <summary>
    /// 指示当前签到点
    /// </summary>
    public class SignInJoinCounter
    {
        private readonly Timer _refreshTimer;

        private Entity.EventJoinScanSpotStatistics _statistics;

        public SignInJoinCounter(long eid, long? sid)
        {
            EventId = eid;
            SpotId = sid;
            _refreshTimer = new Timer();
            _refreshTimer.Interval = 10000;
            _refreshTimer.Elapsed += _refreshTimer_Elapsed;
            // Calls the handler directly with null arguments so the first fetch finishes before
            // the constructor returns, instead of ten seconds later.
            _refreshTimer_Elapsed(null, null);
            _refreshTimer.Start();
        }

        private void _refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers can raise Elapsed again on another thread while a slow fetch is still
            // running, so TryEnter skips that tick instead of queueing a second request.
            if (Monitor.TryEnter(_refreshTimer))
                try
                {
                    // A null spot id is sent as 0. A response without success leaves the previous
                    // statistics in place.
                    var response = QDServiceHelper.GetSpotSignInCountInfo(EventId, SpotId ?? 0, "", null, null);
                    if (response.success)
                    {
                        _statistics = response.data;
                    }
                }
                finally { Monitor.Exit(_refreshTimer); }
        }

        /// <summary>
        /// 工程id
        /// </summary>
        public long EventId { get; private set; }

        /// <summary>
        /// 签到点id
        /// </summary>
        public long? SpotId { get; private set; }

        /// <summary>
        /// 当前工程签到人数
        /// </summary>
        public long EventSignInCount => _statistics?.EventSignInUserCount ?? 0;

        /// <summary>
        /// 当前签到点签到人数
        /// </summary>
        public long SpotSignInCount => _statistics?.SignInUserCount ?? 0;

        /// <summary>
        /// Only replaces the id; the new spot's counts appear after the next timer tick, and until
        /// then the old spot's figures are still returned.
        /// </summary>
        public void ChangeSpot(long? spotId) => SpotId = spotId;
    }
}
