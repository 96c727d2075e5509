/*
 * Button that switches to a hover image, font and text color while the pointer is over it, and can
 * show a separate not-supported look. The overridden BackgroundImage, Font, ForeColor and Cursor
 * setters record each assigned value as a default. The hover and not-supported code writes through
 * base instead, so those defaults stay intact and can be restored on leave or by ShowOnline.
 * IsNotSupport reads the mode flags inherited from NoFoucsButton and, when true, turns the hover
 * change off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.Resource;
using SignIn.Framework.Monitors;
using SignIn.Framework;
using SignIn.Common;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 加入光标经过事件的Button
    /// </summary>
    public class MouseEnterStyleExButton : NoFoucsButton
    {
        /// <summary>
        /// The defaults are captured only by the public setters. A property never assigned through
        /// them stays null or empty here, and restoring writes that null or empty value back.
        /// </summary>
        private Image _defaultBackgroundImage;

        private Font _defaultFont;

        private Color _defaultColor;

        private Cursor _defaultCursor;

        /// <summary>
        /// 构造 MouseEnterStyleExButton 实例对象
        /// </summary>
        public MouseEnterStyleExButton()
        {
            // This assignment goes through the hiding TabStop property below, which forwards to
            // base.
            TabStop = false;
        }


        /// <summary>
        /// 获取或设置鼠标悬浮到控件上时的背景图像。
        /// </summary>
        public Image MouseEnterBackgroundImage { get; set; }

        /// <summary>
        /// 获取或设置 System.Windows.Forms.Control 的背景图像。
        /// </summary>
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set
            {
                base.BackgroundImage = value;
                // The default is saved after the base assignment. Hover and not-supported code
                // write base.BackgroundImage directly, so they never replace this saved value.
                _defaultBackgroundImage = value;
            }
        }

        /// <summary>
        /// 获取或设置鼠标悬浮到控件上时文本的字体
        /// </summary>
        public Font MouseEnterFont { get; set; }

        /// <summary>
        /// 获取或设置 System.Windows.Forms.Control 上呈现的文本的字体
        /// </summary>
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                _defaultFont = value;
            }
        }

        /// <summary>
        /// 获取或设置鼠标悬浮到控件上的文本颜色
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public Color MouseEnterForeColor { get; set; }

        /// <summary>
        /// 获取或设置控件的前景色。
        /// </summary>
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                _defaultColor = value;
            }
        }


        /// <summary>
        /// 获取或设置一个值，该值指示用户能否使用 TAB 键将此控件设置为焦点。
        /// </summary>
        /// <returns>一个 System.Boolean 值，该值指示用户能否使用 TAB 键将此控件设置为焦点。</returns>
        [DefaultValue(false)]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public bool TabStop
        {
            // The inherited property is hidden only to carry the designer attributes above. Reads
            // and writes pass straight to base.
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        /// <summary>
        /// 获取或设置当鼠标指针位于控件上时显示的光标。
        /// </summary>
        public override Cursor Cursor
        {
            get { return base.Cursor; }
            set
            {
                base.Cursor = value;
                _defaultCursor = value;
            }
        }

        /// <summary>
        /// 当光标边界指针进入控件时触发
        /// </summary>
        /// <param name="e">Additional event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (IsNotSupport())
            {
                return;
            }

            // The hand cursor is written through base, so _defaultCursor keeps the assigned value.
            // OnMouseLeave does not restore the cursor, which stays Hand until ShowOffline,
            // ShowOnline or the Cursor setter changes it.
            base.Cursor = Cursors.Hand;
            if (MouseEnterBackgroundImage != null)
            {
                base.BackgroundImage = MouseEnterBackgroundImage;
            }
            if (MouseEnterFont != null)
            {
                base.Font = MouseEnterFont;
            }
            // An unset MouseEnterForeColor is Color.Empty, because the DefaultValue attribute does
            // not initialize the property. Empty means the text color is left as it is.
            if (MouseEnterForeColor != Color.Empty)
            {
                base.ForeColor = MouseEnterForeColor;
            }
        }

        /// <summary>
        /// 当光标边界指针离开控件时触发
        /// </summary>
        /// <param name="e">Additional event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // When the mode is not supported, OnMouseEnter applied no hover style, so leaving
            // restores nothing either.
            if (IsNotSupport())
            {
                return;
            }

            // The saved defaults are written back even for properties that the hover left
            // unchanged.
            base.BackgroundImage = _defaultBackgroundImage;
            base.Font = _defaultFont;
            base.ForeColor = _defaultColor;
        }
        /// <summary>
        /// 判断当前模块条件不满足
        /// </summary>
        /// <returns>是否不满足</returns>
        public bool IsNotSupport()
        {
            // Each check needs its flag set and a non-null CurrentParameter, so with no current
            // parameter the button always counts as supported. Unlike the base click handling,
            // network availability is not consulted here.
            if (NotSupportOfflineModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsOffline)
            {
                return true;
            }

            if (NotSupportLanClientModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsLanClient)
            {
                return true;
            }

            if (NotSupportPartialClientModel && ApplicationFramework.CurrentParameter != null && ApplicationFramework.CurrentParameter.IsPartialClient)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 显示不支持状态
        /// </summary>
        public void ShowOffline()
        {
            // ShowOffline does not call IsNotSupport; the caller decides when to show this look.
            // NotSupport values that were never set leave the current image, font or color in
            // place.
            if (NotSupportBackgroundImage != null)
            {
                base.BackgroundImage = NotSupportBackgroundImage;
            }
            if (NotSupportFont != null)
            {
                base.Font = NotSupportFont;
            }
            if (NotSupportForeColor != Color.Empty)
            {
                base.ForeColor = NotSupportForeColor;
            }
            // The cursor is written through base, so ShowOnline can still restore the saved
            // default cursor.
            base.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 恢复默认显示状态
        /// </summary>
        public void ShowOnline()
        {
            // Restores all four saved values, including the cursor that OnMouseLeave does not
            // reset.
            base.BackgroundImage = _defaultBackgroundImage;
            base.Font = _defaultFont;
            base.ForeColor = _defaultColor;
            base.Cursor = _defaultCursor;
        }

        /// <summary>
        /// 读取或设置工具提示文本。
        /// </summary>
        /// <returns>一个工具提示文本字符串。</returns>
        public string ToolTipText { get; set; }
    }
}
