/*
 * A rectangle-shaped layer for the image-cut tool, whose only geometry is the single _rectangle
 * field; Location, Size, Rectangle, Move and ResetRectange all read or write it. Eight handles sit
 * on the corners and edge midpoints (indices 0–7). They are located from the rectangle, hit-tested
 * as 9x9 boxes through the base class, and dragged with MoveMouseOpeablePoint, which rebuilds the
 * rectangle from its four edges. HitTest checks handles only while selected, then the body. Paint
 * draws background and border, then selection visuals when selected, passing every rectangle
 * through GetOwnerCanvasRectangle so a subclass can remap drawing coordinates.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System;
using System.Windows.Forms;

namespace SignIn.Components.V6.ToolRegion.ImageCut
{
    /// <summary>
    /// 矩形部件层
    /// </summary>
    internal class RectangleLayer : LayerBase
    {
        #region 字段
        /// <summary>
        /// 矩形区域
        /// </summary>
        private Rectangle _rectangle;
        #endregion

        #region 初始化及构造函数

        /// <summary>
        /// Starts as a 1x1 rectangle at the origin; Rectangle.Contains then accepts only the point
        /// (0,0).
        /// </summary>
        public RectangleLayer()
            :this(0, 0, 1, 1)
        {
        }

        /// <summary>
        /// 初始化 <see cref="RectangleLayer"/> 类的新实例。
        /// </summary>
        /// <param name="x">矩形的左上角横坐标</param>
        /// <param name="y">矩形的左上角纵坐标</param>
        /// <param name="width">矩形的宽</param>
        /// <param name="height">矩形的高</param>
        protected RectangleLayer(int x, int y, int width, int height)
        {
            // The values are stored as given; no check rejects zero or negative width or height.
            _rectangle = new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// 初始化 <see cref="RectangleLayer"/> 类的新实例
        /// </summary>
        /// <param name="location">矩形的 <see cref="Point"/> 对象</param>
        /// <param name="size">矩形的 <see cref="Size"/> 对象</param>
        public RectangleLayer(Point location, Size size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }
        #endregion

        /// <summary>
        /// The font's Height decides whether GetSizeLocationTextPoint places text above or below
        /// the rectangle, and PaintMultiSelectIndexInfo measures and draws index numbers with this
        /// font and the colour below.
        /// </summary>
        private Font _sizeInfoFont = new Font( "Verdana", 7F );
        private Color _sizeLocationForeColor = Color.Blue;
        #region 属性
        /// <summary>
        /// 获取或设置部件的矩形区域
        /// </summary>
        public virtual Rectangle Rectangle
        {
            get { return _rectangle; }
            // Outside callers change the geometry only through Location, Size, Move,
            // MoveMouseOpeablePoint or ResetRectange.
            protected set { _rectangle = value; }
        }

        /// <summary>
        /// 获取或设置是否显示矩形区域的详细信息
        /// </summary>
        public virtual bool ShowRectangleDetailInfo { get; set; }

        /// <summary>
        /// 获取或设置模型的位置
        /// </summary>
        public override Point Location
        {
            get
            {
                // Location is the rectangle's top-left corner, so the base class's own Location
                // storage goes unused for this layer.
                return _rectangle.Location;
            }
            set
            {
                // Setting the location moves the rectangle and keeps its width and height.
                _rectangle.Location = value;
            }
        }

        /// <summary>
        /// 获取或设置部件层的尺寸(单位为毫米)
        /// </summary>
        public override SizeF Size
        {
            get
            {
                // Width and height are returned as they are stored, with no unit conversion.
                return new SizeF(_rectangle.Width, _rectangle.Height);
            }
            set
            {
                // Casting to int truncates toward zero, so 10.9 x 5.2 becomes 10 x 5; the top-left
                // corner stays where it is.
                _rectangle.Size = new Size((int)value.Width, (int)value.Height);
            }
        }

        /// <summary>
        /// 获取或设置矩形的尺寸和位置信息使用的字体
        /// </summary>
        public System.Drawing.Font SizeLocationFont
        {
            get { return _sizeInfoFont; }
            set
            {
                // Null is refused because GetSizeLocationTextPoint reads Font.Height and
                // PaintMultiSelectIndexInfo measures and draws with this font.
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _sizeInfoFont = value;
            }
        }

        /// <summary>
        /// 获取或设置矩形的尺寸和位置信息字体的前端画刷对象
        /// </summary>
        public Color SizeLocationForeColor
        {
            get { return _sizeLocationForeColor; }
            set
            {
                _sizeLocationForeColor = value;
            }
        }

        
        /// <summary>
        /// 获取矩形模型的鼠标可操作点的数目
        /// </summary>
        public override int MouseOperablePointNumber
        {
            get
            {
                // This count drives the loops in HitTest and PaintMouseOpeablePoint, so it must
                // match the cases 0–7 in the location, cursor and move switches.
                return 8;//左上(0) 上中(1) 右上(2) 左中(3) 右中(4) 左下(5) 下中(6) 右下(7)
            }
        }
        #endregion

        #region 虚方法

        /// <summary>
        /// 获取矩形模型的指定可操作点在鼠标位于此点时显示的鼠标光标
        /// </summary>
        /// <param name="pointIndex">可操作点的索引</param>
        /// <returns>矩形模型的指定可操作点所需要显示的 <see cref="Cursor"/> 对象</returns>
        public override Cursor GetMouseOpeablePointCursor(int pointIndex)
        {
            // Any index outside 0–7, including the HitTestResult codes -1 and 100, gets the
            // default arrow, so a raw HitTest result can be passed straight in.
            System.Windows.Forms.Cursor cur = System.Windows.Forms.Cursors.Default;

            // Opposite corners share a diagonal cursor (0 and 7 NWSE, 2 and 5 NESW); the top and
            // bottom midpoints get NS and the side midpoints get WE.
            switch (pointIndex)
            {
                case 0:
                    cur = System.Windows.Forms.Cursors.SizeNWSE;
                    break;
                case 1:
                    cur = System.Windows.Forms.Cursors.SizeNS;
                    break;
                case 2:
                    cur = System.Windows.Forms.Cursors.SizeNESW;
                    break;
                case 3:
                    cur = System.Windows.Forms.Cursors.SizeWE;
                    break;
                case 4:
                    cur = System.Windows.Forms.Cursors.SizeWE;
                    break;
                case 5:
                    cur = System.Windows.Forms.Cursors.SizeNESW;
                    break;
                case 6:
                    cur = System.Windows.Forms.Cursors.SizeNS;
                    break;
                case 7:
                    cur = System.Windows.Forms.Cursors.SizeNWSE;
                    break;
            }

            return cur;
        }

        /// <summary>
        /// 获取矩形模型的指定可操作点处于客户区的位置(可操作点为<see cref="MouseOperablePointNumber"/>值,值从0至<see cref="MouseOperablePointNumber"/>-1)
        /// </summary>
        /// <param name="pointIndex">可操作点的索引</param>
        /// <returns>矩形模型的指定可操作点处于客户区的 <see cref="Point"/> 对象</returns>
        public override Point GetMouseOpeablePointLocation(int pointIndex)
        {
            // Integer division rounds the midpoint down, so X=10 with Width=5 gives centerX=12.
            int centerX = this.Rectangle.X + this.Rectangle.Width / 2;
            int centerY = this.Rectangle.Y + this.Rectangle.Height / 2;

            // Starting from the top-left corner means index 0, and any unknown index, returns
            // Rectangle.Location.
            int x = this.Rectangle.X;
            int y = this.Rectangle.Y;

            switch (pointIndex)
            {
                case 1:
                    x = centerX;
                    break;
                case 2:
                    // Right is X+Width, so X=10 and Width=20 put this handle at x=30, just outside
                    // the area Contains accepts.
                    x = this.Rectangle.Right;
                    break;
                case 3:
                    y = centerY;
                    break;
                case 4:
                    x = this.Rectangle.Right;
                    y = centerY;
                    break;
                case 5:
                    y = this.Rectangle.Bottom;
                    break;
                case 6:
                    x = centerX;
                    y = this.Rectangle.Bottom;
                    break;
                case 7:
                    x = this.Rectangle.Right;
                    y = this.Rectangle.Bottom;
                    break;
            }

            return new Point(x, y);
        }
        /// <summary>
        /// 判断矩形模型的指定的点是否在工作区内
        /// </summary>
        /// <param name="point">要测试的 <see cref="Point"/> 对象</param>
        /// <returns>如果在工作已内, 返回 true , 否则返回 false </returns>
        public override bool PointInWorkArea(Point point)
        {
            // Contains includes the left and top edges but excludes the right and bottom ones; a
            // point at x=Right is outside the body, although a selected handle there can still be
            // hit.
            return this.Rectangle.Contains(point);
        }
        /// <summary>
        /// 判断矩形模型是否与指定的区域存在交集
        /// </summary>
        /// <param name="rectangle">要测试的 <see cref="Rectangle"/> 对象</param>
        /// <returns>如果相交存在照, 返回 true , 否则返回 false </returns>
        public override bool IntersectsWith(Rectangle rectangle)
        {
            // Returns true only when the given rectangle wholly contains this layer; partial
            // overlap gives false. For example, a box (0,0,50,50) against a layer (40,40,20,20)
            // returns false.
            return rectangle.Contains(Rectangle);
        }

        /// <summary>
        /// 测试矩形模型的矩形区域与指定的点是否存在交集
        /// </summary>
        /// <param name="point">要测试的 <see cref="Point"/> 对象</param>
        /// <returns>请参见<see cref="HitTestResult"/> 类</returns>
        /// <remarks> 如果矩形模型处于选择状态时, 首先判断哪个可操作点被命中, 再判断工作区范围</remarks> 
        public override int HitTest(Point point)
        {
            //测试可操作点
            if (this.Selected)
            {
                // Handles are tried in index order and the first hit wins. On a very small
                // rectangle the 9x9 boxes overlap, so lower indices take priority. A result of 0–7
                // is a handle index, separate from the -1 and 100 codes.
                for (int i = 0; i < this.MouseOperablePointNumber; ++i)
                {
                    // The base class gives a 9x9 box centred on the handle; a handle at (30,15)
                    // covers x 26–34 and y 11–19.
                    if (this.GetMouseOpeablePointRectangle(i).Contains(point))
                        return i;
                }
            }

            //测试工作区
            if (PointInWorkArea(point))
            {
                // Reached when the layer is unselected or no handle box contains the point.
                return HitTestResult.PointInWorkArea;
            }
            return HitTestResult.PointNotInWorkArea;
        }

        /// <summary>
        /// 获取矩形模型中指定的 <see cref="Rectangle"/> 在 <see cref="LayerBase.OwnerCanvas"/> 中的投影区域(请确保 <see cref="LayerBase.OwnerCanvas"/> 被指定)
        /// </summary>
        /// <param name="rect">要投影的矩形</param>
        /// <returns>指定的矩形在 <see cref="LayerBase.OwnerCanvas"/> 中的投影矩形</returns>
        /// <remarks>注意不能使用 <paramref name="rect"/> 参数修改矩形区域 <see cref="Rectangle"/></remarks>
        protected virtual Rectangle GetOwnerCanvasRectangle(Rectangle rect)
        {
            // Identity mapping: every rectangle this class paints, including handle boxes, passes
            // through here, so one override remaps all drawing.
            return rect;
        }

        /// <summary>
        /// 移动矩形模型
        /// </summary>
        /// <param name="deltaX">横向偏移量</param>
        /// <param name="deltaY">纵向偏移量</param>
        public override void Move(int deltaX, int deltaY)
        {
            // Only the position shifts; width and height are unchanged.
            _rectangle.X += deltaX;
            _rectangle.Y += deltaY;
        }

        /// <summary>
        /// 移动矩形模型的指定可操作点
        /// </summary>
        /// <param name="point">新的位置</param>
        /// <param name="pointIndex">可操作点的索引</param>
        public override void MoveMouseOpeablePoint(Point point, int pointIndex)
        {
            // All four edges are taken first and only the edges the handle controls are replaced,
            // so the opposite edges stay fixed. For example, rect (10,10,20,20) with handle 7
            // dragged to (50,40) gives (10,10,40,30).
            int x1 = this.Rectangle.Left;
            int x2 = this.Rectangle.Right;
            int y1 = this.Rectangle.Top;
            int y2 = this.Rectangle.Bottom;

            switch (pointIndex)
            {
                case 0: //左上
                    x1 = point.X;
                    y1 = point.Y;
                    break;
                case 1: //上中
                    y1 = point.Y;
                    break;
                case 2: //右上
                    x2 = point.X;
                    y1 = point.Y;
                    break;
                case 3: //左中
                    x1 = point.X;
                    break;
                case 4: //右中
                    x2 = point.X;
                    break;
                case 5: //左下
                    x1 = point.X;
                    y2 = point.Y;
                    break;
                case 6: //下中
                    y2 = point.Y;
                    break;
                case 7: //右下
                    x2 = point.X;
                    y2 = point.Y;
                    break;
            }

            // Dragging past the opposite edge yields a negative size: left 10, right 30 and handle
            // 3 moved to x=40 give x=40, width=-10, which is stored as is.
            ResetRectange(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>
        /// 重新设置矩形的大小和位置
        /// </summary>
        /// <param name="x">矩形左上角的横坐标</param>
        /// <param name="y">矩形左上角的纵坐标</param>
        /// <param name="width">矩形的宽</param>
        /// <param name="height">矩形的高</param>
        public virtual void ResetRectange(int x, int y, int width, int height)
        {
            // The fields are assigned directly, with no normalising or minimum size.
            _rectangle.X = x;
            _rectangle.Y = y;
            _rectangle.Width = width;
            _rectangle.Height = height;
        }


        /// <summary>
        /// 绘制模型背景
        /// </summary>
        /// <param name="g">用于绘制的 <see cref="Graphics"/> 对象</param>
        protected override void PaintBackground(Graphics g)
        {
            // BackColor defaults to Transparent, so by default this fill leaves nothing visible.
            g.FillRectangle(new SolidBrush(this.BackColor), this.GetOwnerCanvasRectangle(this.Rectangle));
        }

        /// <summary>
        /// 绘制矩形模型
        /// </summary>
        /// <param name="g">用于绘制的 <see cref="Graphics"/> 对象</param>
        public override void Paint(Graphics g)
        {
            this.PaintBackground(g);

            // The border is skipped when its width is zero or less, or when it is the same colour
            // as the background.
            if (this.BorderSize > 0 && this.BorderColor != this.BackColor)
            {
                g.DrawRectangle(new Pen(this.BorderColor, this.BorderSize), this.GetOwnerCanvasRectangle(this.Rectangle));
            }

            // Selection visuals are drawn after the border so they lie on top; the handles come
            // last and cover the outline.
            if (this.Selected)
            {
                //选择线
                this.PaintSelectedState(g);

                //可移动点
                this.PaintMouseOpeablePoint(g);
            }
        }

        /// <summary>
        /// 绘制矩形模型的指定可操作点
        /// </summary>
        /// <param name="g">用于绘制的 <see cref="Graphics"/> 对象</param>
        protected override void PaintMouseOpeablePoint(Graphics g)
        {
            // Each handle box is mapped through GetOwnerCanvasRectangle, then filled and outlined
            // as an ellipse.
            for (int i = 0; i < this.MouseOperablePointNumber; ++i)
            {
                Rectangle pointBounds = this.GetMouseOpeablePointRectangle(i);
                Rectangle viewBounds = this.GetOwnerCanvasRectangle(pointBounds);

                g.FillEllipse(new SolidBrush(MouseOpeablePointBackColor), viewBounds);
                g.DrawEllipse(new Pen(MouseOpeablePointBorderColor), viewBounds);
            }
        }

        /// <summary>
        /// 绘制矩形模型在选择状态下的指示
        /// </summary>
        /// <param name="g">用于绘制的 <see cref="Graphics"/> 对象</param>
        protected virtual void PaintSelectedState(Graphics g)
        {
            //选择线
            using (Pen pen = new Pen(Color.SkyBlue, 1))
            {
                // The selection outline is always SkyBlue and 1 px, whatever BorderColor and
                // BorderSize are.
                Rectangle bounds = this.GetOwnerCanvasRectangle(this.Rectangle);
                g.DrawRectangle(pen, bounds);

                //显示尺寸和位置信息
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // Three pixels drawn, then three skipped.
                pen.DashPattern = new float[] {3, 3};

                // Dashed guides run from the top-left corner to y=0 and x=0 of the drawing
                // surface, marking the rectangle's position.
                g.DrawLine(pen, bounds.Location, new Point(bounds.Location.X, 0));
                g.DrawLine(pen, bounds.Location, new Point(0, bounds.Location.Y));
            }

            // Called on every selected paint; the method itself checks ShowRectangleDetailInfo.
            this.PaintSizeLoctionInfo( g );
        }

        /// <summary>
        /// 绘制矩形尺寸和位置信息
        /// </summary>
        /// <param name="g">用于绘制的 <see cref="Graphics"/> 对象</param>
        protected virtual void PaintSizeLoctionInfo( Graphics g )
        {
            if (ShowRectangleDetailInfo)
            {
                // Text is considered only when the fore colour is set, not transparent and
                // different from the background.
                if (!this.SizeLocationForeColor.IsEmpty && this.SizeLocationForeColor != Color.Transparent && this.SizeLocationForeColor != this.BackColor)
                {
                    Point location = this.GetSizeLocationTextPoint();
                    Rectangle bounds = this.GetOwnerCanvasRectangle(this.Rectangle);
                }
            }
        }

        /// <summary>
        /// 获取尺寸和位置信息起始坐标
        /// </summary>
        /// <returns>尺寸和位置信息起始坐标</returns>
        protected virtual Point GetSizeLocationTextPoint()
        {
            Rectangle bounds = this.GetOwnerCanvasRectangle(this.Rectangle);
            Point Location;
            int strHeight = SizeLocationFont.Height;

            // If the space above the rectangle is less than one line of text, the point goes 2 px
            // below the bottom edge; otherwise it goes 2 px right and one line plus 2 px above.
            // With font height 12: Y=5 gives (X, Bottom+2), and Y=40 gives (X+2, 26).
            if (bounds.Y < strHeight)
            {
                Location = new Point(bounds.X, bounds.Y + bounds.Height + 2);
            }
            else
            {
                Location = new Point(bounds.X + 2, bounds.Y - strHeight - 2);
            }
            return Location;
        }


        /// <summary>
        /// 绘制多选索引指示
        /// </summary>
        /// <param name="g">用于绘制的 <see cref="Graphics"/> 对象</param>
        /// <param name="index">指示索引</param>
        protected virtual void PaintMultiSelectIndexInfo(Graphics g, int index)
        {
            Rectangle bounds = this.GetOwnerCanvasRectangle(this.Rectangle);

            // The index is zero-based, so the number shown starts at 1.
            string indexText = (index + 1).ToString();
            SizeF sizeF = g.MeasureString(indexText, this.SizeLocationFont);
            // The square's side is the larger of the measured width and height, truncated, plus 1,
            // so the text fits either way.
            int wh = (int)Math.Max(sizeF.Width, sizeF.Height) + 1;

            // The square sits flush with the right edge and one side length below the top; bounds
            // (10,10,100,50) with wh=12 gives (98,22,12,12).
            Rectangle rct = new Rectangle(new Point(bounds.Right - wh, bounds.Top + wh), new Size(wh, wh));
            rct = this.GetOwnerCanvasRectangle(rct);
            g.DrawString(indexText, this.SizeLocationFont, new SolidBrush(this.SizeLocationForeColor), rct);
        }
        #endregion
    }
}
