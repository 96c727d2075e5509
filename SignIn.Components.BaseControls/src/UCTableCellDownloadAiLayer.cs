/*
 * Overlay with one download label on a semi-transparent black background. Hovering switches the
 * label's text and icon to red, and leaving switches them back to white. A click on the label is
 * raised again as DownloadAiClick, with the layer rather than the label as sender.
 */
using System;
using SignIn.Framework.Resource;

namespace SignIn.Components.BaseControls
{
    public partial class UcTableCellDownloadAiLayer : UcTransparentControl
    {
        public UcTableCellDownloadAiLayer()
        {
            this.InitializeComponent();
        }
        private void lblEdit_MouseEnter(object sender, EventArgs e)
        {
            this.lblEdit.ForeColor = System.Drawing.Color.FromArgb(255, 63, 63);
            this.lblEdit.Image = Properties.Resources.Icon_Download_red;
        }
        private void lblEdit_MouseLeave(object sender, EventArgs e)
        {
            this.lblEdit.ForeColor = System.Drawing.Color.White;
            this.lblEdit.Image = Properties.Resources.Icon_Download_white;
        }

        private void lblEdit_Click(object sender, EventArgs e)
        {
            // If no handler is attached, the click is ignored.
            if (DownloadAiClick != null)
            {
                DownloadAiClick(this, e);
            }
        }

        public event EventHandler DownloadAiClick;

    }
}
