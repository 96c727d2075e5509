using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Controls.BaseControls
{
    /// <summary>
    /// Same hover swap as MouseEnterStyleExButton (image, font, text color), applied to a Label.
    /// </summary>
    public class MouseEnterStyleExLabel : Label
    {
        #region BackgroundImage属性

        private Image _defaultBackgroundImage;

        /// <summary>
        /// 鼠标悬浮背景图片
        /// </summary>
        public Image MouseEnterBackgroundImage { get; set; }

        /// <summary>
        /// Shown and serialized in the designer, so the default image can be set there and is
        /// recorded by the setter below.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                // Recorded as the default so OnMouseLeave can restore it.
                base.BackgroundImage = value;
                _defaultBackgroundImage = value;
            }
        }

        /// <summary>
        /// Exposed in the designer so the layout of the swapped background images can be chosen.
        /// </summary>
        [Browsable(true)]
        public override ImageLayout BackgroundImageLayout
        {
            get => base.BackgroundImageLayout;
            set => base.BackgroundImageLayout = value;
        }

        /// <summary>
        /// 绘图
        /// </summary>
        [Browsable(false)]
        public new Image Image { get; set; } = null;
        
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
                // Recorded as the default so OnMouseLeave can restore it.
                base.Font = value;
                _defaultFont = value;
            }
        }

        #endregion

        #region ForeColor属性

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

            // Writes go through base so the recorded defaults are not replaced by the hover
            // values.
            if (this.MouseEnterBackgroundImage != null) base.BackgroundImage = this.MouseEnterBackgroundImage;
            if (this.MouseEnterFont != null) base.Font = this.MouseEnterFont;
            // Color.Empty means no hover color. Transparent still counts as set.
            if (this.MouseEnterForeColor != Color.Empty) base.ForeColor = this.MouseEnterForeColor;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);

            // Restored unconditionally, even when the matching hover value was never set.
            base.BackgroundImage = this._defaultBackgroundImage;
            base.Font = this._defaultFont;
            base.ForeColor = this._defaultColor;
        }
        #endregion
    }
}
