/*
 * TitlePanel that applies hover styling to its background image, back color, title font and title
 * color, and restores recorded defaults on mouse leave. The enter and leave handlers delegate to
 * the virtual ShowMouseEnterStyle and ShowMouseLeaveStyle, so subclasses such as CanSelectedPanel
 * can suppress them. Overridden setters record each default, while the Show methods write to base
 * so those records stay untouched. Three run-mode flags feed NotSupportModel.IsNotSupport, which
 * blocks clicks and the enter styling.
 */
using System.Drawing;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 鼠标悬浮样式画板
    /// </summary>
    public class MouseEnterStyleExPanel : TitlePanel
    {
        #region BackgroundImage属性

        /// <summary>
        /// This is recorded only through the BackgroundImage override. If it is never set,
        /// ShowMouseLeaveStyle restores null.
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

        #region BackColor属性

        private Color _defaultBackColor;

        /// <summary>
        /// 鼠标悬浮背景
        /// </summary>
        public Color MouseEnterBackColor { get; set; }

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                _defaultBackColor = value;
            }
        }

        #endregion

        #region Title属性

        private Font _defaultTitleFont;

        /// <summary>
        /// This overrides the virtual TitlePanel property so that the title label's font can be
        /// recorded as a default.
        /// </summary>
        public override Font TitleFont
        {
            get
            {
                return base.TitleFont;
            }
            set
            {
                base.TitleFont = value;
                _defaultTitleFont = value;
            }
        }

        private Color _defaultTitleForeColor;

        public override Color TitleForeColor
        {
            get
            {
                return base.TitleForeColor;
            }
            set
            {
                base.TitleForeColor = value;
                _defaultTitleForeColor = value;
            }
        }

        /// <summary>
        /// 鼠标悬浮标题字体
        /// </summary>
        public Font MouseEnterTitleFont { get; set; }

        /// <summary>
        /// 鼠标悬浮标题颜色
        /// </summary>
        public Color MouseEnterTitleColor { get; set; }

        #endregion

        #region 不支持的运行模式

        /// <summary>
        /// These flags are read only by IsNotSupport.
        /// </summary>
        public bool NotSupportLanClientModel { get; set; }

        public bool NotSupportOfflineModel { get; set; }

        public bool NotSupportPartialClientModel { get; set; }

        /// <summary>
        /// 判断当前运行模式不支持此面板的操作
        /// </summary>
        public bool IsNotSupport()
        {
            return NotSupportModel.IsNotSupport(NotSupportLanClientModel, NotSupportOfflineModel, NotSupportPartialClientModel);
        }

        /// <summary>
        /// 当前运行模式不支持时不触发 Click，也不显示光标经过的样式
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            if (IsNotSupport())
            {
                return;
            }
            base.OnClick(e);
        }

        #endregion

        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            if (IsNotSupport())
            {
                return;
            }

            this.ShowMouseEnterStyle();
        }

        /// <summary>
        /// 显示鼠标悬浮样式
        /// </summary>
        protected virtual void ShowMouseEnterStyle()
        {
            // Only values that are non-null or not Color.Empty replace the current ones; anything
            // left unset keeps its present look.
            if (this.MouseEnterBackgroundImage != null) base.BackgroundImage = this.MouseEnterBackgroundImage;
            if (this.MouseEnterBackColor != Color.Empty) base.BackColor = this.MouseEnterBackColor;
            if (this.MouseEnterTitleFont != null) base.TitleFont = this.MouseEnterTitleFont;
            if (this.MouseEnterTitleColor != Color.Empty) base.TitleForeColor = this.MouseEnterTitleColor;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);

            // Unlike OnMouseEnter, this has no IsNotSupport check, so leaving always restores the
            // defaults.
            this.ShowMouseLeaveStyle();
        }

        /// <summary>
        /// 显示鼠标悬浮离开样式
        /// </summary>
        protected virtual void ShowMouseLeaveStyle()
        {
            // All four recorded defaults are written back, whether or not a hover value replaced
            // them.
            base.BackgroundImage = this._defaultBackgroundImage;
            base.BackColor = this._defaultBackColor;
            base.TitleFont = this._defaultTitleFont;
            base.TitleForeColor = this._defaultTitleForeColor;
        }
    }
}
