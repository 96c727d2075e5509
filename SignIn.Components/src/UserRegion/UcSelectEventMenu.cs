/*
 * Small fixed-size popup that offers three event status filters as hover-highlighted labels. A
 * click records the status in SelectedStatus and disposes the menu, so the caller reads
 * SelectedStatus after the menu is gone.
 */
using SignIn.Framework.Resource;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion
{
    /// <summary>
    /// 会议状态选择菜单（全部、进行中、已过期）：选中一项后关闭自身，SelectedStatus 为所选状态
    /// </summary>
    public class UcSelectEventMenu : UserControl
    {
        public UcSelectEventMenu()
        {
            Size = new Size(120, 96);
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            // If the menu is closed without a click, the status stays All.
            SelectedStatus = EventStatus.All;
            // Items are Top-docked, so the last one added sits highest: All shows first, then
            // Activing, then Ended. Three 31-pixel rows fit the 96-pixel height.
            AddItem(EventStatus.Ended, SR.GetResource("已过期会议"));
            AddItem(EventStatus.Activing, SR.GetResource("进行中会议"));
            AddItem(EventStatus.All, SR.GetResource("全部会议"));
        }

        public EventStatus SelectedStatus { get; private set; }

        private void AddItem(EventStatus status, string text)
        {
            var item = new Label
            {
                Text = text,
                Dock = DockStyle.Top,
                Height = 31,
                TextAlign = ContentAlignment.MiddleCenter,
                Cursor = Cursors.Hand,
                Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel),
            };
            item.MouseEnter += (s, e) => item.BackColor = Color.FromArgb(235, 241, 248);
            item.MouseLeave += (s, e) => item.BackColor = Color.White;
            item.Click += (s, e) =>
            {
                SelectedStatus = status;
                Dispose();
            };
            Controls.Add(item);
        }
    }
}
