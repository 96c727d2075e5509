using SignIn.Framework.Resource;

namespace SignIn.Components.BaseControls
{
    partial class UcTableCellDownloadAiLayer
    {
        #region 组件设计器生成的代码
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEdit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // BackColor
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Alpha = 204;
            // 
            // lblEdit
            // 
            this.lblEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEdit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblEdit.ForeColor = System.Drawing.Color.White;
            this.lblEdit.Image = global::SignIn.Components.BaseControls.Properties.Resources.Icon_Download_white;
            this.lblEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEdit.Location = new System.Drawing.Point(34, 94);
            this.lblEdit.Name = "lblEdit";
            this.lblEdit.Size = new System.Drawing.Size(85, 23);
            this.lblEdit.TabIndex = 2;
            this.lblEdit.Text = SR.GetResource("下载AI文件");
            this.lblEdit.AccessibleName = "下载AI文件";
            this.lblEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblEdit.BackColor = System.Drawing.Color.FromArgb(this.Alpha, this.BackColor);
            this.lblEdit.Click += new System.EventHandler(this.lblEdit_Click);
            this.lblEdit.MouseEnter += new System.EventHandler(this.lblEdit_MouseEnter);
            this.lblEdit.MouseLeave += new System.EventHandler(this.lblEdit_MouseLeave);
            // 
            // UcTableCellDownloadAiLayer
            // 
            this.Controls.Add(this.lblEdit);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label lblEdit;
    }
}
