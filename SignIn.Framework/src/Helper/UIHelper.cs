/*
 * Static WinForms drawing helpers: millimetre/pixel conversion at a given DPI, border painting on
 * a control's client area, label text clipped with an ellipsis, text drawn rotated about a chosen
 * point of its rectangle, and a rounded window region. The three MillimetersToPixel overloads all
 * funnel into the double version. The border shortcuts all end in the five-argument
 * DrawDefaultBorder, which turns the flag set into per-side widths. Nothing is cached; each call
 * measures or draws anew.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SignIn.Common.Enums;

namespace SignIn.Framework.Helper
{
    /// <summary>
    /// 界面绘制辅助：毫米与像素换算、控件边框、旋转文字、圆角窗体
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// 默认屏幕DPI
        /// </summary>
        public const double DefaultDpi = 96d;

        /// <summary>
        /// One inch is 25.4 mm, so at the default 96 DPI one millimetre is about 3.78 pixels.
        /// </summary>
        private const double MillimetersPerInch = 25.4d;

        public static int MillimetersToPixel(double millimeters, double dpi = DefaultDpi)
        {
            // Rounded to the nearest whole pixel: 10 mm at 96 DPI is 10 / 25.4 * 96 = 37.8, giving
            // 38; 25.4 mm gives exactly 96.
            return (int)Math.Round(millimeters / MillimetersPerInch * dpi);
        }

        public static int MillimetersToPixel(int millimeters, double dpi = DefaultDpi)
        {
            return MillimetersToPixel((double)millimeters, dpi);
        }

        public static int MillimetersToPixel(decimal millimeters, double dpi = DefaultDpi)
        {
            return MillimetersToPixel((double)millimeters, dpi);
        }

        public static double PixelToMillimeters(double pixel, double dpi = DefaultDpi)
        {
            // Not rounded, unlike the other direction: 96 px at 96 DPI gives 25.4 mm, but 38 px
            // gives about 10.05 mm, so a round trip need not return the starting value.
            return pixel / dpi * MillimetersPerInch;
        }

        #region 边框

        /// <summary>
        /// 绘制控件四周边框（在控件的 Paint 中调用）
        /// </summary>
        public static void DrawBorder(this Control control, Color color, int width = 1, ButtonBorderStyle style = ButtonBorderStyle.Solid)
        {
            DrawDefaultBorder(control, BorderType.Left | BorderType.Top | BorderType.Right | BorderType.Bottom, color, width, style);
        }

        public static void DrawTopBorder(this Control control, Color color, int width = 1, ButtonBorderStyle style = ButtonBorderStyle.Solid)
        {
            DrawDefaultBorder(control, BorderType.Top, color, width, style);
        }

        public static void DrawBottomBorder(this Control control, Color color, int width = 1, ButtonBorderStyle style = ButtonBorderStyle.Solid)
        {
            DrawDefaultBorder(control, BorderType.Bottom, color, width, style);
        }

        public static void DrawDefaultBorder(this Control control, BorderType borderType)
        {
            DrawDefaultBorder(control, borderType, Color.FromArgb(227, 227, 227), 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Draws only the sides named in borderType, on the control's client area.
        /// </summary>
        public static void DrawDefaultBorder(this Control control, BorderType borderType, Color color, int width, ButtonBorderStyle style)
        {
            // A disposed control or an empty flag set draws nothing.
            if (control == null || control.IsDisposed || borderType == BorderType.None) return;
            // Draws through a new Graphics object for the control, disposed at once; the lines
            // last only until the control repaints, which is why the call belongs in its Paint
            // handler.
            using (var g = control.CreateGraphics())
            {
                // A side missing from the flags gets width 0, which ControlPaint draws as no line,
                // so only the requested sides appear, all in one colour and style.
                ControlPaint.DrawBorder(g, control.ClientRectangle,
                    color, (borderType & BorderType.Left) != 0 ? width : 0, style,
                    color, (borderType & BorderType.Top) != 0 ? width : 0, style,
                    color, (borderType & BorderType.Right) != 0 ? width : 0, style,
                    color, (borderType & BorderType.Bottom) != 0 ? width : 0, style);
            }
        }

        #endregion

        /// <summary>
        /// 文字超出宽度时截断显示（以"..."结尾），完整内容放在提示中
        /// </summary>
        public static void SafeShowText(Label label, string text, int maxWidth, ToolTip toolTip, string toolTipText)
        {
            // Null is shown as an empty label.
            text = text ?? "";
            var shown = text;
            if (TextRenderer.MeasureText(text, label.Font).Width > maxWidth)
            {
                const string ellipsis = "...";
                var length = text.Length;
                // Drops one character at a time from the end until the prefix plus "..." fits; if
                // nothing fits, length reaches 0 and the label shows only "...". Each step
                // measures again, so long text costs one measurement per removed character.
                while (length > 0 && TextRenderer.MeasureText(text.Substring(0, length) + ellipsis, label.Font).Width > maxWidth)
                {
                    length--;
                }
                shown = text.Substring(0, length) + ellipsis;
            }
            label.Text = shown;
            if (toolTip != null)
            {
                // The tooltip is cleared when the text fitted, so it appears only on clipped
                // labels; what it then shows is toolTipText, not necessarily text.
                toolTip.SetToolTip(label, shown == text ? "" : toolTipText);
            }
        }

        /// <summary>
        /// 在矩形区域内绘制旋转的文字，旋转中心由 center 指定
        /// </summary>
        public static void DrawRotateString(Graphics g, string text, float angle, int left, int top, int width, int height,
            Font font, Color color, StringFormat format, RotateCenterPointType center, bool drawRect = false)
        {
            // origin is the point of the rectangle the text turns about; any center value not
            // listed below, including the middle, falls to the default and uses the rectangle's
            // centre.
            PointF origin;
            switch (center)
            {
                case RotateCenterPointType.LeftTop:
                    origin = new PointF(left, top);
                    break;
                case RotateCenterPointType.RightTop:
                    origin = new PointF(left + width, top);
                    break;
                case RotateCenterPointType.LeftBottom:
                    origin = new PointF(left, top + height);
                    break;
                case RotateCenterPointType.RightBottom:
                    origin = new PointF(left + width, top + height);
                    break;
                case RotateCenterPointType.LeftCenter:
                    origin = new PointF(left, top + height / 2f);
                    break;
                case RotateCenterPointType.RightCenter:
                    origin = new PointF(left + width, top + height / 2f);
                    break;
                default:
                    origin = new PointF(left + width / 2f, top + height / 2f);
                    break;
            }
            // The graphics state is saved so the translate and rotate below are undone in finally
            // even if drawing throws, leaving the caller's transform as it was.
            var state = g.Save();
            try
            {
                g.TranslateTransform(origin.X, origin.Y);
                g.RotateTransform(angle);
                // The rectangle is moved into the translated space so that, before rotation, it
                // sits exactly at left/top/width/height: with the centre as origin and left 10,
                // top 20, width 100, height 40, origin is (60, 40) and rect is (-50, -20, 100,
                // 40).
                var rect = new RectangleF(left - origin.X, top - origin.Y, width, height);
                using (var brush = new SolidBrush(color))
                {
                    g.DrawString(text, font, brush, rect, format);
                }
                if (drawRect)
                {
                    // With drawRect the same rotated rectangle is outlined with a dotted pen in
                    // the text colour, showing where the layout box lands.
                    using (var pen = new Pen(color) { DashStyle = DashStyle.Dot })
                    {
                        g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
            }
            finally
            {
                g.Restore(state);
            }
        }

        /// <summary>
        /// 设置窗体为圆角
        /// </summary>
        public static void SetRoundRegion(Form form, int radius = 8)
        {
            if (form == null || form.Width <= 0 || form.Height <= 0) return;
            // d is the diameter of each corner arc; radius 8 gives 16-pixel corners.
            var d = radius * 2;
            using (var path = new GraphicsPath())
            {
                // Arcs run clockwise from the top-left corner (starting at 180 degrees) through
                // top-right, bottom-right and bottom-left; the path joins consecutive arcs with
                // straight edges, and CloseFigure adds the left edge.
                path.AddArc(0, 0, d, d, 180, 90);
                path.AddArc(form.Width - d, 0, d, d, 270, 90);
                path.AddArc(form.Width - d, form.Height - d, d, d, 0, 90);
                path.AddArc(0, form.Height - d, d, d, 90, 90);
                path.CloseFigure();
                // The region is built from the form's current size, so after a resize it has to be
                // set again; the Region holds its own shape, so disposing the path afterwards
                // leaves it in place.
                form.Region = new Region(path);
            }
        }
    }
}
