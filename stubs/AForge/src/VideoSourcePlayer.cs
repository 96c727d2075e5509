// Stand-in for AForge.Controls' VideoSourcePlayer (AForge.NET, not served by any registry): the control that shows a
// camera's live picture. The stand-in camera delivers no frames, so the player stays an empty control and NewFrame
// is never raised.
using System.Drawing;
using System.Windows.Forms;
using AForge.Video.DirectShow;

namespace AForge.Controls
{
    public class VideoSourcePlayer : Control
    {
        public delegate void NewFrameHandler(object sender, ref Bitmap image);

#pragma warning disable 67
        public event NewFrameHandler NewFrame;
#pragma warning restore 67

        public VideoCaptureDevice VideoSource { get; set; }

        public void Start()
        {
        }

        public void SignalToStop()
        {
        }

        public void WaitForStop()
        {
        }

        public void Stop()
        {
        }
    }
}
