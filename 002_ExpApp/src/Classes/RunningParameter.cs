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
        /// Read from WPF system parameters on every access. It cannot be set.
        /// </summary>
        public bool IsTouch
        {
            get
            {
                return System.Windows.SystemParameters.IsTabletPC;
            }
        }
        public bool IsEditState { get; set; }
        public string ActivedSpotId { get; set; }
        public StyleManager StyleManager { get; set; }
    }
}
