namespace SignIn.Components.UserRegion
{
    public partial class UcAddOrUpdateEventJoin : UcTempAddOrUpdateEventJoin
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lblEditNext = new System.Windows.Forms.Label();
            this.lblEditPrev = new System.Windows.Forms.Label();
            this.panelTicket = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbTicket = new SignIn.Components.BaseControls.ComboBoxEx();
            this.panelCate = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxJoinCate = new SignIn.Components.BaseControls.ComboBoxEx();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnSave = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnSaveAndSignIn = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.cbQuickAddUser = new System.Windows.Forms.CheckBox();
            this.btnSaveAndContinue = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelEditRegion = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelTicket.SuspendLayout();
            this.panelCate.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Controls.Add(this.panelTitle, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelBottom, 0, 2);
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(247, 250, 249);
            this.panelTitle.Controls.Add(this.lblEditNext);
            this.panelTitle.Controls.Add(this.lblEditPrev);
            this.panelTitle.Controls.Add(this.panelTicket);
            this.panelTitle.Controls.Add(this.panelCate);
            this.panelTitle.Controls.Add(this.lblTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(1024, 54);
            this.panelTitle.TabIndex = 1;
            this.panelTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTitle_Paint);
            // 
            // lblEditNext
            // 
            this.lblEditNext.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEditNext.AutoSize = true;
            this.lblEditNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEditNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblEditNext.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblEditNext.Location = new System.Drawing.Point(160, 19);
            this.lblEditNext.Margin = new System.Windows.Forms.Padding(0);
            this.lblEditNext.Name = "lblEditNext";
            this.lblEditNext.Size = new System.Drawing.Size(53, 17);
            this.lblEditNext.TabIndex = 20;
            this.lblEditNext.Text = SignIn.Framework.Resource.SR.GetResource("下一条>");
            this.lblEditNext.AccessibleName = "下一条>";
            this.lblEditNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEditNext.Visible = false;
            this.lblEditNext.Click += new System.EventHandler(this.lblEditNext_Click);
            // 
            // lblEditPrev
            // 
            this.lblEditPrev.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEditPrev.AutoSize = true;
            this.lblEditPrev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblEditPrev.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblEditPrev.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblEditPrev.Location = new System.Drawing.Point(102, 19);
            this.lblEditPrev.Margin = new System.Windows.Forms.Padding(0);
            this.lblEditPrev.Name = "lblEditPrev";
            this.lblEditPrev.Size = new System.Drawing.Size(53, 17);
            this.lblEditPrev.TabIndex = 19;
            this.lblEditPrev.Text = SignIn.Framework.Resource.SR.GetResource("<上一条");
            this.lblEditPrev.AccessibleName = "<上一条";
            this.lblEditPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEditPrev.Visible = false;
            this.lblEditPrev.Click += new System.EventHandler(this.lblEditPrev_Click);
            // 
            // panelTicket
            // 
            this.panelTicket.Controls.Add(this.label1);
            this.panelTicket.Controls.Add(this.cbTicket);
            this.panelTicket.Location = new System.Drawing.Point(849, 0);
            this.panelTicket.Margin = new System.Windows.Forms.Padding(0);
            this.panelTicket.Name = "panelTicket";
            this.panelTicket.Size = new System.Drawing.Size(161, 52);
            this.panelTicket.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 17);
            this.label1.TabIndex = 17;
            this.label1.Text = SignIn.Framework.Resource.SR.GetResource("票种");
            this.label1.AccessibleName = "票种";
            // 
            // cbTicket
            // 
            this.cbTicket.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.cbTicket.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTicket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTicket.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbTicket.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbTicket.FormattingEnabled = true;
            this.cbTicket.ItemHeight = 17;
            this.cbTicket.Items.AddRange(new object[] {
            SignIn.Framework.Resource.SR.GetResource("通道1"),
            SignIn.Framework.Resource.SR.GetResource("通道2")});
            this.cbTicket.Location = new System.Drawing.Point(42, 14);
            this.cbTicket.Margin = new System.Windows.Forms.Padding(0);
            this.cbTicket.Name = "cbTicket";
            this.cbTicket.Size = new System.Drawing.Size(106, 23);
            this.cbTicket.TabIndex = 18;
            // 
            // panelCate
            // 
            this.panelCate.Controls.Add(this.label5);
            this.panelCate.Controls.Add(this.comboBoxJoinCate);
            this.panelCate.Location = new System.Drawing.Point(669, 0);
            this.panelCate.Margin = new System.Windows.Forms.Padding(0);
            this.panelCate.Name = "panelCate";
            this.panelCate.Size = new System.Drawing.Size(180, 52);
            this.panelCate.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.label5.Location = new System.Drawing.Point(26, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 17);
            this.label5.TabIndex = 17;
            this.label5.Text = SignIn.Framework.Resource.SR.GetResource("通道");
            this.label5.AccessibleName = "通道";
            // 
            // comboBoxJoinCate
            // 
            this.comboBoxJoinCate.DownButtonColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.comboBoxJoinCate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxJoinCate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxJoinCate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.comboBoxJoinCate.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.comboBoxJoinCate.FormattingEnabled = true;
            this.comboBoxJoinCate.ItemHeight = 17;
            this.comboBoxJoinCate.Items.AddRange(new object[] {
            SignIn.Framework.Resource.SR.GetResource("通道1"),
            SignIn.Framework.Resource.SR.GetResource("通道2")});
            this.comboBoxJoinCate.Location = new System.Drawing.Point(62, 13);
            this.comboBoxJoinCate.Margin = new System.Windows.Forms.Padding(0);
            this.comboBoxJoinCate.Name = "comboBoxJoinCate";
            this.comboBoxJoinCate.Size = new System.Drawing.Size(106, 23);
            this.comboBoxJoinCate.TabIndex = 18;
            this.comboBoxJoinCate.SelectedIndexChanged += new System.EventHandler(this.comboBoxJoinCate_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new System.Drawing.Point(18, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(74, 22);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = SignIn.Framework.Resource.SR.GetResource("添加来宾");
            this.lblTitle.AccessibleName = "添加来宾";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.panelBottom.Controls.Add(this.tableLayoutPanelBottom);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 530);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1024, 74);
            this.panelBottom.TabIndex = 2;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.ColumnCount = 9;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Controls.Add(this.btnCancel, 7, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnSave, 1, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnSaveAndSignIn, 5, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.cbQuickAddUser, 8, 1);
            this.tableLayoutPanelBottom.Controls.Add(this.btnSaveAndContinue, 3, 1);
            this.tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 3;
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Size = new System.Drawing.Size(1024, 74);
            this.tableLayoutPanelBottom.TabIndex = 0;
            this.tableLayoutPanelBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanelBottom_Paint);
            // 
            // btnCancel
            // 
            this.btnCancel.ActionDescription = null;
            this.btnCancel.ActionName = null;
            this.btnCancel.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new System.Drawing.Point(597, 23);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotSupportBackgroundImage = null;
            this.btnCancel.NotSupportFont = null;
            this.btnCancel.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnCancel.NotSupportLanClientModel = false;
            this.btnCancel.NotSupportOfflineModel = false;
            this.btnCancel.NotSupportPartialClientModel = false;
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new System.Drawing.Size(130, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = SignIn.Framework.Resource.SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.ActionDescription = "";
            this.btnSave.ActionName = "";
            this.btnSave.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnSave.Location = new System.Drawing.Point(297, 23);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnSave.MouseEnterFont = null;
            this.btnSave.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSave.Name = "btnSave";
            this.btnSave.NotSupportBackgroundImage = null;
            this.btnSave.NotSupportFont = null;
            this.btnSave.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSave.NotSupportLanClientModel = false;
            this.btnSave.NotSupportOfflineModel = false;
            this.btnSave.NotSupportPartialClientModel = false;
            this.btnSave.Selectable = false;
            this.btnSave.Size = new System.Drawing.Size(130, 28);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = SignIn.Framework.Resource.SR.GetResource("保存");
            this.btnSave.AccessibleName = "保存";
            this.btnSave.ToolTipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSaveAndSignIn
            // 
            this.btnSaveAndSignIn.ActionDescription = SignIn.Framework.Resource.SR.GetResource("添加来宾和执行签到");
            this.btnSaveAndSignIn.ActionName = "JoinAdd,IsSignIn";
            this.btnSaveAndSignIn.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnSaveAndSignIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSaveAndSignIn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveAndSignIn.FlatAppearance.BorderSize = 0;
            this.btnSaveAndSignIn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAndSignIn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAndSignIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveAndSignIn.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSaveAndSignIn.ForeColor = System.Drawing.Color.White;
            this.btnSaveAndSignIn.Location = new System.Drawing.Point(597, 23);
            this.btnSaveAndSignIn.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaveAndSignIn.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnSaveAndSignIn.MouseEnterFont = null;
            this.btnSaveAndSignIn.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSaveAndSignIn.Name = "btnSaveAndSignIn";
            this.btnSaveAndSignIn.NotSupportBackgroundImage = null;
            this.btnSaveAndSignIn.NotSupportFont = null;
            this.btnSaveAndSignIn.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSaveAndSignIn.NotSupportLanClientModel = false;
            this.btnSaveAndSignIn.NotSupportOfflineModel = false;
            this.btnSaveAndSignIn.NotSupportPartialClientModel = false;
            this.btnSaveAndSignIn.Selectable = false;
            this.btnSaveAndSignIn.Size = new System.Drawing.Size(1, 28);
            this.btnSaveAndSignIn.TabIndex = 3;
            this.btnSaveAndSignIn.Text = SignIn.Framework.Resource.SR.GetResource("保存并签到");
            this.btnSaveAndSignIn.AccessibleName = "保存并签到";
            this.btnSaveAndSignIn.ToolTipText = null;
            this.btnSaveAndSignIn.UseVisualStyleBackColor = true;
            this.btnSaveAndSignIn.Visible = false;
            this.btnSaveAndSignIn.Click += new System.EventHandler(this.btnSaveAndSignIn_Click);
            // 
            // cbQuickAddUser
            // 
            this.cbQuickAddUser.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbQuickAddUser.AutoSize = true;
            this.cbQuickAddUser.BackColor = System.Drawing.Color.Transparent;
            this.cbQuickAddUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbQuickAddUser.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbQuickAddUser.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbQuickAddUser.Location = new System.Drawing.Point(809, 26);
            this.cbQuickAddUser.Margin = new System.Windows.Forms.Padding(0);
            this.cbQuickAddUser.Name = "cbQuickAddUser";
            this.cbQuickAddUser.Size = new System.Drawing.Size(132, 21);
            this.cbQuickAddUser.TabIndex = 4;
            this.cbQuickAddUser.Text = SignIn.Framework.Resource.SR.GetResource("启用身份证自动添加");
            this.cbQuickAddUser.AccessibleName = "启用身份证自动添加";
            this.cbQuickAddUser.UseVisualStyleBackColor = false;
            this.cbQuickAddUser.Visible = false;
            this.cbQuickAddUser.CheckedChanged += new System.EventHandler(this.cbQuickAddUser_CheckedChanged);
            // 
            // btnSaveAndContinue
            // 
            this.btnSaveAndContinue.ActionDescription = "";
            this.btnSaveAndContinue.ActionName = "";
            this.btnSaveAndContinue.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnSaveAndContinue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSaveAndContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveAndContinue.FlatAppearance.BorderSize = 0;
            this.btnSaveAndContinue.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAndContinue.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveAndContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveAndContinue.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSaveAndContinue.ForeColor = System.Drawing.Color.White;
            this.btnSaveAndContinue.Location = new System.Drawing.Point(447, 23);
            this.btnSaveAndContinue.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaveAndContinue.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnSaveAndContinue.MouseEnterFont = null;
            this.btnSaveAndContinue.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSaveAndContinue.Name = "btnSaveAndContinue";
            this.btnSaveAndContinue.NotSupportBackgroundImage = null;
            this.btnSaveAndContinue.NotSupportFont = null;
            this.btnSaveAndContinue.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSaveAndContinue.NotSupportLanClientModel = false;
            this.btnSaveAndContinue.NotSupportOfflineModel = false;
            this.btnSaveAndContinue.NotSupportPartialClientModel = false;
            this.btnSaveAndContinue.Selectable = false;
            this.btnSaveAndContinue.Size = new System.Drawing.Size(130, 28);
            this.btnSaveAndContinue.TabIndex = 5;
            this.btnSaveAndContinue.Text = SignIn.Framework.Resource.SR.GetResource("保存并继续");
            this.btnSaveAndContinue.AccessibleName = "保存并继续";
            this.btnSaveAndContinue.ToolTipText = null;
            this.btnSaveAndContinue.UseVisualStyleBackColor = true;
            this.btnSaveAndContinue.Visible = false;
            this.btnSaveAndContinue.Click += new System.EventHandler(this.btnSaveAndContinue_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelEditRegion, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 54);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1024, 476);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // flowLayoutPanelEditRegion
            // 
            this.flowLayoutPanelEditRegion.AutoScroll = true;
            this.flowLayoutPanelEditRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelEditRegion.Location = new System.Drawing.Point(50, 20);
            this.flowLayoutPanelEditRegion.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelEditRegion.Name = "flowLayoutPanelEditRegion";
            this.flowLayoutPanelEditRegion.Size = new System.Drawing.Size(924, 456);
            this.flowLayoutPanelEditRegion.TabIndex = 0;
            // 
            // UcAddOrUpdateEventJoin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcAddOrUpdateEventJoin";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcAddOrUpdateEventJoin_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelTicket.ResumeLayout(false);
            this.panelTicket.PerformLayout();
            this.panelCate.ResumeLayout(false);
            this.panelCate.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelEditRegion;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBottom;
        private BaseControls.MouseEnterStyleExButton btnSave;
        private BaseControls.MouseEnterStyleExButton btnCancel;
        private System.Windows.Forms.Panel panelTicket;
        private System.Windows.Forms.Label label1;
        private BaseControls.ComboBoxEx cbTicket;
        private System.Windows.Forms.Panel panelCate;
        private System.Windows.Forms.Label label5;
        private BaseControls.ComboBoxEx comboBoxJoinCate;
        private BaseControls.MouseEnterStyleExButton btnSaveAndSignIn;
        private System.Windows.Forms.CheckBox cbQuickAddUser;
        private System.Windows.Forms.Label lblEditPrev;
        private System.Windows.Forms.Label lblEditNext;
        private BaseControls.MouseEnterStyleExButton btnSaveAndContinue;
    }
}
