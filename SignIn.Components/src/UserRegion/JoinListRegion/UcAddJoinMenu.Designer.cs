namespace SignIn.Components.UserRegion.JoinListRegion
{
    partial class UcAddJoinMenu
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAddJoin = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnBatchAdd = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.autoDrawBorderPanel1 = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.SuspendLayout();
            // 
            // btnAddJoin
            // 
            ((SignIn.Components.BaseControls.UserActionButton)(this.btnAddJoin)).ActionDescription = global::SignIn.Framework.Resource.SR.GetResource("添加参会者");
            ((SignIn.Components.BaseControls.UserActionButton)(this.btnAddJoin)).ActionName = "JoinAdd";
            this.btnAddJoin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAddJoin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAddJoin.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnAddJoin.FlatAppearance.BorderSize = 0;
            this.btnAddJoin.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnAddJoin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddJoin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddJoin.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddJoin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.btnAddJoin.Location = new System.Drawing.Point(2, 7);
            this.btnAddJoin.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddJoin.MouseEnterBackgroundImage = null;
            this.btnAddJoin.MouseEnterFont = null;
            this.btnAddJoin.MouseEnterForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnAddJoin.Name = "btnAddJoin";
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnAddJoin)).NotSupportBackgroundImage = null;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnAddJoin)).NotSupportFont = null;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnAddJoin)).NotSupportForeColor = System.Drawing.Color.Empty;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnAddJoin)).NotSupportLanClientModel = false;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnAddJoin)).NotSupportOfflineModel = false;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnAddJoin)).NotSupportPartialClientModel = false;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnAddJoin)).Selectable = false;
            this.btnAddJoin.Size = new System.Drawing.Size(88, 28);
            this.btnAddJoin.TabIndex = 1;
            this.btnAddJoin.Text = global::SignIn.Framework.Resource.SR.GetResource("添加来宾");
            this.btnAddJoin.AccessibleName = "添加来宾";
            this.btnAddJoin.ToolTipText = null;
            this.btnAddJoin.UseVisualStyleBackColor = true;
            this.btnAddJoin.Click += new System.EventHandler(this.btnAddJoin_Click);
            // 
            // btnBatchAdd
            // 
            ((SignIn.Components.BaseControls.UserActionButton)(this.btnBatchAdd)).ActionDescription = global::SignIn.Framework.Resource.SR.GetResource("添加参会者");
            ((SignIn.Components.BaseControls.UserActionButton)(this.btnBatchAdd)).ActionName = "JoinAdd";
            this.btnBatchAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBatchAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBatchAdd.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnBatchAdd.FlatAppearance.BorderSize = 0;
            this.btnBatchAdd.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.btnBatchAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBatchAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBatchAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnBatchAdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.btnBatchAdd.Location = new System.Drawing.Point(2, 45);
            this.btnBatchAdd.Margin = new System.Windows.Forms.Padding(0);
            this.btnBatchAdd.MouseEnterBackgroundImage = null;
            this.btnBatchAdd.MouseEnterFont = null;
            this.btnBatchAdd.MouseEnterForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnBatchAdd.Name = "btnBatchAdd";
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnBatchAdd)).NotSupportBackgroundImage = null;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnBatchAdd)).NotSupportFont = null;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnBatchAdd)).NotSupportForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(173)))), ((int)(((byte)(177)))));
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnBatchAdd)).NotSupportLanClientModel = true;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnBatchAdd)).NotSupportOfflineModel = true;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnBatchAdd)).NotSupportPartialClientModel = true;
            ((SignIn.Components.BaseControls.NoFoucsButton)(this.btnBatchAdd)).Selectable = false;
            this.btnBatchAdd.Size = new System.Drawing.Size(88, 28);
            this.btnBatchAdd.TabIndex = 2;
            this.btnBatchAdd.Text = global::SignIn.Framework.Resource.SR.GetResource("批量添加");
            this.btnBatchAdd.AccessibleName = "批量添加";
            this.btnBatchAdd.ToolTipText = null;
            this.btnBatchAdd.UseVisualStyleBackColor = true;
            this.btnBatchAdd.Click += new System.EventHandler(this.btnBatchAdd_Click);
            // 
            // autoDrawBorderPanel1
            // 
            this.autoDrawBorderPanel1.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.autoDrawBorderPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.autoDrawBorderPanel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.autoDrawBorderPanel1.Location = new System.Drawing.Point(1, 40);
            this.autoDrawBorderPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.autoDrawBorderPanel1.Name = "autoDrawBorderPanel1";
            this.autoDrawBorderPanel1.Size = new System.Drawing.Size(90, 1);
            this.autoDrawBorderPanel1.TabIndex = 6;
            this.autoDrawBorderPanel1.ViewImage = null;
            this.autoDrawBorderPanel1.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // UcAddJoinMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::SignIn.Components.Properties.Resources.JoinList_AddJoinMenu_bg;
            this.Controls.Add(this.autoDrawBorderPanel1);
            this.Controls.Add(this.btnBatchAdd);
            this.Controls.Add(this.btnAddJoin);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcAddJoinMenu";
            this.Size = new System.Drawing.Size(103, 92);
            this.ResumeLayout(false);

        }

        #endregion

        private BaseControls.MouseEnterStyleExButton btnAddJoin;
        private BaseControls.MouseEnterStyleExButton btnBatchAdd;
        private BaseControls.AutoDrawBorderPanel autoDrawBorderPanel1;
    }
}
