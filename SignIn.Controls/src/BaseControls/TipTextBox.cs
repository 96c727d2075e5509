/*
 * TextBox that, after the native control paints, draws placeholder text when the box is empty,
 * enabled, editable and unfocused, and can draw a one-pixel border. Each property setter
 * invalidates the control, so the next WM_PAINT redraws with the new value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 带提示的文本框
    /// </summary>
    public class TipTextBox : TextBox
    {
        private string _tipText = string.Empty;
        private Color _tipColor = SystemColors.Highlight;
        private Font _tipFont = Control.DefaultFont;
        private const int WM_PAINT = 0xF;
        private bool _showBorder = true;

        public string TipText
        {
            get { return _tipText; }
            set
            {
                this._tipText = value;
                this.Invalidate();
            }
        }

        public Color TipColor
        {
            get { return _tipColor; }
            set
            {
                this._tipColor = value;
                this.Invalidate();
            }
        }

        public Font TipFont
        {
            get { return _tipFont; }
            set
            {
                this._tipFont = value;
                this.Invalidate();
            }
        }

        public bool ShowBorder
        {
            get { return this._showBorder; }
            set
            {
                this._showBorder = value;
                this.Invalidate();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The native paint runs first, so the placeholder and border are drawn on top of it.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && !String.IsNullOrEmpty(_tipText) && this.Text.Length == 0 &&
                this.Enabled && !this.ReadOnly && !this.Focused)
            {
                TextFormatFlags flags = TextFormatFlags.Default;
                // Alignment maps to horizontal flags; VerticalCenter is added when drawing. The
                // placeholder background is painted in BackColor.
                switch (this.TextAlign)
                {
                    case HorizontalAlignment.Center:
                        flags = TextFormatFlags.HorizontalCenter;
                        break;
                    case HorizontalAlignment.Left:
                        flags = TextFormatFlags.Default;
                        break;
                    case HorizontalAlignment.Right:
                        flags = TextFormatFlags.Right;
                        break;
                }
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                    TextRenderer.DrawText(g,
                        _tipText, _tipFont, this.ClientRectangle, _tipColor, this.BackColor, flags | TextFormatFlags.VerticalCenter);
            }

            // This check sits outside the WM_PAINT test, so the border is redrawn after every
            // message WndProc receives.
            if (this._showBorder)
            {
                // The border is LightBlue while focused and ActiveBorder otherwise.
                using (Pen p = new Pen(this.Focused ? Color.FromKnownColor(KnownColor.LightBlue) : Color.FromKnownColor(KnownColor.ActiveBorder), 1))
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    // Subtracting 1 keeps the right and bottom edges inside the client area. For a
                    // 100 by 20 client area, the outline runs from (0,0) to (99,19).
                    g.DrawRectangle(p, new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1));
                }
            }
        }
    }
}
