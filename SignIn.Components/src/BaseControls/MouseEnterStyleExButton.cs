/*
 * A button that switches to another background image, font and fore color, plus a hand cursor,
 * while the mouse is over it, and puts back the stored defaults when the mouse leaves. The public
 * appearance setters record each assigned value as the default, while hover and mode styling write
 * to base so those defaults are kept. IsNotSupport combines the NotSupport flags from
 * NoFoucsButton with the application's current offline, LAN-client and partial-client state, and
 * hover styling is skipped when it is true. ShowOffline and ShowOnline let callers apply the
 * NotSupport look or return to the defaults.
 */
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework;

namespace SignIn.Components.BaseControls
{
    public class MouseEnterStyleExButton : NoFoucsButton
    {
        private Image _defaultBackgroundImage;
        private Font _defaultFont;
        private Color _defaultColor;
        private Cursor _defaultCursor;

        public MouseEnterStyleExButton()
        {
            // Keeps the button out of tab navigation.
            TabStop = false;
        }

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

        /// <summary>
        /// If never assigned, the value is Color.Empty, which OnMouseEnter treats as "no hover
        /// color".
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

        /// <summary>
        /// Hidden from the designer and not written out by it, so the false set in the constructor
        /// is not replaced by a stored designer value.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        public override Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                base.Cursor = value;
                _defaultCursor = value;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The base event is raised before this check, so MouseEnter handlers still run in
            // unsupported modes; only the styling is skipped.
            if (IsNotSupport())
                return;

            // Writing base.Cursor bypasses the override, so _defaultCursor still holds the
            // caller's cursor for ShowOnline.
            base.Cursor = Cursors.Hand;
            if (MouseEnterBackgroundImage != null)
                base.BackgroundImage = MouseEnterBackgroundImage;
            if (MouseEnterFont != null)
                base.Font = MouseEnterFont;
            if (MouseEnterForeColor != Color.Empty)
                base.ForeColor = MouseEnterForeColor;

        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (IsNotSupport())
                return;

            // Restored with no check, so an attribute with no hover value is just rewritten with
            // its default.
            base.BackgroundImage = _defaultBackgroundImage;
            base.Font = _defaultFont;
            base.ForeColor = _defaultColor;
        }

        public bool IsNotSupport()
        {
            // A mode counts only when this button opted out of it: with NotSupportOfflineModel
            // true but the application online, that clause is false and hover styling still runs.
            return (NotSupportOfflineModel && ApplicationFramework.CurrentParameter.IsOffline) ||
                   (NotSupportLanClientModel && ApplicationFramework.CurrentParameter.IsLanClient) ||
                   (NotSupportPartialClientModel && ApplicationFramework.CurrentParameter.IsPartialClient);
        }

        public void ShowOffline()
        {
            // A null image or font, or Color.Empty, means not configured and leaves that attribute
            // as it is; the cursor is set to the default arrow either way.
            if (NotSupportBackgroundImage != null)
                base.BackgroundImage = NotSupportBackgroundImage;
            if (NotSupportFont != null)
                base.Font = NotSupportFont;
            if (NotSupportForeColor != Color.Empty)
                base.ForeColor = NotSupportForeColor;
            base.Cursor = Cursors.Default;
        }

        public void ShowOnline()
        {
            // Also puts back the stored cursor, which OnMouseLeave does not touch.
            base.BackgroundImage = _defaultBackgroundImage;
            base.Font = _defaultFont;
            base.ForeColor = _defaultColor;
            base.Cursor = _defaultCursor;
        }

        /// <summary>
        /// 提示文字内容
        /// </summary>
        public string ToolTipText { get; set; }
    }
}
