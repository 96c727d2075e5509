/*
 * Overlay with edit and delete labels on a semi-transparent black background. Each label has its
 * own enter and leave handlers, which show red text and a red icon while the pointer is over it
 * and white text and a white icon afterwards. Clicks are forwarded as EditClick or DeleteClick
 * with the layer itself as sender, so listeners can tell which overlay fired.
 */
using System;
using SignIn.Framework.Resource;

namespace SignIn.Components.BaseControls
{
    public partial class UcTableCellOperateLayer : UcTransparentControl
    {
        public UcTableCellOperateLayer()
        {
            this.InitializeComponent();
        }
        private void lblEdit_MouseEnter(object sender, EventArgs e)
        {
            this.lblEdit.ForeColor = System.Drawing.Color.FromArgb(255, 63, 63);
            this.lblEdit.Image = Properties.Resources.Icon_EditSytle_Red;
        }

        private void lblEdit_MouseLeave(object sender, EventArgs e)
        {
            this.lblEdit.ForeColor = System.Drawing.Color.White;
            this.lblEdit.Image = Properties.Resources.Icon_EditSytle_White;
        }

        private void lblDelete_MouseEnter(object sender, EventArgs e)
        {
            this.lblDelete.ForeColor = System.Drawing.Color.FromArgb(255, 63, 63);
            this.lblDelete.Image = Properties.Resources.Icon_DeleteStyle_Red;
        }

        private void lblDelete_MouseLeave(object sender, EventArgs e)
        {
            this.lblDelete.ForeColor = System.Drawing.Color.White;
            this.lblDelete.Image = Properties.Resources.Icon_DeleteStyle_White;
        }

        /// <summary>
        /// If no handler is attached, nothing is raised; when one is, the click's original event
        /// arguments are passed through unchanged.
        /// </summary>
        private void lblEdit_Click(object sender, System.EventArgs e)
        {
            if (EditClick != null)
            {
                EditClick(this, e);
            }
        }

        private void lblDelete_Click(object sender, System.EventArgs e)
        {
            if (DeleteClick != null)
            {
                DeleteClick(this, e);
            }
        }

        public event EventHandler EditClick;

        public event EventHandler DeleteClick;
    }
}
