namespace SignIn.Components.Predistribution
{
    partial class UcValidateResultEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbViewJoin = new System.Windows.Forms.GroupBox();
            this.lblFieldName = new System.Windows.Forms.Label();
            this.gbViewJoin.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbViewJoin
            // 
            this.gbViewJoin.Controls.Add(this.lblFieldName);
            this.gbViewJoin.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gbViewJoin.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.gbViewJoin.Location = new System.Drawing.Point(0, 0);
            this.gbViewJoin.Margin = new System.Windows.Forms.Padding(0);
            this.gbViewJoin.Name = "gbViewJoin";
            this.gbViewJoin.Padding = new System.Windows.Forms.Padding(0);
            this.gbViewJoin.Size = new System.Drawing.Size(535, 85);
            this.gbViewJoin.TabIndex = 21;
            this.gbViewJoin.TabStop = false;
            this.gbViewJoin.Text = "张三";
            // 
            // lblFieldName
            // 
            this.lblFieldName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFieldName.AutoSize = true;
            this.lblFieldName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFieldName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFieldName.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.lblFieldName.Location = new System.Drawing.Point(21, 26);
            this.lblFieldName.Margin = new System.Windows.Forms.Padding(0);
            this.lblFieldName.Name = "lblFieldName";
            this.lblFieldName.Size = new System.Drawing.Size(32, 17);
            this.lblFieldName.TabIndex = 20;
            this.lblFieldName.Text = "姓名";
            this.lblFieldName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UcValidateResultEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gbViewJoin);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcValidateResultEditor";
            this.Size = new System.Drawing.Size(535, 85);
            this.gbViewJoin.ResumeLayout(false);
            this.gbViewJoin.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbViewJoin;
        private System.Windows.Forms.Label lblFieldName;
    }
}
