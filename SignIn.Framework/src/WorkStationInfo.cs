/*
 * Gathers this machine's name, OS version, first MAC address and IPv4 addresses once, in a lazily
 * created singleton shared by all callers. Network details come from the active non-loopback
 * adapters. Any failure while reading them is logged and leaves whatever was filled so far: an
 * empty MAC, a partial or empty IP list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace SignIn.Framework
{
    /// <summary>
    /// 本机（工作站）信息：计算机名、操作系统版本、网卡MAC地址与IPv4地址
    /// </summary>
    public class WorkStationInfo
    {
        /// <summary>
        /// Lazy's default mode runs the constructor once even when several threads read
        /// CurrentStationInfo at the same time.
        /// </summary>
        private static readonly Lazy<WorkStationInfo> Current = new Lazy<WorkStationInfo>(() => new WorkStationInfo());

        public static WorkStationInfo CurrentStationInfo
        {
            get { return Current.Value; }
        }

        private WorkStationInfo()
        {
            ComputerName = Environment.MachineName;
            OsVersion = Environment.OSVersion.Version;
            IpAddress = new List<string>();
            MacAddress = "";
            try
            {
                var nics = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(t => t.OperationalStatus == OperationalStatus.Up && t.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .ToList();
                // Adapters with an empty physical address are skipped; the choice follows the
                // order in which the system lists the adapters.
                var first = nics.FirstOrDefault(t => t.GetPhysicalAddress().GetAddressBytes().Length > 0);
                if (first != null)
                {
                    // X2 gives two uppercase hex digits per byte, joined by hyphens.
                    MacAddress = string.Join("-", first.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                }
                // The addresses come from every up, non-loopback adapter, not only the one that
                // supplied the MAC.
                IpAddress.AddRange(nics.SelectMany(t => t.GetIPProperties().UnicastAddresses)
                    .Where(t => t.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(t => t.Address.ToString()));
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
            }
        }

        public string ComputerName { get; private set; }

        public Version OsVersion { get; private set; }

        /// <summary>
        /// 第一块在用网卡的MAC地址（如 00-1A-2B-3C-4D-5E），没有时为空
        /// </summary>
        public string MacAddress { get; private set; }

        public List<string> IpAddress { get; private set; }
    }
}
