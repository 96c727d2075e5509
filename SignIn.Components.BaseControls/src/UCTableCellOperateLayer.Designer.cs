using SignIn.Framework.Resource;

namespace SignIn.Components.BaseControls
{
    partial class UcTableCellOperateLayer
    {
        #region 组件设计器生成的代码
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEdit = new SignIn.Components.BaseControls.UserActionLabel();
            this.lblDelete = new SignIn.Components.BaseControls.UserActionLabel();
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
            this.lblEdit.Image = global::SignIn.Components.BaseControls.Properties.Resources.Icon_EditSytle_White;
            this.lblEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEdit.Location = new System.Drawing.Point(48, 68);
            this.lblEdit.Name = "lblEdit";
            this.lblEdit.Size = new System.Drawing.Size(60, 23);
            this.lblEdit.TabIndex = 2;
            this.lblEdit.Text = SR.GetResource("编辑");
            this.lblEdit.AccessibleName = "编辑";
            this.lblEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblEdit.BackColor = System.Drawing.Color.FromArgb(this.Alpha, this.BackColor);
            this.lblEdit.ActionName = "SetChestCardStyle";
            this.lblEdit.ActionDescription = SR.GetResource("设置胸牌样式");
            this.lblEdit.Click += new System.EventHandler(this.lblEdit_Click);
            this.lblEdit.MouseEnter += new System.EventHandler(this.lblEdit_MouseEnter);
            this.lblEdit.MouseLeave += new System.EventHandler(this.lblEdit_MouseLeave);

            this.lblDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDelete.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDelete.ForeColor = System.Drawing.Color.White;
            this.lblDelete.Image = global::SignIn.Components.BaseControls.Properties.Resources.Icon_DeleteStyle_White;
            this.lblDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDelete.Location = new System.Drawing.Point(48, 111);
            this.lblDelete.Name = "lblDelete";
            this.lblDelete.Size = new System.Drawing.Size(60, 23);
            this.lblDelete.TabIndex = 3;
            this.lblDelete.Text = SR.GetResource("删除");
            this.lblDelete.AccessibleName = "删除";
            this.lblDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDelete.BackColor = System.Drawing.Color.FromArgb(this.Alpha / 2, this.BackColor);
            this.lblDelete.ActionName = "SetChestCardStyle";
            this.lblDelete.ActionDescription = SR.GetResource("设置胸牌样式");
            this.lblDelete.Click += new System.EventHandler(this.lblDelete_Click);
            this.lblDelete.MouseEnter += new System.EventHandler(this.lblDelete_MouseEnter);
            this.lblDelete.MouseLeave += new System.EventHandler(this.lblDelete_MouseLeave);
            // 
            // UcTableCellOperateLayer
            // 
            this.Controls.Add(this.lblDelete);
            this.Controls.Add(this.lblEdit);
            this.ResumeLayout(false);

        }
        #endregion

        private UserActionLabel lblEdit;
        private UserActionLabel lblDelete;
    }
}
