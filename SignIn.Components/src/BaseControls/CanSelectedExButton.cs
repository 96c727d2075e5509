/*
 * A button with a lasting selected state. While selected it shows a separate background image,
 * back color, font and fore color, and it puts back the last values set through the public
 * properties when cleared. The overridden appearance setters record each assigned value as the
 * default, while the Selected setter and the inherited hover styling write to base directly, so
 * those defaults are kept. Clicking an unselected button clears every sibling with the same
 * GroupName, which gives radio-like groups. Clicking a selected one deselects it only when
 * SupportAutoChangeSelectState is true.
 */
using System.ComponentModel;
using SignIn.Framework.EventArgs;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 可以制定选中状态的按钮
    /// </summary>
    public class CanSelectedExButton : MouseEnterStyleExButton
    {
        /// <summary>
        /// Values last assigned through the public overrides below; the Selected setter writes
        /// these back when Selected becomes false.
        /// </summary>
        private Image _defaultBackgroundImage;
        private Color _defaultBackColor;
        private Font _defaultFont;
        private Color _defaultForeColor;
        private bool _selected;

        public Image SelectedStateBackgroundImage { get; set; }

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

        public Color SelectedStateBackColor { get; set; }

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

        public Font SelectedStateFont { get; set; }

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

        public Color SelectedStateForeColor { get; set; }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                _defaultForeColor = value;
            }
        }

        /// <summary>
        /// 是否支持自动切换选中状态
        /// </summary>
        [DefaultValue(false)]
        public bool SupportAutoChangeSelectState
        {
            get; set;
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;

                #region 根据状态设置样式

                if (value)
                {
                    if (SelectedStateBackgroundImage != null)
                        base.BackgroundImage = SelectedStateBackgroundImage;
                    // Color.Empty, like null for the image and font, means no selected value was
                    // configured, so that attribute keeps whatever it currently shows.
                    if (SelectedStateBackColor != Color.Empty)
                        base.BackColor = SelectedStateBackColor;
                    if (SelectedStateFont != null)
                        base.Font = SelectedStateFont;
                    if (SelectedStateForeColor != Color.Empty)
                        base.ForeColor = SelectedStateForeColor;
                }
                else
                {
                    // All four are written back with no check; a property whose public setter was
                    // never called still holds the field's default (null or Color.Empty), and that
                    // is what gets written.
                    base.BackgroundImage = _defaultBackgroundImage;
                    base.BackColor = _defaultBackColor;
                    base.Font = _defaultFont;
                    base.ForeColor = _defaultForeColor;
                }

                // Raised on every assignment, including one that sets the same value and the
                // deselects done on group siblings.
                OnSelectStateChanged(new SelectStateChangedEventArgs(value));
                #endregion
            }
        }

        protected override void OnClick(EventArgs e)
        {
            #region 选中状态逻辑判断

            /*
             * 若自身已经是选中状态，且支持自动切换选中状态，则切换为非选中状态
             * 若自身不是选中状态，并且groupName不为空并且父容器包含有此控件，
             * 分历所有控件，得到属于相同组的按钮，且判断组名为相同的按钮，
             * 切换为非选中状态
             * 
             * 注：只能对同一父容器中的按钮设置组名进行分组
             */

            if (!Selected)
            {
                // Grouping only looks at direct children of the same Parent, so same-named buttons
                // in other containers are untouched; a null or empty GroupName turns grouping off.
                if (!string.IsNullOrEmpty(GroupName) && Parent != null)
                {
                    foreach (Control control in Parent.Controls)
                    {
                        if (!ReferenceEquals(control, this) && control is CanSelectedExButton)
                        {
                            var button = control as CanSelectedExButton;
                            if (button.GroupName == GroupName)
                            {
                                button.Selected = false;
                            }
                        }
                    }
                }
                // Set after the siblings are cleared: with A selected and B unselected in group
                // "x", clicking B raises A's change to false before B's change to true.
                Selected = true;
            }
            else if (SupportAutoChangeSelectState)
            {
                Selected = false;
            }

            #endregion

            // Selection changes before base.OnClick, so it still toggles even when NoFoucsButton's
            // mode checks hold back the Click event; handlers that do run see the new Selected
            // value.
            base.OnClick(e);
        }

        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName
        {
            get; set;
        }

        #region SelectStateChanged

        public event EventHandler<SelectStateChangedEventArgs> SelectStateChanged;

        protected virtual void OnSelectStateChanged(SelectStateChangedEventArgs e)
        {
            if (SelectStateChanged != null)
                SelectStateChanged(this, e);
        }

        #endregion

        /// <summary>
        /// Hover styling is skipped while selected so the hover image, font and colors don't
        /// overwrite the selected look.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (!Selected)
                base.OnMouseEnter(e);
        }

        /// <summary>
        /// Skipped while selected because the base leave handler would restore the default look
        /// over the selected one.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (!Selected)
                base.OnMouseLeave(e);
        }

        /// <summary>
        /// Paints over the base button rendering: fills with the current back color, stretches
        /// BackgroundImage over the whole client area, then draws Text centered both ways in the
        /// current fore color.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Graphics g = pevent.Graphics;

            g.FillRectangle(new SolidBrush(base.BackColor), base.ClientRectangle);
            if (BackgroundImage != null)
            {
                g.DrawImage(BackgroundImage, base.ClientRectangle);
            }

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            g.DrawString(Text, Font, new SolidBrush(ForeColor), ClientRectangle, format); 
        }
    }
}
