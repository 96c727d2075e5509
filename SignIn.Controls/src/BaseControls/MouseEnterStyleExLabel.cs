/*
 * Label that applies hover styling to its back color, background image, font and text color, then
 * restores recorded defaults on mouse leave. It can also be marked as unsupported in up to three
 * run modes. IsNotSupport passes the three flags to NotSupportModel.IsNotSupport; while that
 * returns true, clicks are swallowed and hover styling is neither applied nor undone. ShowOffline
 * and ShowOnline let callers switch between the unsupported look and the recorded defaults.
 * Overridden setters write through to base and record defaults, while the handlers write to base
 * directly so that those defaults survive hovering.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    public class MouseEnterStyleExLabel : UserActionLabel
    {
        #region BackgroundImage属性

        private Image _defaultBackgroundImage;

        /// <summary>
        /// 鼠标悬浮背景图片
        /// </summary>
        public Image MouseEnterBackgroundImage { get; set; }

        /// <summary>
        /// These attributes make BackgroundImage visible, serialized and editable in the designer.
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
                base.BackgroundImage = value;
                _defaultBackgroundImage = value;
            }
        }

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

        #region BackColor属性

        private Color _defaultBackColor;

        public Color MouseEnterBackColor { get; set; }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                _defaultBackColor = value;
            }
        }

        #endregion

        #region 不支持的运行模式

        /// <summary>
        /// These three flags are the only input IsNotSupport passes to
        /// NotSupportModel.IsNotSupport.
        /// </summary>
        public bool NotSupportLanClientModel { get; set; }

        public bool NotSupportOfflineModel { get; set; }

        public bool NotSupportPartialClientModel { get; set; }

        /// <summary>
        /// The NotSupport image, font and color are read only by ShowOffline.
        /// </summary>
        public Image NotSupportBackgroundImage { get; set; }

        public Font NotSupportFont { get; set; }

        [DefaultValue(typeof(Color), "Transparent")]
        public Color NotSupportForeColor { get; set; }

        /// <summary>
        /// 读取或设置工具提示文本。
        /// </summary>
        public string ToolTipText { get; set; }

        /// <summary>
        /// 判断当前运行模式不支持此标签的操作
        /// </summary>
        public bool IsNotSupport()
        {
            return NotSupportModel.IsNotSupport(NotSupportLanClientModel, NotSupportOfflineModel, NotSupportPartialClientModel);
        }

        /// <summary>
        /// 显示不支持状态
        /// </summary>
        public void ShowOffline()
        {
            // Only a non-null image or font, or a color other than Empty, is applied. The cursor
            // is reset to Default, and BackColor is left as it is.
            if (NotSupportBackgroundImage != null) base.BackgroundImage = NotSupportBackgroundImage;
            if (NotSupportFont != null) base.Font = NotSupportFont;
            if (NotSupportForeColor != Color.Empty) base.ForeColor = NotSupportForeColor;
            base.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 恢复默认显示状态
        /// </summary>
        public void ShowOnline()
        {
            // Back color is restored here too, although ShowOffline leaves it unchanged.
            base.BackgroundImage = this._defaultBackgroundImage;
            base.Font = this._defaultFont;
            base.ForeColor = this._defaultColor;
            base.BackColor = this._defaultBackColor;
        }

        /// <summary>
        /// 当前运行模式不支持时不触发 Click
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            // Returning before base.OnClick means Click subscribers are not notified in an
            // unsupported mode.
            if (IsNotSupport())
            {
                return;
            }
            base.OnClick(e);
        }

        #endregion

        #region 事件
        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter(e);
            // base.OnMouseEnter has already run, so MouseEnter subscribers are still notified;
            // only the styling is skipped.
            if (IsNotSupport())
            {
                return;
            }
            if (this.MouseEnterBackColor != Color.Empty) base.BackColor = this.MouseEnterBackColor;

            if (this.MouseEnterBackgroundImage != null) base.BackgroundImage = this.MouseEnterBackgroundImage;
            if (this.MouseEnterFont != null) base.Font = this.MouseEnterFont;
            if (this.MouseEnterForeColor != Color.Empty) base.ForeColor = this.MouseEnterForeColor;
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leave styling is skipped as well. Hover styling applied before the mode became
            // unsupported therefore remains until ShowOnline or a later leave in a supported mode.
            if (IsNotSupport())
            {
                return;
            }
            base.BackColor = this._defaultBackColor;

            base.BackgroundImage = this._defaultBackgroundImage;
            base.Font = this._defaultFont;
            base.ForeColor = this._defaultColor;
        }
        #endregion
    }
}
