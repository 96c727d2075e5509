// Stand-in for AForge.Video.DirectShow's VideoCaptureDevice / VideoCapabilities (AForge.NET, not served by any
// registry): a camera opened by its moniker. DirectShow capture exists only on Windows, so the device reports no
// video modes and delivers no frames here.
using System.Drawing;

namespace AForge.Video.DirectShow
{
    /// <summary>
    /// One video mode of a device.
    /// </summary>
    public class VideoCapabilities
    {
        public Size FrameSize { get; set; }
    }

    /// <summary>
    /// A video input device, opened by the moniker of its FilterInfo.
    /// </summary>
    public class VideoCaptureDevice
    {
        public VideoCaptureDevice(string deviceMoniker)
        {
            Source = deviceMoniker;
        }

        public string Source { get; private set; }

        public VideoCapabilities[] VideoCapabilities { get; } = new VideoCapabilities[0];

        public VideoCapabilities VideoResolution { get; set; }
    }
}
