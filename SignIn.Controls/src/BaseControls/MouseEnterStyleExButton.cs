/*
 * Swaps in an alternate background image, font and text color while the mouse is over the button,
 * then restores the values last assigned through its own setters when the mouse leaves. Each
 * overridden setter writes to the base control and also records the value in a _default field. The
 * mouse handlers write directly to base, so hover values never overwrite those records. TabStop is
 * forced off and hidden from the designer.
 */
using System.ComponentModel;
using System.Drawing;

namespace SignIn.Controls.BaseControls
{
    /// <summary>
    /// 鼠标悬浮样式按钮
    /// </summary>
    public class MouseEnterStyleExButton : NoFoucsButton
    {
        public MouseEnterStyleExButton()
        {
            this.TabStop = false;
        }

        /// <summary>
        /// Hiding TabStop from the designer and from serialization keeps the false value set in the
        /// constructor.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool TabStop { get => base.TabStop; set => base.TabStop = value; }

        #region BackgroundImage属性

        /// <summary>
        /// This is assigned only by the override below. If BackgroundImage is never set, leaving
        /// the button restores null.
        /// </summary>
        private Image _defaultBackgroundImage;

        /// <summary>
        /// 鼠标悬浮背景图片
        /// </summary>
        public Image MouseEnterBackgroundImage { get; set; }

        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
                _defaultBackgroundImage = value;
            }
        }

        #endregion

        #region Font属性

        private Font _defaultFont;

        /// <summary>
        /// 鼠标悬浮字体
        /// </summary>
        public Font MouseEnterFont { get; set; }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                _defaultFont = value;
            }
        }

        #endregion

        #region ForeColor属性

        /// <summary>
        /// This starts as Color.Empty until ForeColor is assigned, and OnMouseLeave writes it back
        /// unconditionally.
        /// </summary>
        private Color _defaultColor;

        /// <summary>
        /// 鼠标悬浮文字颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public Color MouseEnterForeColor { get; set; }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                _defaultColor = value;
            }
        }

        #endregion

        #region 事件
        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);

            if (this.MouseEnterBackgroundImage != null) base.BackgroundImage = this.MouseEnterBackgroundImage;
            if (this.MouseEnterFont != null) base.Font = this.MouseEnterFont;
            // Only a color other than Color.Empty is applied, and an unassigned
            // MouseEnterForeColor is Empty.
            if (this.MouseEnterForeColor != Color.Empty) base.ForeColor = this.MouseEnterForeColor;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);

            // All three values are restored even when no hover value was applied to them.
            base.BackgroundImage = this._defaultBackgroundImage;
            base.Font = this._defaultFont;
            base.ForeColor = this._defaultColor;
        }
        #endregion
    }
}
