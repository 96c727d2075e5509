/*
 * Abstract base for a layer on the design surface. It holds the editable properties that a
 * property grid shows through DisplayName (members marked Browsable(false) are hidden), a
 * per-instance Id, the selection state, and the colors for the border and resize handles.
 * Hit-testing, moving and painting are virtual here with neutral defaults: HitTest returns -1,
 * PointInWorkArea and IntersectsWith return false, and the rest do nothing until a subclass
 * replaces them. GetMouseOpeablePointRectangle builds its square from
 * GetMouseOpeablePointLocation, so a subclass that overrides only the location still gets matching
 * handle boxes.
 */
namespace SignIn.ChestCardDesigner.Layers
{
    using SignIn.Framework.Resource;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal abstract class LayerBase : ICloneable
    {
        private Color _backColor = Color.Transparent;

        private Color _borderColor = Color.SkyBlue;

        private int _borderSize = 1;

        private Color _opeablePointBackColor = Color.White;

        private Color _opeablePointBorderColor = Color.SkyBlue;

        protected LayerBase()
        {
            // Each instance gets a fresh GUID string as its Id when it is constructed, and the
            // private setter stops outside code from reassigning it.
            this.Id = Guid.NewGuid().ToString();
        }

        public string Id { get; private set; }

        [DisplayName("名称")]
        public virtual string Name { get; set; }

        [DisplayName("图标")]
        public virtual Image Icon { get; set; }

        [DisplayName("尺寸(毫米)")]
        public virtual SizeF Size { get; set; }

        [DisplayName("起始坐标")]
        public virtual Point Location { get; set; }

        [Browsable(false)]
        public virtual object Tag { get; set; }

        /// <summary>
        /// Handle indices run from 0 to this count minus one in the loops that hit-test and paint
        /// handles.
        /// </summary>
        [Browsable(false)]
        public abstract int MouseOperablePointNumber { get; }

        [DisplayName("背景色")]
        public virtual Color BackColor
        {
            get
            {
                return this._backColor;
            }
            set
            {
                this._backColor = value;
            }
        }

        [DisplayName("边框颜色")]
        public virtual Color BorderColor
        {
            get
            {
                return this._borderColor;
            }
            set
            {
                // An empty or transparent border color throws an ArgumentException with a
                // resource-looked-up message, so hiding the border has to be done through
                // BorderSize instead.
                if (value.IsEmpty || value == Color.Transparent)
                {
                    throw new ArgumentException(SR.GetResource("无效的边框颜色"));
                }
                this._borderColor = value;
            }
        }

        [DisplayName("边框线粗")]
        public virtual int BorderSize
        {
            get
            {
                return this._borderSize;
            }
            set
            {
                this._borderSize = value;
            }
        }

        /// <summary>
        /// Selected and SelectedTime change only through Select and UnSelect, which keep them in
        /// step: selected with a timestamp, or unselected with null.
        /// </summary>
        [Browsable(false)]
        public virtual bool Selected { get; private set; }

        [Browsable(false)]
        public DateTime? SelectedTime { get; private set; }

        [DisplayName("可操作点背景色")]
        public virtual Color MouseOpeablePointBackColor
        {
            get
            {
                return this._opeablePointBackColor;
            }
            set
            {
                this._opeablePointBackColor = value;
            }
        }

        [DisplayName("可操作点边框色")]
        public virtual Color MouseOpeablePointBorderColor
        {
            get
            {
                return this._opeablePointBorderColor;
            }
            set
            {
                this._opeablePointBorderColor = value;
            }
        }

        [Browsable(false)]
        public virtual Canvas OwnerCanvas { get; set; }

        [Browsable(false)]
        public virtual bool Invalidated { get; set; }

        public virtual void Select()
        {
            this.Selected = true;
            // SelectedTime records local time, and calling Select again on a layer that is already
            // selected refreshes it.
            this.SelectedTime = DateTime.Now;
        }

        public virtual void UnSelect()
        {
            this.Selected = false;
            this.SelectedTime = null;
        }

        public virtual Point GetMouseOpeablePointLocation(int pointIndex)
        {
            return new Point(0, 0);
        }

        public virtual Rectangle GetMouseOpeablePointRectangle(int pointIndex)
        {
            var center = this.GetMouseOpeablePointLocation(pointIndex);

            // The handle box is 9x9 and centered on the handle point. For a center at (20,30) it
            // becomes (16,26,9,9), which covers X 16 to 24 and Y 26 to 34.
            return new Rectangle(center.X - 4, center.Y - 4, 9, 9);
        }

        public virtual Cursor GetMouseOpeablePointCursor(int pointIndex)
        {
            return Cursors.Default;
        }

        /// <summary>
        /// Hit-test convention: -1 means the point misses the layer. Subclasses return a handle
        /// index, or a separate code for a hit on the body.
        /// </summary>
        public virtual int HitTest(Point point)
        {
            return -1;
        }

        public virtual bool PointInWorkArea(Point point)
        {
            return false;
        }

        public virtual bool IntersectsWith(Rectangle rectangle)
        {
            return false;
        }

        public virtual void Move(int deltaX, int deltaY)
        {

        }

        public virtual void MoveMouseOpeablePoint(Point point, int pointIndex)
        {

        }

        public object Clone()
        {
            // This is a shallow copy. Reference members such as Icon, Tag and OwnerCanvas are
            // shared with the copy, and the copy keeps the same Id string.
            return this.MemberwiseClone();
        }

        public virtual void Paint(Graphics g)
        {
        }

        protected virtual void PaintBackground(Graphics g)
        {
        }

        protected virtual void PaintMouseOpeablePoint(Graphics g)
        {
        }
    }
}
