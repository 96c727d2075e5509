/*
 * Draws a text layer on top of a rotatable rectangle layer and places its warning icon. Paint
 * first lets the base layer draw, then PaintText renders the text into the layer's canvas
 * rectangle, rotated about the layer's rotation center when the angle is positive. It restores
 * every graphics setting it changed. GetInvalidateAreaPoint puts the warning icon at the right
 * edge, vertically centered, for middle-left text, rotating that spot for turned layers except
 * 180, and defers to the base otherwise.
 */
using SignIn.ChestCardDesigner.EventArgs;
using SignIn.ChestCardDesigner.Properties;
using SignIn.Common.Extensions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using SignIn.Framework.Resource;

namespace SignIn.ChestCardDesigner.Layers
{
    /// <summary>
    /// 文本图层
    /// </summary>
    internal class TextLayer : RotationRectangleLayer
    {
        /// <summary>
        /// 文本内容
        /// </summary>
        private string _text = SR.GetResource("自定义文本");

        /// <summary>
        /// 文本内容
        /// </summary>
        public string Text
        {
            set
            {
                this._text = value;
            }
            get { return this._text; }
        }

        /// <summary>
        /// 文本水平对齐类型
        /// </summary>
        private ContentAlignment _alignment = ContentAlignment.MiddleLeft;

        /// <summary>
        /// 文本水平对齐类型
        /// </summary>
        [DisplayName("文本对齐方式")]
        public ContentAlignment Alignment
        {
            set
            {
                this._alignment = value;
            }
            get { return this._alignment; }
        }

        /// <summary>
        /// 文本颜色
        /// </summary>
        private Color _foreColor = SystemColors.ControlText;

        /// <summary>
        /// 文本颜色
        /// </summary>
        [DisplayName("字体颜色")]
        public Color ForeColor
        {
            set
            {
                this._foreColor = value;
            }
            get { return this._foreColor; }
        }

        /// <summary>
        /// 文本字体
        /// </summary>
        private Font _font = new Font("微软雅黑", 9);

        /// <summary>
        /// 文本字体
        /// </summary>
        [DisplayName("字体")]
        public Font Font
        {
            set
            {
                // A null font is rejected here because PaintText passes Font straight to
                // DrawString.
                if (value == null) throw new ArgumentNullException(nameof(value));
                this._font = value;
            }
            get { return this._font; }
        }

        /// <summary>
        /// 是否需要根据内容自动调整字体大小
        /// </summary>
        [DisplayName("字体大小自适应")]
        public bool IsAutoFontSize { set; get; }

        /// <summary>
        /// 获取失效区域坐标
        /// </summary>
        /// <returns>坐标</returns>
        protected override Point GetInvalidateAreaPoint()
        {
            // 单行左对齐，重新计算warning点
            if (this.Alignment == ContentAlignment.MiddleLeft &&
                this.RotationAngle != RotationAngleType.Angle180)
            {
                // Reached for 90, 270 or any other angle that is not zero, 360 or 180. The icon
                // rectangle is built in unrotated canvas coordinates, then rotated about the same
                // center the text uses, so the returned corner follows the turned layer.
                if (this.RotationAngle != RotationAngleType.None &&
                    this.RotationAngle != RotationAngleType.Angle360)
                {
                    var rotateCenter = this.GetRotateCenterPoint(this.BaseRectangle);
                    var rect = this.GetOwnerCanvasRectangle(this.BaseRectangle);
                    // Example: a canvas rectangle at (10,20) sized 100x30 with a 16x16 icon gives
                    // (10+100-16, 20+(30-16)/2) = (94, 27).
                    var iconLocation = new Point(rect.X + rect.Width - Resources.Icon_Warnning.Width,
                        rect.Y + (rect.Height - Resources.Icon_Warnning.Height) / 2);
                    var iconRect = new Rectangle(iconLocation, Resources.Icon_Warnning.Size);
                    rect = this.GetRotatedRectangle(iconRect, (int)this.RotationAngle, rotateCenter);
                    return rect.Location;
                }

                // Unrotated case (None or Angle360): the same right-edge, vertically centered
                // point, with no rotation applied.
                var r = this.GetOwnerCanvasRectangle(this.BaseRectangle);
                return new Point(r.X + r.Width - Resources.Icon_Warnning.Width,
                    r.Y + (r.Height - Resources.Icon_Warnning.Height) / 2);
            }
            else
            {
                // Other alignments, or a 180-degree turn, use the base layer's point.
                return base.GetInvalidateAreaPoint();
            }
        }

        /// <summary>
        /// 图层绘图
        /// </summary>
        /// <param name="g">画布绘图表面</param>
        public override void Paint(Graphics g)
        {
            // Base drawing goes first so the text is painted over it.
            base.Paint(g);
            this.PaintText(g);
        }

        /// <summary>
        /// 绘制文本
        /// </summary>
        /// <param name="g">画布绘图表面</param>
        protected virtual void PaintText(Graphics g)
        {
            if (!string.IsNullOrEmpty(this.Text))
            {
                // Transform and quality settings are saved so the finally block can restore them,
                // leaving the shared Graphics unchanged for later layers even if drawing throws.
                var tm = g.Transform;
                var sm = g.SmoothingMode;
                var im = g.InterpolationMode;
                var cq = g.CompositingQuality;
                var th = g.TextRenderingHint;

                try
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;

                    // 计算旋转
                    if ((int)this.RotationAngle > 0)
                    {
                        // The new matrix replaces any transform already on g instead of combining
                        // with it while the text is drawn; Angle360 makes a full turn that leaves
                        // the text in place.
                        using (var mat = new Matrix())
                        {
                            mat.RotateAt((int)this.RotationAngle,
                                this.GetRotateCenterPoint(this.BaseRectangle), MatrixOrder.Append);
                            g.Transform = mat;
                        }
                    }

                    // 绘制
                    var fmt = this.Alignment.ConvertToStringFormat();
                    // Text is laid out inside the layer's canvas rectangle with the StringFormat
                    // derived from Alignment; rotation comes from the transform, not from the
                    // rectangle.
                    g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor),
                        this.GetOwnerCanvasRectangle(this.BaseRectangle), fmt);
                }
                finally
                {
                    g.Transform = tm;
                    g.SmoothingMode = sm;
                    g.InterpolationMode = im;
                    g.CompositingQuality = cq;
                    g.TextRenderingHint = th;
                }
            }
        }
    }
}
