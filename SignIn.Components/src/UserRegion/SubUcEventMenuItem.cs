/*
 * Builds one clickable row of a meeting list for a CLEvent. A bold title label sits at the top,
 * and an info label below it shows the start and end times and the address. A click on the row or
 * on either label becomes one EventSelected notification with this item as sender, so a listener
 * can read CurrentEvent from it.
 */
using SignIn.Entity;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 会议列表中的一项：标题、时间与地点；点击时引发 EventSelected
    /// </summary>
    public class SubUcEventMenuItem : UserControl
    {
        public SubUcEventMenuItem(CLEvent currentEvent)
        {
            CurrentEvent = currentEvent;
            BackColor = Color.White;
            Cursor = Cursors.Hand;
            Margin = new Padding(0);
            var lblTitle = new Label
            {
                Text = currentEvent.Title,
                Dock = DockStyle.Top,
                Height = 44,
                AutoEllipsis = true,
                TextAlign = ContentAlignment.BottomLeft,
                Padding = new Padding(20, 0, 20, 0),
                Font = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel),
                ForeColor = Color.FromArgb(51, 51, 51),
            };
            var lblInfo = new Label
            {
                Text = string.Format("{0:yyyy-MM-dd HH:mm} ~ {1:yyyy-MM-dd HH:mm}    {2}", currentEvent.DateFrom, currentEvent.DateTo, currentEvent.Address),
                Dock = DockStyle.Fill,
                AutoEllipsis = true,
                TextAlign = ContentAlignment.TopLeft,
                Padding = new Padding(20, 8, 20, 0),
                Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel),
                ForeColor = Color.FromArgb(123, 141, 168),
            };
            // lblInfo is added before lblTitle because WinForms lays out docked controls starting
            // from the last one added. The Top-docked title therefore takes its 44 pixels first
            // and the Fill-docked info label gets the rest.
            Controls.Add(lblInfo);
            Controls.Add(lblTitle);
            foreach (Control c in new Control[] { this, lblTitle, lblInfo })
            {
                // Labels receive their own clicks, so the handler is hooked on the item and on
                // both labels. Each passes this item, not the clicked label, as sender.
                c.Click += (s, e) => EventSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        public CLEvent CurrentEvent { get; private set; }

        public event EventHandler EventSelected;
    }
}
