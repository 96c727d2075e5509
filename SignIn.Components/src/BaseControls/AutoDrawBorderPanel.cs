/*
 * A panel that, outside the designer, passes itself and its BorderType to
 * UIHelper.DrawDefaultBorder on every Paint, so the chosen border is redrawn whenever the panel
 * repaints.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Framework.Helper;

namespace SignIn.Components.BaseControls
{
    public class AutoDrawBorderPanel : Panel
    {
        public AutoDrawBorderPanel()
        {
            if (!DesignMode)
            {
                Paint += TitlePanel_Paint;
            }
        }

        private void TitlePanel_Paint(object sender, PaintEventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            UIHelper.DrawDefaultBorder(this, BorderType);
        }
        
        /// <summary>
        /// BorderType.None is the designer default, so the designer only writes this property out
        /// when another border kind is chosen.
        /// </summary>
        [DefaultValue(BorderType.None)]
        public BorderType BorderType { get; set; }
    }
}
