using System;
using System.Collections.Generic;

namespace ExpApp.Classes
{
    /// <summary>
    /// State for the current event and station.
    /// </summary>
    public class RunningParameter
    {
        public int ChannelPort { get; set; }
        public string EventId { get; set; }
        public string EventName { get; set; }
        public IList<string> EventFields { get; set; }
        public string ConfigPath { get; set; }
        /// <summary>
        /// Read from the system on every access. It cannot be set.
        /// </summary>
        public bool IsTouch
        {
            get
            {
                return IsTabletPC;
            }
        }

        /// <summary>
        /// What WPF's SystemParameters.IsTabletPC reads (GetSystemMetrics(SM_TABLETPC)); false off Windows.
        /// </summary>
        public static bool IsTabletPC
        {
            get
            {
                return Environment.OSVersion.Platform == PlatformID.Win32NT && GetSystemMetrics(86) != 0;
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);
        public bool IsEditState { get; set; }
        public string ActivedSpotId { get; set; }
        public StyleManager StyleManager { get; set; }
    }
}
