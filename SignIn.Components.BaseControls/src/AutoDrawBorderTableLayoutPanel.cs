/*
 * TableLayoutPanel that draws a fixed light-grey, solid, one-pixel border through
 * UIHelper.DrawDefaultBorder from its own Paint handler, passing BorderType through.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Framework.Helper;

namespace SignIn.Components.BaseControls
{
    /// <summary>
    /// 支持边框的TableLayoutPanel控件
    /// </summary>
    public class AutoDrawBorderTableLayoutPanel : TableLayoutPanel
    {
        public AutoDrawBorderTableLayoutPanel()
        {
            this.Paint += AutoDrawBorderTableLayoutPanel_Paint;
        }

        private void AutoDrawBorderTableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
            // Returns early in the designer, so the border appears only at run time.
            if (DesignMode)
            {
                return;
            }

            UIHelper.DrawDefaultBorder(this, BorderType, Color.FromArgb(227, 227, 227), 1, ButtonBorderStyle.Solid);
        }

        [DefaultValue(BorderType.None)]
        public BorderType BorderType { get; set; }
    }
}
