/*
 * Measures network throughput by reading Windows performance counters from the "Network Interface"
 * category. The constructor gathers one send counter and one receive counter per accepted adapter
 * instance. The Next… methods add the current readings across those adapters.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace SignIn.Presenters.Network
{
    public class NetworkSpeedMoniter
    {
        public NetworkSpeedMoniter()
        {
            GetNetWorkCounters();
        }

        private readonly IList<PerformanceCounter> _sendCounters = new List<PerformanceCounter>();
        private readonly IList<PerformanceCounter> _receiveCounters = new List<PerformanceCounter>();

        public const string CategoryName = "Network Interface";

        public const string SendCounterName = "Bytes Sent/sec";

        public const string ReceiveCounterName = "Bytes Received/sec";

        public const string TotalCounterName = "Bytes Total/sec";

        /// <summary>
        /// Rebuilds both counter lists. When the category reports no instances, a single pair of
        /// counters without an instance name is added instead.
        /// </summary>
        void GetNetWorkCounters()
        {
            _receiveCounters.Clear();
            _sendCounters.Clear();

            var category = new PerformanceCounterCategory(NetworkSpeedMoniter.CategoryName);

            var instanceNames = category.GetInstanceNames();

            if (instanceNames.Length <= 0)
            {
                _sendCounters.Add(new PerformanceCounter(NetworkSpeedMoniter.CategoryName, NetworkSpeedMoniter.SendCounterName));
                _receiveCounters.Add(new PerformanceCounter(NetworkSpeedMoniter.CategoryName, NetworkSpeedMoniter.ReceiveCounterName));
            }

            foreach (var instanceName in instanceNames)
            {
                // Instances named "MS TCP Loopback interface", or whose names contain "isatap" or
                // "Interface", get no counters, so their traffic is left out of the totals.
                if (instanceName != "MS TCP Loopback interface" && !instanceName.Contains("isatap") && !instanceName.Contains("Interface"))
                {
                    _sendCounters.Add(new PerformanceCounter(NetworkSpeedMoniter.CategoryName, NetworkSpeedMoniter.SendCounterName, instanceName));
                    _receiveCounters.Add(new PerformanceCounter(NetworkSpeedMoniter.CategoryName, NetworkSpeedMoniter.ReceiveCounterName, instanceName));
                }
            }
        }

        internal float NextSendValue()
        {
            // Adds the current rate of every send counter. As with any rate PerformanceCounter,
            // the first NextValue call on a fresh counter returns 0, so the first reading is 0.
            return _sendCounters.Sum(t => t.NextValue());
        }

        public float NextSendValueKbps()
        {
            // Divides bytes per second by 1024; for example, 2048 bytes per second gives 2.
            return NextSendValue() / 1024;
        }

        internal float NextReceiveValue()
        {
            // Sums the receive counters the same way, with the same zero first reading.
            return _receiveCounters.Sum(t => t.NextValue());
        }

        public float NextReceiveValueKbps()
        {
            // Uses the same 1024 division as the send value.
            return NextReceiveValue() / 1024;
        }
    }
}
