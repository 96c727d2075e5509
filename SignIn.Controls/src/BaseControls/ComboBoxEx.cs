/*
 * Owner-drawn combo box. Each list item is painted as text that starts near the left edge and is
 * centred vertically. After each message whose number equals WM_NC_PAINT, a small filled triangle
 * is drawn over the right end of the window in DownButtonColor. The triangle is drawn on the
 * window device context, not in OnPaint, so it sits on top of whatever the base control painted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Controls.BaseControls
{
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            //双缓冲，消除重绘的闪烁
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Fixed owner drawing sends every item through ComboBoxEx_DrawItem. DropDownList
            // removes the editable text box, so a value can only be picked from the list.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            // UpdateStyles applies the SetStyle change above to the window.
            UpdateStyles();

            this.DrawItem += ComboBoxEx_DrawItem;
        }

        /// <summary>
        ///     Gets Or Sets DownButton Color
        /// </summary>
        public Color DownButtonColor { get; set; }

        private void ComboBoxEx_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, such as an empty selection. Then nothing
            // is painted, not even the background.
            if (e.Index >= 0)
            {
                e.DrawBackground();
                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Near;
                strFormat.LineAlignment = StringAlignment.Center;
                // The text is inset 2 pixels and uses the font and fore colour the event supplies,
                // which differ for the selected item.
                e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor),
                    new RectangleF(e.Bounds.X + 2, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), strFormat);

                e.DrawFocusRectangle();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so the triangle drawn below lands on top of the
            // control's own painting.
            base.WndProc(ref m);

            const int WM_NC_PAINT = 0xF;

            switch (m.Msg)
            {
                case WM_NC_PAINT:
                    // The window DC is released only after the Graphics wrapper has been disposed.
                    IntPtr p = Framework.Win32.Win32Methods.GetWindowDC(m.HWnd);
                    using (Graphics g = Graphics.FromHdc(p))
                    {
                        WriteDropDownButton(g);
                    }
                    Framework.Win32.Win32Methods.ReleaseDC(m.HWnd, p);
                    break;
            }
        }

        protected virtual void WriteDropDownButton(Graphics g)
        {
            // In the designer nothing extra is drawn.
            if (this.DesignMode)
            {
                return;
            }

            // An unset colour (Color.Empty) falls back to black.
            Color color = DownButtonColor;
            if (color == Color.Empty)
            {
                color = Color.Black;
            }

            // Example: Width 120 and Height 21 give a 17-pixel box at X 103 and a centre of (111,
            // 10). The triangle points are (108,9), (115,9) and (111,13), which form a small
            // downward arrow.
            int dropDownButtonWidth = 17;
            Rectangle lastRect = new Rectangle(this.Width - dropDownButtonWidth, 0, dropDownButtonWidth, this.Height);
            Point location = new Point(lastRect.Left + lastRect.Width / 2, lastRect.Top + lastRect.Height / 2);
            g.FillPolygon(new SolidBrush(color), new[]
            {
                new Point(location.X - 3, location.Y - 1),
                new Point(location.X + 4, location.Y - 1),
                new Point(location.X, location.Y + 3)
            });
        }
    }
}
