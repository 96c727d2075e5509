/*
 * Rectangle layer that can be shown rotated about its center by the RotationAngle value, read as
 * degrees. The base field keeps the unrotated rectangle, and the Rectangle getter returns a
 * rotated copy cached in _rotatedRectangle, which is cleared when the angle changes. Hit-testing,
 * handles and painting all read Rectangle, so they work on the rotated box. Move and ResetRectange
 * edit the rotated box, then rotate it back by 360 minus the angle to update the stored unrotated
 * rectangle, which keeps the two in step.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using SignIn.ChestCardDesigner.Properties;
using SignIn.Framework.Helper;

namespace SignIn.ChestCardDesigner.Layers
{
    internal class RotationRectangleLayer : RectangleLayer
    {
        private RotationAngleType _rotationAngle;
        private Rectangle _rotatedRectangle = Rectangle.Empty;

        public RotationRectangleLayer()
        {
        }

        [DisplayName("旋转角度")]
        public virtual RotationAngleType RotationAngle
        {
            get
            {
                return this._rotationAngle;
            }
            set
            {
                // The cache is cleared only on a real change, and the next read of Rectangle
                // recomputes it.
                if (this._rotationAngle != value)
                {
                    this._rotationAngle = value;
                    this._rotatedRectangle = Rectangle.Empty;
                }
            }
        }

        public override Rectangle Rectangle
        {
            get
            {
                if (this._rotationAngle != RotationAngleType.None)
                {
                    // An empty cache is recomputed from the unrotated rectangle. With no rotation,
                    // the unrotated rectangle is returned directly and the cache is not used.
                    if (this._rotatedRectangle.IsEmpty)
                    {
                        var rect = base.Rectangle;
                        _rotatedRectangle = this.GetRotatedRectangle(rect, (int)this.RotationAngle);
                    }
                    return this._rotatedRectangle;
                }
                return base.Rectangle;
            }
        }

        protected Rectangle BaseRectangle
        {
            get
            {
                return base.Rectangle;
            }
        }

        protected Rectangle RotatedRectangle
        {
            get
            {
                return this._rotatedRectangle;
            }
        }

        [DisplayName("是否显示旋转前矩形")]
        public bool ShowBaseRectangle { get; set; }

        /// <summary>
        /// 获取角度旋转后的矩形
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        protected Rectangle GetRotatedRectangle(Rectangle rectangle, int angle)
        {
            switch (angle)
            {
                // Rotating by 0, 180 or 360 degrees about the center leaves the same axis-aligned
                // bounds, so the rectangle is returned unchanged.
                case 0: return rectangle;
                case 180: return rectangle;
                case 360: return rectangle;
            }
            var rotateCenter = this.GetRotateCenterPoint(rectangle);
            return this.GetRotatedRectangle(rectangle, angle, rotateCenter);
        }

        /// <summary>
        /// 获取角度旋转后的矩形
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="angle"></param>
        /// <param name="centerPoint"></param>
        /// <returns></returns>
        protected Rectangle GetRotatedRectangle(Rectangle rectangle, int angle, Point centerPoint)
        {
            if (angle == 0 || angle == 360) { return rectangle; }

            Point[] originPoints = new Point[4] {
                rectangle.Location,
                new Point(rectangle.X+rectangle.Width,rectangle.Y),
                new Point(rectangle.Bottom,rectangle.Right),
                new Point(rectangle.X,rectangle.Y+rectangle.Height),
            };
            // The corners are rotated with a GDI+ Matrix about centerPoint. On the Y-down drawing
            // surface, positive angles turn clockwise.
            Matrix matrix = new Matrix();
            matrix.RotateAt(angle, centerPoint, MatrixOrder.Append);
            matrix.TransformPoints(originPoints);

            // startIndex picks which transformed corner becomes the new top-left, and newPoints[2]
            // is taken as the opposite corner. For (0,0,100,40) at 90 degrees about (50,20),
            // startIndex is 3: corner 3 (0,40) maps to (30,-30) and corner 1 (100,0) maps to
            // (70,70), giving (30,-30,40,100).
            var startIndex = 4 - (angle / 90);
            List<Point> newPoints = new List<Point>();
            for (int i = 0; i < 4; i++)
            {
                var index = startIndex + i;
                index = index >= 4 ? index % 4 : index;
                newPoints.Add(originPoints[index]);
            }
            var startPoint = newPoints[0];
            var endPoint = newPoints[2];

            return new Rectangle(startPoint, new Size(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y));
        }

        protected virtual Point GetRotateCenterPoint(Rectangle rect)
        {
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        protected override Point GetInvalidateAreaPoint()
        {
            // With no rotation, 180 or 360, the base placement applies. Otherwise the icon box is
            // placed in the unrotated rectangle, rotated with it about that rectangle's center,
            // and the rotated box's top-left is returned.
            if (RotationAngle == RotationAngleType.None || RotationAngle == RotationAngleType.Angle180 || RotationAngle == RotationAngleType.Angle360 ) { return base.GetInvalidateAreaPoint(); }
            var baseRect = this.GetOwnerCanvasRectangle(this.BaseRectangle);
            var invalidePoint = new Point(baseRect.X, baseRect.Y + (baseRect.Height - Resources.Icon_Warnning.Height) / 2);
            var rotateCenter = this.GetRotateCenterPoint(this.BaseRectangle);
            var invalideRect = new Rectangle(invalidePoint, Resources.Icon_Warnning.Size);
            baseRect = this.GetRotatedRectangle(invalideRect, (int)RotationAngle, rotateCenter);
            return baseRect.Location;
        }

        protected override void PaintSelectedState(Graphics g)
        {
            base.PaintSelectedState(g);
            if (this.ShowBaseRectangle)
            {
                // When ShowBaseRectangle is set, the unrotated outline is drawn dashed on top of
                // the normal selection decorations.
                using (Pen pen = new Pen(Color.SkyBlue, 1f))
                {
                    pen.DashStyle = DashStyle.Dash;
                    pen.DashPattern = new float[]
                    {
                    3,
                    3
                    };
                    g.DrawRectangle(pen, this.BaseRectangle);
                }
            }
        }

        protected override void PaintSizeLoctionInfo(Graphics g)
        {
            if (this.ShowRectangleDetailInfo)
            {
                var actualRect = this.GetOwnerCanvasRectangle(this.Rectangle);
                var textPoint = this.GetSizeLocationTextPoint();
                // Unlike the base version, this draws without checking the color, and it appends
                // the angle, for example [90°], when the angle is above zero.
                g.DrawString(string.Format("[X:{0} Y:{1}][W:{2} H:{3}] {4}",
                    UIHelper.PixelToMillimeters(actualRect.X).ToString("F2"),
                    UIHelper.PixelToMillimeters(actualRect.Y).ToString("F2"),
                    UIHelper.PixelToMillimeters(actualRect.Width).ToString("F2"),
                    UIHelper.PixelToMillimeters(actualRect.Height).ToString("F2"),
                    (int)RotationAngle > 0 ? string.Format("[{0}°]", (int)RotationAngle) : ""),
                    this.SizeLocationFont, new SolidBrush(this.SizeLocationForeColor),
                    textPoint);
            }
        }

        public override void Move(int deltaX, int deltaY)
        {
            if (RotationAngle != RotationAngleType.None)
            {
                // In the rotated case the displayed box is shifted, then rotated by the
                // complementary angle about its own center to recover the unrotated rectangle; for
                // 90 degrees that reverse rotation is 270. The cache stays valid because it was
                // moved directly.
                this._rotatedRectangle.X += deltaX;
                this._rotatedRectangle.Y += deltaY;
                base.Rectangle = this.GetRotatedRectangle(_rotatedRectangle, 360 - (int)RotationAngle );
            }
            else
            {
                var rect = base.Rectangle;
                rect.X += deltaX;
                rect.Y += deltaY;
                base.Rectangle = rect;
                _rotatedRectangle = Rectangle.Empty;
            }
        }

        protected override void ResetRectange(int x, int y, int width, int height)
        {
            if (RotationAngle != RotationAngleType.None)
            {
                // Handle drags produce bounds in displayed coordinates. So the rotated box is set
                // first, and the unrotated one is derived by the reverse rotation, just as Move
                // does.
                this._rotatedRectangle.X = x;
                this._rotatedRectangle.Y = y;
                this._rotatedRectangle.Width = width;
                this._rotatedRectangle.Height = height;
                base.Rectangle = this.GetRotatedRectangle(_rotatedRectangle, 360 - (int)RotationAngle);
            }
            else
            {
                var rect = base.Rectangle;
                rect.X = x;
                rect.Y = y;
                rect.Width = width;
                rect.Height = height;
                base.Rectangle = rect;
                _rotatedRectangle = Rectangle.Empty;
            }
        }
    }
}
