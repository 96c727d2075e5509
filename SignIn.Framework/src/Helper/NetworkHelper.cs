/*
 * Network checks. One reports whether any interface other than loopback or tunnel is up. One pings
 * a host taken from a URL. One finds a free loopback TCP port by binding port 0. The first two
 * report errors as false instead of throwing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SignIn.Framework.Helper
{
    /// <summary>
    /// 网络状态辅助
    /// </summary>
    public static class NetworkHelper
    {
        /// <summary>
        /// True when a network interface other than loopback/tunnel is up; connectType names its
        /// kind (or says why there is none).
        /// </summary>
        public static bool IsNetworkConnected(out string connectType)
        {
            try
            {
                // The first matching interface wins, so when several are up, the enumeration order
                // decides which type is reported.
                var nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(t =>
                    t.OperationalStatus == OperationalStatus.Up
                    && t.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && t.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
                if (nic != null)
                {
                    // Every type other than Wi-Fi, Ethernet included, is reported as "LAN".
                    connectType = nic.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 ? "WLAN" : "LAN";
                    return true;
                }
                // The reason text comes from the localized resource lookup.
                connectType = Resource.SR.GetResource("没有可用的网络连接");
                return false;
            }
            catch (Exception ex)
            {
                // The exception message is passed back through connectType as the reason.
                connectType = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Pings the host of the given URL (or host name).
        /// </summary>
        public static bool PingUrl(string url, int timeoutMilliseconds = 3000)
        {
            if (string.IsNullOrWhiteSpace(url)) return false;
            Uri uri;
            var host = Uri.TryCreate(url, UriKind.Absolute, out uri) ? uri.Host : url.Trim();
            try
            {
                using (var ping = new Ping())
                {
                    // Timeouts and unreachable statuses give false, and exceptions from Send are
                    // turned into false below.
                    return ping.Send(host, timeoutMilliseconds).Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取一个未使用的本机TCP端口
        /// </summary>
        public static int GetNotUsedTcpPort()
        {
            // Port 0 lets the system choose a free port, which is read only after Start has bound
            // it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                return ((IPEndPoint)listener.LocalEndpoint).Port;
            }
            finally
            {
                // The listener is stopped before returning, so the caller has to bind the port
                // itself.
                listener.Stop();
            }
        }
    }
}
