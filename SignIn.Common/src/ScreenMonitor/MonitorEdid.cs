/*
 * Holds what is known about one monitor: EdidParser fills ProductId, Width, Height, Version and
 * ProductDate, MonitorCenter attaches the Screen, and neither of them sets the remaining
 * properties.
 */
using System.Windows.Forms;

namespace SignIn.Common.ScreenMonitor
{
    public class MonitorEdid
    {
        public Screen Screen { get; set; }

        public string Name { get; set; }

        public string SerialNumber { get; set; }

        public string ManufacturerName { get; set; }

        public string ProductId { get; set; }

        public string ProductDate { get; set; }

        public string Version { get; set; }

        public string VideoInputDefinition { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double MaxDisplaySize { get; set; }
    }
}
