/*
 * Looks up EDID data for each attached screen and caches it by screen device name. The single
 * Instance fills the cache for all current screens when it is created, and GetMonitorEdid later
 * returns the cached entry, loading only screens not seen before. For each screen,
 * EnumDisplayDevices yields a device ID, and the second backslash-separated segment of that ID
 * selects a key under the DISPLAY enumeration in HKLM. The first instance subkey with both Control
 * and Device Parameters subkeys supplies the EDID bytes, which EdidParser turns into a
 * MonitorEdid. One lock on the cache dictionary guards both loading and lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SignIn.Common.ScreenMonitor
{
    public class MonitorCenter
    {
        [Flags()]
        public enum DisplayDeviceStateFlags : int
        {
            /// <summary>The device is part of the desktop.</summary>
            AttachedToDesktop = 0x1,
            MultiDriver = 0x2,
            /// <summary>The primary desktop is on the device.</summary>
            PrimaryDevice = 0x4,
            /// <summary>Represents a pseudo device used to mirror application drawing for remoting or other purposes.</summary>
            MirroringDriver = 0x8,
            /// <summary>The device is VGA compatible.</summary>
            VGACompatible = 0x16,
            /// <summary>The device is removable; it cannot be the primary display.</summary>
            Removable = 0x20,
            /// <summary>The device has more display modes than its output devices support.</summary>
            ModesPruned = 0x8000000,
            Remote = 0x4000000,
            Disconnect = 0x2000000
        }

        /// <summary>
        /// Marshalled layout for EnumDisplayDevices; cb must hold the structure's size before the
        /// call, which GetScreenDevices sets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct DISPLAY_DEVICE
        {
            [MarshalAs(UnmanagedType.U4)]
            public int cb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DeviceName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceString;
            [MarshalAs(UnmanagedType.U4)]
            public DisplayDeviceStateFlags StateFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string DeviceKey;
        }

        /// <summary>
        /// Created the first time the type is used, so a registry or API failure in the constructor
        /// surfaces as a TypeInitializationException when Instance is first read.
        /// </summary>
        public static readonly MonitorCenter Instance = new MonitorCenter();

        #region dll import
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern bool EnumDisplayDevices(string lpDevice, int iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, int dwFlags);
        #endregion


        /// <summary>
        /// Keyed by Screen.DeviceName. A null value records a screen whose EDID could not be read,
        /// so that screen is not reloaded on every lookup.
        /// </summary>
        private readonly Dictionary<string, MonitorEdid> _monitorEdids = new Dictionary<string, MonitorEdid>();

        private MonitorCenter()
        {
            // Runs the full load under the same lock that GetMonitorEdid takes.
            lock (_monitorEdids)
            {
                LoadEdidInfoFromRegistry();
            }
        }

        [RegistryPermission(System.Security.Permissions.SecurityAction.Demand, Read = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Enum\DISPLAY\")]
        private void LoadEdidInfoFromRegistry(Screen screen = null)
        {
            try
            {
                var screens = new List<Screen>();
                if (screen != null)
                {
                    screens.Add(screen);
                }
                else
                {
                    screens.AddRange(Screen.AllScreens);
                }

                foreach (var item in screens)
                {
                    var deviceInfo = GetScreenDevices(item);
                    if (!string.IsNullOrEmpty(deviceInfo.DeviceID))
                    {
                        string regKey = GetDeviceRegistyKey(deviceInfo.DeviceID);
                        var edid = EdidParser.ParseEdid(GetDeviceEdid(regKey));
                        if (edid != null)
                        {
                            edid.Screen = item;
                            _monitorEdids[item.DeviceName] = edid;
                            continue;
                        }
                    }
                    // Reached when the device has no ID or its EDID is missing or invalid. Storing
                    // null keeps the entry, so GetMonitorEdid returns null without another load.
                    _monitorEdids[item.DeviceName] = null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are written to the console and rethrown, so callers still see them.
                Console.WriteLine(ex);
                throw;
            }
        }

        private const string KeyFormater = @"SYSTEM\CurrentControlSet\Enum\DISPLAY\{0}";
        private DISPLAY_DEVICE GetScreenDevices(Screen screen)
        {
            var d = new DISPLAY_DEVICE();
            d.cb = Marshal.SizeOf(typeof(DISPLAY_DEVICE));
            // Device index 0 under the screen's device name asks for the first device attached to
            // that display. On failure, an empty structure with a null DeviceID is returned, and
            // the loader stores null for that screen.
            if (EnumDisplayDevices(screen.DeviceName, 0, ref d, 0))
            {
                return d;
            }
            return new DISPLAY_DEVICE();
        }

        private string GetDeviceRegistyKey(string id)
        {
            // Takes the text between the first and second backslash, so an ID of the form A\B\C
            // selects the key ending in DISPLAY\B.
            int firstIndex = id.IndexOf('\\');
            if (firstIndex > -1)
            {
                int secondIndex = id.IndexOf('\\', firstIndex + 1);
                if (secondIndex > firstIndex)
                {
                    string tag = id.Substring(firstIndex + 1, secondIndex - firstIndex - 1);
                    return string.Format(KeyFormater, tag);
                }
            }
            return "";
        }

        private byte[] GetDeviceEdid(string regKey)
        {
            var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKey);
            // Only the first instance subkey that has both a Control and a Device Parameters
            // subkey is used. A missing key, no matching subkey, or a missing or non-binary EDID
            // value gives an empty array, which ParseEdid rejects.
            if (key != null && key.SubKeyCount > 0)
            {
                var deviceKeys = key.GetSubKeyNames();
                foreach (var itemDeviceKey in deviceKeys)
                {
                    var deviceKey = key.OpenSubKey(itemDeviceKey);
                    if (deviceKey != null)
                    {
                        var deviceKeyDetailNames = deviceKey.GetSubKeyNames();
                        if (deviceKeyDetailNames.Any(t => t.Equals("Control", StringComparison.OrdinalIgnoreCase))
                            && deviceKeyDetailNames.Any(t => t.Equals("Device Parameters", StringComparison.OrdinalIgnoreCase)))
                        {
                            var device = deviceKey.OpenSubKey("Device Parameters");
                            if (device != null)
                            {
                                return device.GetValue("EDID") as byte[] ?? new byte[0];
                            }
                        }
                    }
                }
            }

            return new byte[0];
        }

        public MonitorEdid GetMonitorEdid(Screen screen)
        {
            lock (_monitorEdids)
            {
                // A screen missing from the cache, such as one attached after Instance was
                // created, is loaded on demand, while a cached null is returned as it is. Changes
                // to a screen that is already cached are not picked up.
                if (!_monitorEdids.ContainsKey(screen.DeviceName))
                {
                    LoadEdidInfoFromRegistry(screen);
                }

                return _monitorEdids[screen.DeviceName];
            }
        }
    }
}
