/*
 * Self-painted scroll bar whose orientation is fixed once, at construction, from the window style.
 * Setting Value or resizing turns Value into a pixel offset for the thumb in _thumbLeftOrTop.
 * OnPaint draws the arrows, border, channel and thumb, and stores the channel and thumb rectangles
 * that the mouse handlers test against. A mouse-down inside the channel starts a drag. Each later
 * move turns the thumb's pixel offset back into Value, and every mouse move raises ValueChanged
 * and then Scroll.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    public abstract class ScrollBarEx : UserControl
    {
        /// <summary>
        /// Default square for each arrow button. It is also the initial ArrowSize and gives
        /// HScrollBarEx its default height.
        /// </summary>
        public static readonly Size DefaultArrawSize = new Size(15, 15);

        /// <summary>
        /// No setter clamps these values, so Value can fall outside Minimum..Maximum and the thumb
        /// offset just follows the formulas.
        /// </summary>
        private int _minimum;
        private int _maximum = 100;
        private int _value;
        private int _largeChange = 10;
        private int _smallChange = 1;

        /// <summary>
        /// Pixel offset of the thumb from the inner edge of the first arrow along the scroll axis.
        /// The recalculation methods and the drag methods write it; painting and mouse-down read
        /// it.
        /// </summary>
        private int _thumbLeftOrTop;
        private Size _arrawSize;
        private int _borderSize;

        private Color _borderColor;
        private Color _channelBackColor;
        private Color _thumbBackColor;
        private Color _thumbMouseEnterBackColor;
        private Color _arrawBackColor;
        private Color _arrawForeColor;
        /// <summary>
        /// The painted thumb length, and also the floor for the length used to work out travel. The
        /// painter uses 50 instead when it is zero or negative.
        /// </summary>
        private int _thumbSize; //拖动条总大小
        private readonly ScrollOrientation _scrollOrientation;
        /// <summary>
        /// True only between a mouse-down inside the channel and the next mouse-up.
        /// </summary>
        private bool _scrollCanMove;
        /// <summary>
        /// Selects the hover colour for the thumb.
        /// </summary>
        private bool _mouseEnter;

        /// <summary>
        /// Filled in by the paint methods. They start out empty, so a mouse-down before the first
        /// paint never lands in the channel.
        /// </summary>
        private Rectangle _leftOrTopArrawRectangle;
        private Rectangle _rightOrBottomArrawRectangle;
        private Rectangle _thumbButtonRectangle;
        private Rectangle _channelRectangle; //通道的矩形范围
        /// <summary>
        /// Set at mouse-down from the press position, the thumb offset and the arrow size. The drag
        /// handlers subtract it together with the arrow size, so the thumb keeps its offset from the press.
        /// </summary>
        private int _clickPoint;

        /// <summary>
        /// Both events are raised from the mouse-move handler on every move over the control.
        /// Setting Value through code raises neither.
        /// </summary>
        public event EventHandler Scroll;
        public event EventHandler ValueChanged;

        protected bool IsVerticalScroll
        {
            get { return _scrollOrientation == ScrollOrientation.VerticalScroll; }
        }

        /// <summary>
        /// Construction Function
        /// </summary>
        protected ScrollBarEx()
        {
            // Hooks the mouse handlers. ResizeRedraw repaints after every resize, and the two
            // buffering styles paint in one buffered pass.
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            // The low style bit picks vertical. CreateParams is virtual, so a derived override
            // runs here before the derived constructor body and cannot rely on the derived class's
            // fields.
            if ((CreateParams.Style & 1) != 0)
            {
                _scrollOrientation = ScrollOrientation.VerticalScroll;
            }
            else
            {
                _scrollOrientation = ScrollOrientation.HorizontalScroll;
            }

            TabStop = false;
            // Default look: a 50-pixel thumb, arrow boxes in the channel colour, and a 1-pixel
            // white border.
            _thumbSize = 50;
            _channelBackColor = Color.FromArgb(232, 232, 236);
            _thumbBackColor = Color.FromArgb(208, 209, 215);
            _thumbMouseEnterBackColor = Color.FromArgb(136, 136, 136);
            _arrawSize = DefaultArrawSize;
            _borderColor = Color.White;
            _arrawBackColor = _channelBackColor;
            _arrawForeColor = Color.Black;
            _borderSize = 1;
        }

        /// <summary>
        /// Gets Or Sets LargeChange
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("LargeChange")]
        public int LargeChange
        {
            get { return _largeChange; }
            set
            {
                // LargeChange, Minimum and Maximum only repaint. The thumb offset is recomputed
                // only when Value is set or the size changes.
                _largeChange = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets SmallChange
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("SmallChange")]
        public int SmallChange
        {
            get { return _smallChange; }
            set
            {
                this._smallChange = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets Minimum
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Minimum")]
        public int Minimum
        {
            get { return _minimum; }
            set
            {
                _minimum = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets Maximum
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Maximum")]
        public int Maximum
        {
            get { return _maximum; }
            set
            {
                _maximum = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets Value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [Description("Value")]
        public int Value
        {
            get { return _value; }
            set
            {
                // The value is stored as given, without clamping and without raising any event.
                _value = value;
                // The thumb offset is computed from the current control size.
                ReCalculationValue();
                this.Invalidate();
            }
        }

        //在Value发生变化的时候，重新计算Thumb的位置
        private void ReCalculationValue()
        {
            if (_scrollOrientation == ScrollOrientation.VerticalScroll)
            {
                ReCalcuationHeight();
            }
            else
            {
                ReCalcuationWidth();
            }
        }

        /// <summary>
        /// 横滚动条
        /// </summary>
        private void ReCalcuationWidth()
        {
            // Example: Width 200 with 15-pixel arrows leaves a 170-pixel channel. LargeChange 10
            // and Maximum 100 give 10/100 * 170 = 17, which is raised to the 50-pixel minimum,
            // leaving 120 pixels of travel.
            int channelWidth = this.Width - ArrowSize.Width - ArrowSize.Width;
            int ThumbBarWidth = (int) ((float) (this.LargeChange)/this.Maximum*channelWidth);

            if (ThumbBarWidth > channelWidth)
            {
                ThumbBarWidth = channelWidth;
            }

            if ((ThumbBarWidth < this._thumbSize))
            {
                ThumbBarWidth = this._thumbSize;
            }

            int validateWidth = channelWidth - ThumbBarWidth;

            //控件拖动范围，为0时除数为0，出现死循环
            int controlRange = Maximum - Minimum - this.LargeChange;
            float percentage = 0f;
            if (controlRange != 0)
            {
                // Continuing the example: Minimum 0 gives a range of 100 - 0 - 10 = 90. Value 45
                // gives 0.5, which places the thumb 60 pixels along the channel.
                percentage = (float) (_value - Minimum)/controlRange;
            }

            float ThumbBarLeft = percentage*validateWidth;
            _thumbLeftOrTop = (int) ThumbBarLeft;
        }

        /// <summary>
        /// 纵滚动条
        /// </summary>
        private void ReCalcuationHeight()
        {
            // Same computation as the horizontal case, using Height and the arrow heights.
            int channelHeight = this.Height - ArrowSize.Height - ArrowSize.Height;
            int ThumbBarHeight = (int) ((float) (this.LargeChange)/this.Maximum*channelHeight);

            if (ThumbBarHeight > channelHeight)
            {
                ThumbBarHeight = channelHeight;
            }

            if ((ThumbBarHeight < this._thumbSize))
            {
                ThumbBarHeight = this._thumbSize;
            }

            int validateHeight = channelHeight - ThumbBarHeight;

            //控件拖动范围，为0时除数为0，出现死循环
            int controlRange = Maximum - Minimum - this.LargeChange;

            float percentage = 0f;
            if (controlRange != 0)
            {
                // When the range is zero the percentage stays 0, so the thumb stays at the top.
                percentage = (float) (_value - Minimum)/controlRange;
            }
            float ThumbBarTop = percentage*validateHeight;
            _thumbLeftOrTop = (int) ThumbBarTop;
        }


        /// <summary>
        /// Gets Or Sets ChannelBackColor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Channel BackColor")]
        public Color ChannelBackColor
        {
            get { return _channelBackColor; }
            set
            {
                _channelBackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets BorderColor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Border BackColor")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets ArrawBackColor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Arraw BackColor")]
        public Color ArrawBackColor
        {
            get { return _arrawBackColor; }
            set
            {
                _arrawBackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets ArrawForeColor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Arraw ForeColor")]
        public Color ArrawForeColor
        {
            get { return _arrawForeColor; }
            set
            {
                _arrawForeColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets ThumbBackColor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Thumb BackColor")]
        public Color ThumbBackColor
        {
            get { return _thumbBackColor; }
            set
            {
                _thumbBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets ThumbMouseEnterBackColor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Thumb Mouse Enter BackColor")]
        public Color ThumbMouseEnterBackColor
        {
            get { return _thumbMouseEnterBackColor; }
            set
            {
                _thumbMouseEnterBackColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets ArrowSize
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Arrow Size")]
        public Size ArrowSize
        {
            get { return _arrawSize; }
            set
            {
                // Sets the size of both arrow boxes and the channel's inset at each end. The thumb
                // offset is not recomputed.
                _arrawSize = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets ThumbWidth
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Thumb Width")]
        public int ThumbSize
        {
            get { return _thumbSize; }
            set
            {
                // Because it also floors the computed thumb length, a larger value shortens the
                // travel used for dragging and positioning.
                _thumbSize = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets Or Sets BorderSize
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Border Size")]
        public int BorderSize
        {
            get { return _borderSize; }
            set
            {
                // The thickness of the border strips and the inset of the channel and thumb across
                // the bar.
                _borderSize = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 去掉BorderStyle
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DefaultValue(false)]
        [Category("Skin")]
        [Description("Border Size")]
        public new BorderStyle BorderStyle
        {
            // Hidden from the designer and from code completion, but still forwarded to the base
            // property.
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        protected override System.Drawing.Rectangle GetScaledBounds(System.Drawing.Rectangle bounds,
            System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            // During automatic scaling only the length scales. A vertical bar keeps its width and
            // a horizontal bar keeps its height.
            if (IsVerticalScroll)
            {
                specified &= ~BoundsSpecified.Width;
            }
            else
            {
                specified &= ~BoundsSpecified.Height;
            }
            return base.GetScaledBounds(bounds, factor, specified);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The channel length depends on the size, so the thumb offset has to be worked out
            // again.
            ReCalculationValue();
        }

        /// <summary>
        /// The order matters. PaintChannelRectangle refreshes _channelRectangle, which the mouse
        /// code uses. The thumb must follow the channel. The last arrow must come after
        /// the channel, because the vertical border extends under it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            PaintLeftOrTopArraw(e);
            PaintChannelBorder(e);
            PaintChannelRectangle(e);
            PaintThumbButton(e);
            PaintRightOrBottomArraw(e);
        }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                base.AutoSize = value;
                // Turning AutoSize on snaps the thickness to one arrow, width for vertical and
                // height for horizontal.
                if (AutoSize)
                {
                    if (IsVerticalScroll)
                    {
                        this.Width = ArrowSize.Width;
                    }
                    else
                    {
                        this.Height = ArrowSize.Height;
                    }
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// 绘制上或左按钮
        /// </summary>
        /// <param name="e"></param>
        private void PaintLeftOrTopArraw(PaintEventArgs e)
        {
            // The first arrow box sits at the origin. With a 15 by 15 box the centre is (7, 7).
            _leftOrTopArrawRectangle = new Rectangle(new Point(0, 0), ArrowSize);
            SolidBrush ArrawBackColorBrush = new SolidBrush(ArrawBackColor);
            SolidBrush ArrawForeColorBrush = new SolidBrush(ArrawForeColor);

            e.Graphics.FillRectangle(ArrawBackColorBrush, _leftOrTopArrawRectangle);

            if (IsVerticalScroll)
            {
                //绘制向上按钮
                Point Pointtop = new Point(_leftOrTopArrawRectangle.Width/2, _leftOrTopArrawRectangle.Height/2);
                // Upward triangle: points (2,10), (12,10) and (7,4) for the default box.
                e.Graphics.FillPolygon(ArrawForeColorBrush, new Point[]
                {
                    new Point(Pointtop.X - 5, Pointtop.Y + 3),
                    new Point(Pointtop.X + 5, Pointtop.Y + 3),
                    new Point(Pointtop.X, Pointtop.Y - 3)
                });
            }
            else
            {
                //绘制向左按钮
                Point Pointleft = new Point(_leftOrTopArrawRectangle.Width/2, _leftOrTopArrawRectangle.Height/2);
                // Leftward triangle: points (10,2), (10,12) and (5,7) for the default box.
                e.Graphics.FillPolygon(ArrawForeColorBrush, new Point[]
                {
                    new Point(Pointleft.X + 3, Pointleft.Y - 5),
                    new Point(Pointleft.X + 3, Pointleft.Y + 5),
                    new Point(Pointleft.X - 2, Pointleft.Y)
                });
            }
        }

        /// <summary>
        /// 绘制通道边框
        /// </summary>
        /// <param name="e"></param>
        private void PaintChannelBorder(PaintEventArgs e)
        {
            Brush borderColor = new SolidBrush(BorderColor);
            // A vertical bar gets left and right strips that run from below the top arrow to the
            // bottom of the control. A horizontal bar gets top and bottom strips between the two
            // arrows.
            if (IsVerticalScroll)
            {
                e.Graphics.FillRectangle(borderColor,
                    new Rectangle(0, ArrowSize.Height, _borderSize, this.Height - ArrowSize.Height));
                e.Graphics.FillRectangle(borderColor,
                    new Rectangle(this.Width - _borderSize, ArrowSize.Height, _borderSize,
                        (this.Height - ArrowSize.Height)));
            }
            else
            {
                e.Graphics.FillRectangle(borderColor,
                    new Rectangle(ArrowSize.Width, 0, this.Width - this.ArrowSize.Width - this.ArrowSize.Width,
                        _borderSize));
                e.Graphics.FillRectangle(borderColor,
                    new Rectangle(ArrowSize.Width, this.Height - _borderSize,
                        this.Width - ArrowSize.Width - ArrowSize.Width, _borderSize));
            }
        }

        /// <summary>
        /// 绘制通道
        /// </summary>
        /// <param name="e"></param>
        private void PaintChannelRectangle(PaintEventArgs e)
        {
            Brush channelColor = new SolidBrush(ChannelBackColor);
            if (IsVerticalScroll)
            {
                // The channel lies between the arrows and is inset by the border on both sides
                // across the bar. For example, a horizontal bar of 200 by 15 with a 1-pixel border
                // gives (15, 1, 170, 13).
                _channelRectangle = new Rectangle(_borderSize, (ArrowSize.Height), (this.Width - _borderSize*2),
                    (this.Height - ArrowSize.Height - ArrowSize.Height));
                e.Graphics.FillRectangle(channelColor, _channelRectangle);
            }
            else
            {
                _channelRectangle = new Rectangle(ArrowSize.Width, _borderSize,
                    (this.Width - ArrowSize.Width - ArrowSize.Width), (Height - _borderSize*2));
                e.Graphics.FillRectangle(channelColor, _channelRectangle);
            }
        }

        /// <summary>
        /// 绘制可移动的按钮
        /// </summary>
        /// <param name="e"></param>
        private void PaintThumbButton(PaintEventArgs e)
        {
            SolidBrush thumbBackColorBrush = new SolidBrush(ThumbBackColor);
            // The hover colour is used while the pointer is over the thumb or while dragging.
            if (_mouseEnter)
            {
                thumbBackColorBrush = new SolidBrush(ThumbMouseEnterBackColor);
            }
            if (IsVerticalScroll)
            {
                _thumbButtonRectangle = new Rectangle(_borderSize, (this.ArrowSize.Height + _thumbLeftOrTop),
                    (this.Width - _borderSize*2), (_thumbSize <= 0 ? 50 : _thumbSize));

                e.Graphics.FillRectangle(thumbBackColorBrush, _thumbButtonRectangle);
            }
            else
            {
                // Example: an offset of 60 puts the thumb at X 75, 50 pixels long, inside the
                // 1-pixel border.
                _thumbButtonRectangle = new Rectangle(ArrowSize.Width + _thumbLeftOrTop, _borderSize,
                    (_thumbSize <= 0 ? 50 : _thumbSize), (Height - _borderSize*2));
                e.Graphics.FillRectangle(thumbBackColorBrush, _thumbButtonRectangle);
            }
        }

        /// <summary>
        /// 绘制右或下按钮
        /// </summary>
        /// <param name="e"></param>
        private void PaintRightOrBottomArraw(PaintEventArgs e)
        {
            // The second arrow box takes the bottom-right corner. For a horizontal bar of 200 by
            // 15 it sits at X 185 and its triangle is (189,2), (189,12), (194,7).
            _rightOrBottomArrawRectangle = new Rectangle(new Point(Width - ArrowSize.Width, Height - ArrowSize.Height),
                ArrowSize);
            SolidBrush ArrawBackColorBrush = new SolidBrush(ArrawBackColor);
            SolidBrush ArrawForeColorBrush = new SolidBrush(ArrawForeColor);

            e.Graphics.FillRectangle(ArrawBackColorBrush, _rightOrBottomArrawRectangle);
            //这里是呈现右面箭头的样式
            if (IsVerticalScroll)
            {
                Point Pointtop = new Point(_rightOrBottomArrawRectangle.Width/2,
                    (_rightOrBottomArrawRectangle.Top + _rightOrBottomArrawRectangle.Height/2));
                e.Graphics.FillPolygon(ArrawForeColorBrush, new Point[]
                {
                    new Point(Pointtop.X - 5, Pointtop.Y - 3),
                    new Point(Pointtop.X + 5, Pointtop.Y - 3),
                    new Point(Pointtop.X - 1, Pointtop.Y + 2)
                });
            }
            else
            {
                Point Pointbottom = new Point((_rightOrBottomArrawRectangle.Left + _rightOrBottomArrawRectangle.Width/2),
                    _rightOrBottomArrawRectangle.Top + _rightOrBottomArrawRectangle.Height/2);
                e.Graphics.FillPolygon(ArrawForeColorBrush, new Point[]
                {
                    new Point(Pointbottom.X - 3, Pointbottom.Y - 5),
                    new Point(Pointbottom.X - 3, Pointbottom.Y + 5),
                    new Point(Pointbottom.X + 2, Pointbottom.Y)
                });
            }
        }

        /// <summary>
        /// Wires the five mouse handlers that drive hover state and dragging.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            Name = "KScrollbar";
            MouseDown += ScrollbarEx_MouseDown;
            MouseMove += ScrollbarEx_MouseMove;
            MouseUp += ScrollbarEx_MouseUp;
            MouseEnter += ScrollBarEx_MouseEnter;
            MouseLeave += ScrollBarEx_MouseLeave;

            ResumeLayout(false);
        }

        /// <summary>
        /// 鼠标离开触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollBarEx_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control always clears the hover state.
            _mouseEnter = false;
            this.Invalidate();
        }

        /// <summary>
        /// 鼠标进入触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollBarEx_MouseEnter(object sender, EventArgs e)
        {
            Point mousePoint = PointToClient(Cursor.Position);
            // Only the Y coordinate is compared with the thumb's vertical span. On a horizontal
            // bar the thumb covers the inner height, so entering almost anywhere sets hover.
            if (mousePoint.Y >= _thumbButtonRectangle.Top && mousePoint.Y <= _thumbButtonRectangle.Bottom)
            {
                _mouseEnter = true;
                this.Invalidate();
            }
        }


        /// <summary>
        /// 鼠标按下按钮 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollbarEx_MouseDown(object sender, MouseEventArgs e)
        {
            // Cursor.Position converted to client coordinates is the same coordinate system as
            // e.Location.
            Point mousePoint = PointToClient(Cursor.Position);

            // A press anywhere in the channel starts a drag, not only on the thumb. Because the
            // grip offset is kept, the thumb then moves by the mouse's change in position and does
            // not jump to the cursor. Example: thumb offset 60, arrow 15, press at X 100 gives 25.
            if (_channelRectangle.Contains(mousePoint))
            {
                if (IsVerticalScroll)
                {
                    _clickPoint = mousePoint.Y - _thumbLeftOrTop - ArrowSize.Height;
                }
                else
                {
                    //横滚动条需要减去按钮的宽
                    _clickPoint = mousePoint.X - _thumbLeftOrTop - ArrowSize.Width;
                }

                _scrollCanMove = true;
                _mouseEnter = true;
            }
        }

        /// <summary>
        /// 鼠标松开按钮 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollbarEx_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button anywhere ends the drag and clears hover.
            _scrollCanMove = false;
            _mouseEnter = false;
        }

        private void MoveThumb(MouseEventArgs e)
        {
            if (IsVerticalScroll)
            {
                MoveVerticalThumb(e.Location);
            }
            else
            {
                MoveHorizontalThumb(e.Location);
            }
        }

        /// <summary>
        /// 纵向拖动
        /// </summary>
        /// <param name="newPoint"></param>
        private void MoveVerticalThumb(Point newPoint)
        {
            // The thumb length is worked out as in ReCalcuationHeight, so the dragged position
            // matches where a Value set would place it.
            int Allrang = Maximum - Minimum;
            int VScrollableRang = this.Height - (ArrowSize.Height + ArrowSize.Height);

            int ThumbBarHeight = (int) ((float) (this.LargeChange)/this.Maximum*VScrollableRang);

            if (ThumbBarHeight > VScrollableRang)
            {
                ThumbBarHeight = VScrollableRang;
            }
            if ((ThumbBarHeight < this._thumbSize))
            {
                ThumbBarHeight = this._thumbSize;
            }
            int validateHeight = VScrollableRang - ThumbBarHeight;

            // Nothing moves unless a drag is active and both the value range and the pixel travel
            // are positive.
            if (_scrollCanMove && Allrang > 0 && validateHeight > 0)
            {
                // The grip offset is subtracted, then the result is clamped to 0..validateHeight.
                int top = newPoint.Y - (ArrowSize.Height + this._clickPoint);

                if (top < 0)
                {
                    _thumbLeftOrTop = 0;
                }
                else if (top > validateHeight)
                {
                    _thumbLeftOrTop = validateHeight;
                }
                else
                {
                    _thumbLeftOrTop = top;
                }
                // Maps the thumb travel linearly onto Minimum..Maximum-LargeChange.
                float percentage = (float) _thumbLeftOrTop/validateHeight*(this.Maximum - this.Minimum - this.LargeChange);
                // Writing the field skips the Value setter, so the thumb stays exactly at the
                // dragged pixel instead of being recomputed.
                _value = Minimum + (int) (percentage);

                // Lets queued messages, including repaints, run during the drag.
                Application.DoEvents();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 横向拖动
        /// </summary>
        /// <param name="newPoint"></param>
        private void MoveHorizontalThumb(Point newPoint)
        {
            // Horizontal twin of MoveVerticalThumb, using widths.
            int Allrang = Maximum - Minimum;
            int HScrollableRang = this.Width - (ArrowSize.Width + ArrowSize.Width);

            int ThumbBarWidth = (int) ((float) (this.LargeChange)/this.Maximum*HScrollableRang);

            if (ThumbBarWidth > HScrollableRang)
            {
                ThumbBarWidth = HScrollableRang;
            }
            if ((ThumbBarWidth < this._thumbSize))
            {
                ThumbBarWidth = this._thumbSize;
            }
            int validateWidth = HScrollableRang - ThumbBarWidth;

            if (_scrollCanMove && Allrang > 0 && validateWidth > 0)
            {
                // Continuing the press at X 100 with grip 25: moving to X 130 gives 130 - (15 +
                // 25) = 90.
                int left = newPoint.X - (ArrowSize.Width + _clickPoint);

                if (left < 0)
                {
                    _thumbLeftOrTop = 0;
                }
                else if (left > validateWidth)
                {
                    _thumbLeftOrTop = validateWidth;
                }
                else
                {
                    _thumbLeftOrTop = left;
                }
                // With 120 pixels of travel, Maximum 100 and LargeChange 10: 90/120 * 90 = 67.5,
                // which truncates to 67, so Value becomes Minimum + 67.
                float percentage = (float) _thumbLeftOrTop/validateWidth*(this.Maximum - this.Minimum - this.LargeChange);
                _value = Minimum + (int) (percentage);
                Application.DoEvents();
                this.Invalidate();
            }
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollbarEx_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePoint = PointToClient(Cursor.Position);
            // Hover follows whether the pointer is inside the last painted thumb rectangle. During
            // a drag it is forced on so the thumb stays highlighted.
            _mouseEnter = _thumbButtonRectangle.Contains(mousePoint);

            if (_scrollCanMove)
            {
                _mouseEnter = true;
                MoveThumb(e);
            }
            else if (_mouseEnter)
            {
                this.Invalidate();
            }


            // Both events fire on every move, whether or not a drag is active or Value changed.
            // ValueChanged always fires before Scroll.
            if (ValueChanged != null)
            {
                ValueChanged(this, new EventArgs());
            }

            if (Scroll != null)
            {
                Scroll(this, new EventArgs());
            }
        }
    }
}
