/*
 * A WinForms button that switches to hover styles while the pointer is over it and, on leave,
 * restores the values last given through its own property setters. Each overridden setter writes
 * the base property and also records the value as the default. The hover and restore code write
 * base directly, so they never overwrite those defaults. Hover settings left unset (a null image
 * or font, or Color.Empty colors) leave that property unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.ExternalScreen
{
    public class MouseEnterStyleExButton : Button
    {
        /// <summary>
        /// This goes through the hidden TabStop shadow below, which forwards to base.
        /// </summary>
        public MouseEnterStyleExButton()
        {

            //防止出现提示虚线框
            this.TabStop = false;
        }

        /// <summary>
        /// Each default stays null or Color.Empty until its setter runs, and OnMouseLeave restores
        /// whatever it holds.
        /// </summary>
        private Image _defaultBackgroundImage;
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
                this._defaultBackgroundImage = value;
            }
        }

        private Color _defaultBackColor;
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
                this._defaultBackColor = value;
            }
        }

        private Font _defaultFont;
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
                this._defaultFont = value;
            }
        }

        private Color _defaultColor;
        /// <summary>
        /// DefaultValue affects only the designer. The property still starts as Color.Empty, which
        /// OnMouseEnter treats as not set.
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
                this._defaultColor = value;
            }
        }

        /// <summary>
        /// Hidden from the designer, the property grid and IntelliSense, and never serialized, so
        /// the false set in the constructor is not overridden from designer code.
        /// </summary>
        [DefaultValue(false)]
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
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


        /// <summary>
        /// Used only by ShowOnline. OnMouseLeave does not restore the cursor, so the hand cursor
        /// remains after a hover until ShowOnline or this setter runs.
        /// </summary>
        private Cursor _defaultCursor;
        public override Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                base.Cursor = value;
                this._defaultCursor = value;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The hand cursor is applied on every hover, whatever hover styles are configured.
            base.Cursor = Cursors.Hand;
            if (this.MouseEnterBackgroundImage != null)
            {
                base.BackgroundImage = this.MouseEnterBackgroundImage;
            }
            if (this.MouseEnterFont != null)
            {
                base.Font = this.MouseEnterFont;
            }
            if (this.MouseEnterForeColor != Color.Empty)
            {
                base.ForeColor = this.MouseEnterForeColor;
            }
            if (this.MouseEnterBackColor != Color.Empty)
            {
                base.BackColor = this.MouseEnterBackColor;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            base.BackgroundImage = this._defaultBackgroundImage;
            base.Font = this._defaultFont;
            base.ForeColor = this._defaultColor;
            base.BackColor = this._defaultBackColor;
        }

        /// <summary>
        /// Restores image, font, fore color and cursor, but leaves BackColor as it is.
        /// </summary>
        public void ShowOnline()
        {
            base.BackgroundImage = this._defaultBackgroundImage;
            base.Font = this._defaultFont;
            base.ForeColor = this._defaultColor;
            base.Cursor = this._defaultCursor;
        }
        public string ToolTipText { get; set; }
    }
}
