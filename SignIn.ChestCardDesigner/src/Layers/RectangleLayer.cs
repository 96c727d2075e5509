/*
 * Rectangular layer that stores its geometry as a pixel rectangle and implements hit-testing,
 * eight resize handles, moving, and painting of the background, border, warning icon and selection
 * decorations. Size is exposed in millimeters and converted both ways, while Location and
 * Rectangle are in pixels. Every paint path passes its rectangles through GetOwnerCanvasRectangle,
 * and Rectangle, ResetRectange and the paint helpers are virtual, so a subclass can change which
 * geometry is edited and drawn. Handle indices run 0 to 7 in reading order: the top row left,
 * middle and right, then middle-left and middle-right, then the bottom row left, middle and right.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using SignIn.ChestCardDesigner.Properties;
using SignIn.Framework.Helper;

namespace SignIn.ChestCardDesigner.Layers
{
    using SignIn.Framework.Resource;

    internal class RectangleLayer : LayerBase
    {
        /// <summary>
        /// This is the stored geometry in pixels. Location, Size, Move and the base ResetRectange
        /// all write into this one field.
        /// </summary>
        private Rectangle _rectangle;
        private Font _sizeInfoFont = new Font("Verdana", 7f);

        private Color _sizeLocationForeColor = Color.Blue;

        /// <summary>
        /// The default layer is a 1x1 pixel rectangle at the origin.
        /// </summary>
        public RectangleLayer() : this(0, 0, 1, 1)
        {

        }

        protected RectangleLayer(int x, int y, int width, int height)
        {
            this._rectangle = new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// The location is in pixels, while the size is in millimeters and is converted to whole
        /// pixels here.
        /// </summary>
        public RectangleLayer(Point location, Size size) : this(location.X, location.Y, UIHelper.MillimetersToPixel(size.Width), UIHelper.MillimetersToPixel(size.Height))
        {

        }

        public virtual Rectangle Rectangle
        {
            get
            {
                return this._rectangle;
            }
            protected set
            {
                this._rectangle = value;
            }
        }

        public virtual bool ShowRectangleDetailInfo { get; set; }

        public override Point Location
        {
            get
            {
                return this._rectangle.Location;
            }
            set
            {
                this._rectangle.Location = value;
            }
        }

        /// <summary>
        /// 尺寸（毫米）
        /// </summary>
        public override SizeF Size
        {
            get
            {
                // Size is stored as whole pixels, so a millimeter value set here comes back only
                // as precise as the pixel grid allows.
                return new SizeF((float)UIHelper.PixelToMillimeters(_rectangle.Width), (float)UIHelper.PixelToMillimeters(_rectangle.Height));
            }
            set
            {
                this._rectangle.Size = new Size(UIHelper.MillimetersToPixel(value.Width), UIHelper.MillimetersToPixel(value.Height));
            }
        }

        public Font SizeLocationFont
        {
            get
            {
                return this._sizeInfoFont;
            }
            set
            {
                // A null font throws ArgumentNullException, so the label painters always have a
                // font to measure and draw with.
                if (value == null) { throw new ArgumentNullException(nameof(value)); }
                this._sizeInfoFont = value;
            }
        }

        public Color SizeLocationForeColor
        {
            get
            {
                return this._sizeLocationForeColor;
            }
            set
            {
                this._sizeLocationForeColor = value;
            }
        }

        public override int MouseOperablePointNumber
        {
            get
            {
                return 8;
            }
        }

        /// <summary>
        /// 获取操作点相应鼠标样式
        /// </summary>
        /// <param name="pointIndex"></param>
        /// <returns></returns>
        public override Cursor GetMouseOpeablePointCursor(int pointIndex)
        {
            Cursor cursor = Cursors.Default;

            // Corner handles get diagonal cursors (0 and 7 share one diagonal, 2 and 5 the other)
            // and edge midpoints get vertical or horizontal ones. Any index outside 0 to 7 gets
            // the default cursor.
            switch (pointIndex)
            {
                case 0:
                    cursor = Cursors.SizeNWSE;
                    break;

                case 1:
                    cursor = Cursors.SizeNS;
                    break;

                case 2:
                    cursor = Cursors.SizeNESW;
                    break;

                case 3:
                    cursor = Cursors.SizeWE;
                    break;

                case 4:
                    cursor = Cursors.SizeWE;
                    break;

                case 5:
                    cursor = Cursors.SizeNESW;
                    break;

                case 6:
                    cursor = Cursors.SizeNS;
                    break;

                case 7:
                    cursor = Cursors.SizeNWSE;
                    break;
            }
            return cursor;
        }

        /// <summary>
        /// 获取操作点坐标
        /// </summary>
        /// <param name="pointIndex"></param>
        /// <returns></returns>
        public override Point GetMouseOpeablePointLocation(int pointIndex)
        {
            // The point starts at the top-left corner, and only the coordinates a given handle
            // needs are replaced. Index 0 and any out-of-range index return the top-left. For
            // (10,20,100,40) the center is (60,40), so handle 4 sits at (110,40).
            int centerX = this.Rectangle.X + this.Rectangle.Width / 2;
            int centerY = this.Rectangle.Y + this.Rectangle.Height / 2;

            int pointX = this.Rectangle.X;
            int pointY = this.Rectangle.Y;

            switch (pointIndex)
            {
                case 1:
                    pointX = centerX;
                    break;

                case 2:
                    pointX = this.Rectangle.Right;
                    break;

                case 3:
                    pointY = centerY;
                    break;

                case 4:
                    pointX = this.Rectangle.Right;
                    pointY = centerY;
                    break;

                case 5:
                    pointY = this.Rectangle.Bottom;
                    break;

                case 6:
                    pointX = centerX;
                    pointY = this.Rectangle.Bottom;
                    break;

                case 7:
                    pointX = this.Rectangle.Right;
                    pointY = this.Rectangle.Bottom;
                    break;
                default:
                    break;
            }
            return new Point(pointX, pointY);
        }

        public override bool PointInWorkArea(Point point)
        {
            return this.Rectangle.Contains(point);
        }

        /// <summary>
        /// Returns true only when the given rectangle wholly contains this layer's rectangle. A
        /// partial overlap returns false.
        /// </summary>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            return rectangle.Contains(this.Rectangle);
        }

        public override int HitTest(Point point)
        {
            // Handles are tested only on a selected layer, and before the body, so a handle wins
            // where it overlaps the body. Handle boxes reach 4 pixels past the edge, so a selected
            // layer also catches points just outside it.
            if (this.Selected)
            {
                for (int i = 0; i < this.MouseOperablePointNumber; i++)
                {
                    var rectangle = this.GetMouseOpeablePointRectangle(i);
                    if (rectangle.Contains(point))
                    {
                        return i;
                    }
                }
            }
            if (this.PointInWorkArea(point))
            {
                // 100 is the code for a body hit. It is distinct from the handle indices 0 to 7
                // and from the miss code -1.
                return 100;
            }
            return -1;
        }

        protected virtual Rectangle GetOwnerCanvasRectangle(Rectangle rect)
        {
            // This hook is the identity here. All painting routes its rectangles through it, so an
            // override can remap drawing coordinates without touching the stored geometry.
            return rect;
        }

        public override void Move(int deltaX, int deltaY)
        {
            this._rectangle.X += deltaX;
            this._rectangle.Y += deltaY;
        }

        public override void MoveMouseOpeablePoint(Point point, int pointIndex)
        {
            // Each handle moves only the edges it touches, and the other edges stay fixed. For
            // (10,20,100,40), dragging handle 4 to X 150 moves the right edge from 110 to 150 and
            // gives (10,20,140,40); handle 0 moves the left and top edges together.
            int x1 = this.Rectangle.Left;
            int x2 = this.Rectangle.Right;
            int y1 = this.Rectangle.Top;
            int y2 = this.Rectangle.Bottom;
            switch (pointIndex)
            {
                case 0:
                    x1 = point.X;
                    y1 = point.Y;
                    break;

                case 1:
                    y1 = point.Y;
                    break;

                case 2:
                    x2 = point.X;
                    y1 = point.Y;
                    break;

                case 3:
                    x1 = point.X;
                    break;

                case 4:
                    x2 = point.X;
                    break;

                case 5:
                    x1 = point.X;
                    y2 = point.Y;
                    break;

                case 6:
                    y2 = point.Y;
                    break;

                case 7:
                    x2 = point.X;
                    y2 = point.Y;
                    break;

            }
            // Width and height are recomputed from the edges and handed to the virtual
            // ResetRectange, so a subclass decides which rectangle receives the new bounds.
            this.ResetRectange(x1, y1, x2 - x1, y2 - y1);
        }

        protected virtual void ResetRectange(int x, int y, int width, int height)
        {
            this._rectangle.X = x;
            this._rectangle.Y = y;
            this._rectangle.Width = width;
            this._rectangle.Height = height;
        }

        #region ================重写绘制================

        protected override void PaintBackground(System.Drawing.Graphics g)
        {
            g.FillRectangle(new SolidBrush(this.BackColor), this.GetOwnerCanvasRectangle(this.Rectangle));
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="g"></param>
        public override void Paint(Graphics g)
        {
            // Drawing order is background, then border, then warning icon, then the selection
            // decorations on top.
            this.PaintBackground(g);

            // The border is skipped when its width is 0 or its color matches the background.
            if (this.BorderSize > 0 && this.BorderColor != this.BackColor)
            {
                g.DrawRectangle(new Pen(this.BorderColor, this.BorderSize), this.GetOwnerCanvasRectangle(this.Rectangle));
            }
            if (this.Invalidated)
            {
                this.PaintInvalidateArea(g);
            }
            if (this.Selected)
            {
                this.PaintSelectedState(g);
                this.PaintMouseOpeablePoint(g);
            }
        }

        /// <summary>
        /// 获取显示图标坐标
        /// </summary>
        /// <returns></returns>
        protected virtual Point GetInvalidateAreaPoint()
        {
            var rect = this.GetOwnerCanvasRectangle(this.Rectangle);
            // The warning icon sits at the left edge, centered vertically. For a 40-pixel-high
            // rectangle and a 16-pixel icon, the icon's top is 12 pixels below rect.Y.
            return new Point(rect.X, rect.Y + (rect.Height - Resources.Icon_Warnning.Height) / 2);
        }

        /// <summary>
        /// 绘制失效区域
        /// </summary>
        /// <param name="g"></param>
        protected virtual void PaintInvalidateArea(Graphics g)
        {
            Point point = this.GetInvalidateAreaPoint();
            g.DrawImage(Resources.Icon_Warnning, point);
        }

        protected override void PaintMouseOpeablePoint(Graphics g)
        {
            // Each handle uses the 9x9 box from the base rule, mapped through the canvas hook and
            // drawn as a filled, outlined circle.
            for (int i = 0; i < this.MouseOperablePointNumber; i++)
            {
                var rect = this.GetMouseOpeablePointRectangle(i);
                var circleRect = this.GetOwnerCanvasRectangle(rect);
                g.FillEllipse(new SolidBrush(this.MouseOpeablePointBackColor), circleRect);
                g.DrawEllipse(new Pen(this.MouseOpeablePointBorderColor), circleRect);
            }
        }

        /// <summary>
        /// 绘制选中效果
        /// </summary>
        /// <param name="g"></param>
        protected virtual void PaintSelectedState(Graphics g)
        {
            using (Pen pen = new Pen(Color.SkyBlue, 1f))
            {
                var rect = this.GetOwnerCanvasRectangle(this.Rectangle);
                g.DrawRectangle(pen, rect);
                // After the solid outline, the same pen switches to 3-on, 3-off dashes for guide
                // lines from the top-left corner up to Y 0 and across to X 0.
                pen.DashStyle = DashStyle.Dash;
                pen.DashPattern = new float[]
                {
                    3,
                    3
                };
                g.DrawLine(pen, rect.Location, new Point(rect.Location.X, 0));
                g.DrawLine(pen, rect.Location, new Point(0, rect.Location.Y));
                this.PaintSizeLoctionInfo(g);
            }
            int index = -1;
            // When more than one layer is selected, this layer's 1-based position in the canvas's
            // SelectedLayers order is drawn. A single selection, or a layer missing from that list
            // (IndexOf gives -1), draws nothing.
            if (this.OwnerCanvas != null && this.OwnerCanvas.SelectedLayers.Length > 1)
            {
                index = this.OwnerCanvas.SelectedLayers.ToList().IndexOf(this);
            }
            if (index > -1)
            {
                this.PaintMultiSelectIndexInfo(g, index);
            }
        }

        protected virtual void PaintSizeLoctionInfo(Graphics g)
        {
            if (this.ShowRectangleDetailInfo)
            {
                // The label is drawn only when enabled and when its color is non-empty,
                // non-transparent and different from the background. Values are converted to
                // millimeters and shown with two decimals.
                if (!this.SizeLocationForeColor.IsEmpty && this.SizeLocationForeColor != Color.Transparent && this.SizeLocationForeColor != this.BackColor)
                {
                    var textPoint = this.GetSizeLocationTextPoint();
                    var actualRect = this.GetOwnerCanvasRectangle(this.Rectangle);
                    g.DrawString(string.Format("[X:{0} Y:{1}][W:{2} H:{3}]", UIHelper.PixelToMillimeters(actualRect.X).ToString("F2"), UIHelper.PixelToMillimeters(actualRect.Y).ToString("F2"), UIHelper.PixelToMillimeters(actualRect.Width).ToString("F2"), UIHelper.PixelToMillimeters(actualRect.Height).ToString("F2")), this.SizeLocationFont, new SolidBrush(this.SizeLocationForeColor), textPoint);
                }
            }
        }

        protected virtual Point GetSizeLocationTextPoint()
        {
            var rect = this.GetOwnerCanvasRectangle(this.Rectangle);
            Point point;
            int textHeight = this.SizeLocationFont.Height;

            // The label goes 2 pixels above the rectangle. If the rectangle's top is less than one
            // text height from 0, it goes 2 pixels below the bottom instead: with a 12-pixel font
            // and rect.Y of 5, it lands at Bottom + 2.
            if (rect.Y < textHeight)
            {
                point = new Point(rect.X, rect.Y + rect.Height + 2);
            }
            else
            {
                point = new Point(rect.X + 2, rect.Y - textHeight - 2);
            }
            return point;
        }

        protected virtual void PaintMultiSelectIndexInfo(Graphics g, int index)
        {
            var rect = this.GetOwnerCanvasRectangle(this.Rectangle);
            string indexText = (index + 1).ToString();
            var textSize = g.MeasureString(indexText, SizeLocationFont);
            // The index box is a square whose side is the larger measured text dimension plus one.
            // It sits inside the right edge and one side-length below the top: text measuring 8x12
            // gives a 13-pixel square at (Right-13, Top+13).
            int actualHeight = (int)(Math.Max(textSize.Width, textSize.Height)) + 1;
            Rectangle indexRect = new Rectangle(new Point(rect.Right - actualHeight, rect.Top + actualHeight), new Size(actualHeight, actualHeight));
            indexRect = this.GetOwnerCanvasRectangle(indexRect);
            g.DrawString(indexText, this.SizeLocationFont, new SolidBrush(this.SizeLocationForeColor), indexRect);
        }
        #endregion
    }
}
