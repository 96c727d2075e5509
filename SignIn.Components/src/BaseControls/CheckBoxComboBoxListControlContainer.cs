/*
 * Provides a bordered, window-colored surface, limited to between 1x1 and 500x500, that is hidden
 * from the designer toolbox. It gives its parent Popup the first chance to handle each window
 * message for resizing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.BaseControls
{
    [ToolboxItem(false)]
    public class CheckBoxComboBoxListControlContainer : UserControl
    {
        public CheckBoxComboBoxListControlContainer()
        {
            BackColor = SystemColors.Window;
            BorderStyle = BorderStyle.FixedSingle;

            AutoScaleMode = AutoScaleMode.Inherit;
            ResizeRedraw = true;

            MinimumSize = new Size(1, 1);
            MaximumSize = new Size(500, 500);
        }

        /// <summary>
        /// When the Popup reports the message handled, normal processing is skipped.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Only allow the popup window to be resized.
            if ((Parent as Popup).ProcessResizing(ref m))
                return;
            base.WndProc(ref m);
        }
    }
}
