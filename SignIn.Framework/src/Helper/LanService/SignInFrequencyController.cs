/*
 * Filters repeated sign-in input. One shared instance records when each direction-and-code pair
 * was last accepted, and refuses that same pair again until IntervalSeconds have passed.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.Framework.Helper.LanService
{
    /// <summary>
    /// 签到频率控制：同一签到码同一方向在 IntervalSeconds 内只接收一次（防止重复读卡/扫码）。
    /// </summary>
    public class SignInFrequencyController
    {
        public static readonly SignInFrequencyController Handler = new SignInFrequencyController();

        private readonly Dictionary<string, DateTime> _lastTimes = new Dictionary<string, DateTime>();

        public int IntervalSeconds { get; set; } = 3;

        public bool CanRecived(string code, SignInDirection direction)
        {
            var key = direction + "|" + code;
            lock (_lastTimes)
            {
                var now = DateTime.Now;
                // A refused read does not update the stored time. With a 3-second interval and
                // scans at 0, 2 and 4 seconds, the first and third are accepted. Entries are never
                // removed.
                if (_lastTimes.TryGetValue(key, out var last) && (now - last).TotalSeconds < IntervalSeconds)
                    return false;
                _lastTimes[key] = now;
                return true;
            }
        }
    }
}
