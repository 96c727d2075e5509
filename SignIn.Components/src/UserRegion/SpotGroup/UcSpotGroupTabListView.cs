/*
 * Adds a close mark to the top right of the spot group view shown above the spot list, and reports
 * clicks through CloseClick, leaving the hiding to subscribers.
 */
using SignIn.Entity;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SpotGroup
{
    /// <summary>
    /// 签到点列表上方弹出的分组选择（日期、地点、自定义分组页）：分组视图加一个关闭按钮
    /// </summary>
    public class UcSpotGroupTabListView : UcSpotGroupView
    {
        public UcSpotGroupTabListView(CLSpotGroup lastGroup)
            : base(lastGroup)
        {
            var lblClose = new Label
            {
                Text = "×",
                Size = new Size(24, 24),
                TextAlign = ContentAlignment.MiddleCenter,
                Cursor = Cursors.Hand,
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel),
            };
            // Placed from the width the base view has at construction; the right anchor then keeps
            // it 4 pixels from the right edge on resize.
            lblClose.Location = new Point(Width - lblClose.Width - 4, 4);
            lblClose.Click += (s, e) => CloseClick?.Invoke(this, EventArgs.Empty);
            Controls.Add(lblClose);
            // Brought to front so the base view's controls don't cover it.
            lblClose.BringToFront();
        }

        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        public event EventHandler CloseClick;
    }
}
