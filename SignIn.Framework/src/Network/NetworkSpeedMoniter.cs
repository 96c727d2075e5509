/*
 * Measures current upload and download throughput by summing per-adapter Windows performance
 * counters from the Network Interface category. The counter set is built once in the constructor,
 * so adapters that appear later are not counted.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace SignIn.Framework.Network
{
    public class NetworkSpeedMoniter
    {
        public const string CategoryName = "Network Interface";
        public const string SendCounterName = "Bytes Sent/sec";
        public const string ReceiveCounterName = "Bytes Received/sec";
        public const string TotalCounterName = "Bytes Total/sec";
        /// <summary>
        /// The send and receive lists are filled in step, one entry per chosen adapter.
        /// </summary>
        private readonly IList<PerformanceCounter> _sendCounters = new List<PerformanceCounter>();
        private readonly IList<PerformanceCounter> _receiveCounters = new List<PerformanceCounter>();

        public NetworkSpeedMoniter()
        {
            GetNetWorkCounters();
        }

        private void GetNetWorkCounters()
        {
            _receiveCounters.Clear();
            _sendCounters.Clear();
            var category = new PerformanceCounterCategory(CategoryName);
            var instances = category.GetInstanceNames();
            // With no instances, falls back to a single counter built without an instance name.
            if (instances.Length == 0)
            {
                _sendCounters.Add(new PerformanceCounter(CategoryName, SendCounterName, true));
                _receiveCounters.Add(new PerformanceCounter(CategoryName, ReceiveCounterName, true));
                return;
            }
            foreach (var instance in instances)
            {
                // Skips the loopback adapter and any instance whose name contains isatap or
                // Interface, matched case-sensitively.
                if (instance != "MS TCP Loopback interface"
                    && !instance.Contains("isatap")
                    && !instance.Contains("Interface")
                    )
                {
                    _sendCounters.Add(new PerformanceCounter(CategoryName, SendCounterName, instance, true));
                    _receiveCounters.Add(new PerformanceCounter(CategoryName, ReceiveCounterName, instance, true));
                }
            }
        }

        /// <summary>
        /// Rate counters need two samples, so the first NextValue on each counter yields 0. Later
        /// calls cover the interval since the previous call.
        /// </summary>
        internal float NextSendValue()
        {
            return _sendCounters.Sum(t => t.NextValue());
        }

        /// <summary>
        /// Divides bytes per second by 1024; for example, 5120 bytes/s gives 5.
        /// </summary>
        public float NextSendValueKbps()
        {
            var bytesPerSecond = NextSendValue();
            return bytesPerSecond / 1024;
        }

        internal float NextReceiveValue()
        {
            return _receiveCounters.Sum(t => t.NextValue());
        }

        public float NextReceiveValueKbps()
        {
            var bytesPerSecond = NextReceiveValue();
            return bytesPerSecond / 1024;
        }        
    }
}
