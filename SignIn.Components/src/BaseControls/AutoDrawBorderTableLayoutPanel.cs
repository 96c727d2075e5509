/*
 * A table layout panel that, outside the designer, passes itself and its BorderType to
 * UIHelper.DrawDefaultBorder on every Paint, so the border is redrawn with each repaint.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Framework.Helper;

namespace SignIn.Components.BaseControls
{
    public class AutoDrawBorderTableLayoutPanel : TableLayoutPanel
    {
        public AutoDrawBorderTableLayoutPanel()
        {
            Paint += AutoDrawBorderTableLayoutPanel_Paint;
        }

        private void AutoDrawBorderTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
            // In the designer the border helper is skipped and only the normal table painting
            // happens.
            if (DesignMode)
            {
                return;
            }
            UIHelper.DrawDefaultBorder(this, BorderType);
        }

        [DefaultValue(BorderType.None)]
        public BorderType BorderType { get; set; }
    }
}
