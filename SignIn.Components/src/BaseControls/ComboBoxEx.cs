/*
 * A non-editable, owner-drawn combo box that paints each list item itself, left-aligned and
 * centered vertically with a 2-pixel inset. When bound through DataSource with a DisplayMember,
 * the item text is read by reflection from the property of that name; otherwise the item's
 * ToString is used. DownButtonColor and WriteDropDownButton describe a small triangular arrow
 * drawn in a 17-pixel strip at the right edge, using Black when no color is set.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 美化下拉菜单
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // OwnerDrawFixed makes DrawItem fire for each item; DropDownList stops text entry so
            // only list values can be shown.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;

            // Applies the double-buffer style bit set above to the control.
            UpdateStyles();
            DrawItem += ComboBoxEx_DrawItem;
        }

        /// <summary>
        /// 下拉箭头颜色
        /// </summary>
        public Color DownButtonColor { get; set; }

        private void ComboBoxEx_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, such as the closed box with nothing
            // selected, so nothing is painted.
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            var sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            if (Items[e.Index] != null)
            {
                if (DataSource != null && !string.IsNullOrEmpty(DisplayMember))
                {
                    // The property is looked up on the item's own type at each draw; if it is
                    // missing or returns null, the row gets only its background and focus
                    // rectangle.
                    PropertyInfo info = Items[e.Index].GetType().GetProperty(DisplayMember);
                    if (info != null)
                    {
                        object value = info.GetValue(Items[e.Index], null);
                        if (value != null)
                        {
                            e.Graphics.DrawString(value.ToString().Trim(), e.Font, new SolidBrush(e.ForeColor),
                                new RectangleF(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
                        }
                    }
                }
                else
                {
                    e.Graphics.DrawString(Items[e.Index].ToString().Trim(), e.Font, new SolidBrush(e.ForeColor), new RectangleF(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
                }
            }
            e.DrawFocusRectangle();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        protected virtual void WriteDropDownButton(Graphics g)
        {
            if (DesignMode) return;

            Color c = DownButtonColor;
            if (c == Color.Empty)
                c = Color.Black;
            // Example: for a box 120 wide and 21 high the strip starts at x 103, the center is
            // (111, 10), and the triangle points are (108,9), (115,9) and (111,13).
            var r = new Rectangle(Width - 17, 0, 17, Height);
            var p = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
            if (!Enabled)
            {
                // When disabled, the client area is filled white and outlined in light gray before
                // the arrow is drawn.
                g.FillRectangle(new SolidBrush(Color.White), ClientRectangle);
                g.DrawRectangle(new Pen(Color.FromArgb(216, 216, 216)), Left, Top, Width - 1, Height - 2);
            }
            g.FillPolygon(new SolidBrush(c), new Point[]{
                new Point (p.X-3, p.Y-1),
                new Point(p.X+4 , p.Y-1),
                new Point(p.X, p.Y+3)
            });
        }
    }
}
