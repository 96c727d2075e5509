/*
 * Holds one attendee's join and the scan logs seen for them, and answers time questions that the
 * handler uses to order attendees and decide what to display. An attendee with no logs counts as
 * last signing in on 1 January 1970, so they sort after everyone who has logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;
using SignIn.Framework.Extensions;

namespace SignIn.ExternalScreen.SignInHandler
{
    internal class SignInData
    {
        private static readonly DateTime DefaultEmptySignInTime = new DateTime(1970, 1, 1);
        private static readonly TimeSpan MinIntervalTimeSpan = TimeSpan.FromMinutes(1);
        private readonly List<CLScanLog> _scanLogs = new List<CLScanLog>();

        internal SignInData(CLEventUserJoin srcJoin, IList<CLScanLog> logs = null)
        {
            if (srcJoin == null)
                throw new ArgumentNullException("srcJoin");
            Join = srcJoin;

            if (logs != null && logs.Any())
                _scanLogs.AddRange(logs);
        }

        public CLEventUserJoin Join { get; private set; }

        public IList<CLScanLog> Logs
        {
            // Returns a copy, so callers cannot change the cached logs through it.
            get { return _scanLogs.ToList(); }
        }

        public DateTime LastSignInTime
        {
            get { return _scanLogs.Any() ? _scanLogs.Max(t => t.AddTime) : DefaultEmptySignInTime; }
        }

        public bool HasSpotScanLog(long spotId)
        {
            return _scanLogs.Any(t => t.SpotId == spotId);
        }

        public DateTime GetSpotLastSignInTime(long spotId)
        {
            List<CLScanLog> logs = _scanLogs.Where(t => t.SpotId == spotId).ToList();
            if (logs.Any())
            {
                return logs.Max(t => t.AddTime);
            }

            return DefaultEmptySignInTime;
        }

        /// <summary>
        /// The previous latest time is captured before the log is added, and a log with an existing
        /// LogGUID replaces the old one. The method returns true only when the new log is strictly
        /// later: with a latest log at 10:00, a log at 10:05 returns true, while a resent 10:00 log
        /// returns false.
        /// </summary>
        public bool AddLogAndReturnNeedDisplayToView(CLScanLog log, CLEventUserJoin join = null)
        {
            if (join != null)
                Join = join;

            if (log != null)
            {
                //失败的日志也放入缓存中，供后续分析
                DateTime lastSignTime = new DateTime(LastSignInTime.Ticks);

                //添加签到记录列表
                CLScanLog oldLog = _scanLogs.FirstOrDefault(t => t.LogGUID == log.LogGUID);

                if (oldLog != null)
                    _scanLogs.Remove(oldLog);

                _scanLogs.Add(log);

                if (lastSignTime < log.AddTime)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
