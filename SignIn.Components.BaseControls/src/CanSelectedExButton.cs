/*
 * Button with a selected state: setting Selected swaps in the SelectedState image, colours and
 * font, and clearing it writes back the defaults that the overridden BackgroundImage, BackColor,
 * Font and ForeColor setters recorded. A click selects the button, and when GroupName is set it
 * first clears each sibling CanSelectedExButton in the same parent with that group name, giving
 * radio-button behaviour. A second click deselects only when SupportAutoChangeSelectState is true.
 * Every assignment to Selected raises SelectStateChanged, and OnPaint draws the text centred plus
 * an optional uniform border whose colour can follow the fore colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Framework.EventArgs;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 当点击按钮时，可以包含选中状态的按钮控件
    /// </summary>
    public class CanSelectedExButton : MouseEnterStyleExButton
    {
        /// <summary>
        /// Defaults restored on deselect; each stays null or Color.Empty until its matching
        /// property setter runs, and those values are then what deselecting writes back.
        /// </summary>
        private Image _defaultBackgroundImage;
        private Color _defaultBackColor;
        private Font _defaultFont;
        private Color _defaultForeColor;
        private bool _selected;

        public CanSelectedExButton()
        {
            // OnPaint draws a border only when this is not None, so buttons start with a solid
            // border.
            this.BorderStyle = ButtonBorderStyle.Solid;
        }

        /// <summary>
        /// 是否支持可以在点击时自动改变选中状态
        /// </summary>
        [DefaultValue(false)]
        public bool SupportAutoChangeSelectState { get; set; }

        /// <summary>
        /// 选中状态下显示的背景图     
        /// </summary>
        public Image SelectedStateBackgroundImage { get; set; }

        /// <summary>
        /// 背景图片
        /// </summary>
        public override Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set
            {
                base.BackgroundImage = value;
                // Records the value as the unselected default; the Selected setter writes
                // base.BackgroundImage directly so applying the selected image does not overwrite
                // this record.
                _defaultBackgroundImage = value;
            }
        }

        /// <summary>
        /// 选中状态下显示的背景色
        /// </summary>
        public Color SelectedStateBackColor { get; set; }

        /// <summary>
        /// 按钮背景色
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                _defaultBackColor = value;
            }
        }

        /// <summary>
        /// 选中状态下字体样式
        /// </summary>
        public Font SelectedStateFont { get; set; }

        /// <summary>
        /// 按钮上文字的字体样式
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
        /// 选中状态下的文字颜色
        /// </summary>
        public Color SelectedStateForeColor { get; set; }

        /// <summary>
        /// 按钮上文字的颜色
        /// </summary>
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                _defaultForeColor = value;
            }
        }

        /// <summary>
        /// 是否处于选中状态
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (value)
                {
                    // Each selected-state value is applied only when set (not null and not
                    // Color.Empty); an unset one leaves the current appearance as it is.
                    if (this.SelectedStateBackgroundImage != null)
                    {
                        base.BackgroundImage = this.SelectedStateBackgroundImage;
                    }

                    if (this.SelectedStateBackColor != Color.Empty)
                    {
                        base.BackColor = this.SelectedStateBackColor;
                    }

                    if (this.SelectedStateFont != null)
                    {
                        base.Font = this.SelectedStateFont;
                    }


                    if (SelectedStateForeColor != Color.Empty)
                    {
                        base.ForeColor = this.SelectedStateForeColor;
                        // The border follows the selected fore colour only when
                        // SelectedStateForeColor is set; otherwise the border colour is left
                        // unchanged.
                        if (AutoBorderColor)
                        {
                            this.FlatAppearance.BorderColor = this.SelectedStateForeColor;
                        }
                    }

                }
                else
                {
                    // Writes the base members so the saved defaults are not recorded again.
                    // Example: BackColor White and SelectedStateBackColor Blue; selecting makes it
                    // Blue, deselecting writes White back.
                    base.BackgroundImage = this._defaultBackgroundImage;
                    base.BackColor = _defaultBackColor;
                    base.Font = _defaultFont;
                    base.ForeColor = _defaultForeColor;

                    if (AutoBorderColor)
                    {
                        this.FlatAppearance.BorderColor = _defaultForeColor;
                    }
                }

                // Raised on every assignment, even when the value did not change.
                OnSelectStateChanged(new SelectStateChangedEventArgs(value));
            }
        }

        public string GroupName { get; set; }

        protected override void OnClick(EventArgs e)
        {
            // Example: three buttons in group "A" share a parent and b1 is selected; clicking b2
            // sets b1.Selected to false, then b2.Selected to true. Buttons in another parent or
            // with a different group name are untouched.
            if (!Selected)
            {
                // A null or empty group name clears no other buttons.
                if (!string.IsNullOrEmpty(GroupName))
                {
                    if (this.Parent != null)
                    {
                        foreach (Control subControl in this.Parent.Controls)
                        {
                            if (subControl != this && (subControl as CanSelectedExButton) != null)
                            {
                                var btn = subControl as CanSelectedExButton;
                                if (btn.GroupName == GroupName)
                                {
                                    btn.Selected = false;
                                }
                            }
                        }
                    }
                }
                Selected = true;
            }
            else if (SupportAutoChangeSelectState)
            {
                this.Selected = false;
            }
            // Runs after the state change, so Click handlers see the new Selected value.
            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // While selected, the base class's mouse-enter handling does not run.
            if (!Selected)
            {
                base.OnMouseEnter(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Same rule as OnMouseEnter: the base mouse-leave handling is skipped while selected.
            if (!Selected)
            {
                base.OnMouseLeave(e);
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Graphics g = pevent.Graphics;
            base.OnPaintBackground(pevent);
            // The text is centred both ways in ClientRectangle using the current Font and
            // ForeColor, so the selected font and colour show.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), this.ClientRectangle, format);
            if (this.FlatAppearance.BorderSize > 0 && BorderStyle != ButtonBorderStyle.None)
            {
                // Border colour: FlatAppearance.BorderColor when set; when it is empty and
                // AutoBorderColor is true, ForeColor; when empty and AutoBorderColor is false, the
                // empty colour is passed on as it is.
                var bcc = this.FlatAppearance.BorderColor.IsEmpty && AutoBorderColor ? ForeColor : this.FlatAppearance.BorderColor;
                // All four sides get the same colour, width (FlatAppearance.BorderSize) and style.
                ControlPaint.DrawBorder(g, this.ClientRectangle,
                    bcc, this.FlatAppearance.BorderSize, this.BorderStyle,
                    bcc, this.FlatAppearance.BorderSize, this.BorderStyle,
                    bcc, this.FlatAppearance.BorderSize, this.BorderStyle,
                    bcc, this.FlatAppearance.BorderSize, this.BorderStyle
                  );
            }
        }

        public event EventHandler<SelectStateChangedEventArgs> SelectStateChanged;

        [DefaultValue(ButtonBorderStyle.Solid)]
        public virtual ButtonBorderStyle BorderStyle { get; set; }

        #region Protected
        protected virtual void OnSelectStateChanged(SelectStateChangedEventArgs e)
        {
            if (SelectStateChanged != null)
                SelectStateChanged(this, e);
        }
        #endregion

        /// <summary>
        /// When true, Selected copies the selected or default fore colour into
        /// FlatAppearance.BorderColor, and OnPaint uses ForeColor if that border colour is empty.
        /// </summary>
        public bool AutoBorderColor { get; set; }

    }
}
