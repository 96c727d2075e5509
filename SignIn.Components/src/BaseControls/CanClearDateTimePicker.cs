/*
 * Lets a date picker show an empty state: MinDate, which the constructor and the close-icon label
 * both set, is displayed with a blank format, while any other value uses the stored custom format
 * and shows the label. Mouse-down and drop-down turn an empty value into the current time before
 * the calendar opens, and OnValueChanged keeps the label and the displayed format in step with
 * each value change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Common.Extensions;

namespace SignIn.Components.BaseControls
{
    public class CanClearDateTimePicker : NoBorderDateTimePicker
    {
        private const string NullTimeFormat = " ";
        private readonly Label _lblClear;
        /// <summary>
        /// Holds the format given through CustomFormat; the base control receives it only from
        /// OnValueChanged while a value is present.
        /// </summary>
        private string _customeFormat;

        public CanClearDateTimePicker()
        {
            ShowCheckBox = false;
            _lblClear = new Label
            {
                Text = NullTimeFormat,
                AutoSize = false,
                Size = new Size(14, 14),
                Cursor = Cursors.Hand,
                Image = Components.Properties.Resources.icon_close_gray_14x14,
                Margin = new Padding(0),
                Visible = false,
                Anchor =AnchorStyles.Right|AnchorStyles.Top
            };
            Controls.Add(_lblClear);
            _lblClear.Click += _lblClear_Click;
            Value = MinDate;
            Margin=new Padding(0);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // An empty picker would open on MinDate, so it first jumps to now; F4 is the keyboard
            // shortcut that opens the calendar, and DoEvents lets that key be processed before the
            // base handler runs.
            if (Value.IsNull())
            {
                Value = DateTime.Now;
                SendKeys.Send("{F4}");
                Application.DoEvents();
            }
            base.OnMouseDown(e);
        }
        protected override void OnDropDown(EventArgs eventargs)
        {
            if (Value.IsNull())
            {
                Value = DateTime.Now;
                SendKeys.Send("{F4}");
                SendKeys.Send("{F4}");
                Application.DoEvents();
            }
            base.OnDropDown(eventargs);
        }
        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            if (Value.IsNull())
            {
                _lblClear.Visible = false;
                base.CustomFormat = NullTimeFormat;
            }
            else
            {
                _lblClear.Size = new Size(14, 14);
                // Places the icon 50 pixels in from the right and centred vertically, e.g. a
                // 24-pixel-high picker puts the 14-pixel icon at y = 5.
                _lblClear.Location = new Point(Width - 50, (Height - 14) / 2);
                _lblClear.BackColor = Color.Transparent;
                _lblClear.Visible = true;
                _lblClear.BringToFront();
                base.CustomFormat = _customeFormat;
            }
        }
        public new string CustomFormat
        {
            get { return _customeFormat; }
            set
            {
                _customeFormat = value;
                // The base shows a blank until the next value change applies the stored format.
                base.CustomFormat = NullTimeFormat;
            } 
        }
        public new bool ShowCheckBox
        {
            get { return base.ShowCheckBox; }
            set
            {
                // Ignores the assigned value, so the check box stays off.
                base.ShowCheckBox = false;
            }
        }
        private void _lblClear_Click(object sender, EventArgs e)
        {
            Value = MinDate;
        }
   }
}
