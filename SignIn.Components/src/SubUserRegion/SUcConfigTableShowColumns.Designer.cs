namespace SignIn.Components.SubUserRegion
{
    partial class SUcConfigTableShowColumns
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.btnHideAll = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnHideSelected = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnShowSelected = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnShowAll = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelRight = new System.Windows.Forms.Panel();
            this.btnDown = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnUp = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelLeftBg = new System.Windows.Forms.Panel();
            this.tableHideFields = new System.Windows.Forms.DataGridView();
            this.colHideDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelRightBg = new System.Windows.Forms.Panel();
            this.tableShowFields = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelLeftBg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableHideFields)).BeginInit();
            this.panelRightBg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableShowFields)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 5;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanelAll.Controls.Add(this.panelCenter, 2, 1);
            this.tableLayoutPanelAll.Controls.Add(this.label1, 3, 0);
            this.tableLayoutPanelAll.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelRight, 4, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelLeftBg, 1, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelRightBg, 3, 1);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 2;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(600, 320);
            this.tableLayoutPanelAll.TabIndex = 0;
            // 
            // panelCenter
            // 
            this.panelCenter.Controls.Add(this.btnHideAll);
            this.panelCenter.Controls.Add(this.btnHideSelected);
            this.panelCenter.Controls.Add(this.btnShowSelected);
            this.panelCenter.Controls.Add(this.btnShowAll);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(275, 30);
            this.panelCenter.Margin = new System.Windows.Forms.Padding(0);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(50, 290);
            this.panelCenter.TabIndex = 2;
            // 
            // btnHideAll
            // 
            this.btnHideAll.ActionDescription = null;
            this.btnHideAll.ActionName = null;
            this.btnHideAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnHideAll.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnHideAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnHideAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHideAll.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHideAll.Location = new System.Drawing.Point(7, 165);
            this.btnHideAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnHideAll.MouseEnterBackgroundImage = null;
            this.btnHideAll.MouseEnterFont = null;
            this.btnHideAll.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnHideAll.Name = "btnHideAll";
            this.btnHideAll.NotSupportBackgroundImage = null;
            this.btnHideAll.NotSupportFont = null;
            this.btnHideAll.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnHideAll.NotSupportLanClientModel = false;
            this.btnHideAll.NotSupportOfflineModel = false;
            this.btnHideAll.NotSupportPartialClientModel = false;
            this.btnHideAll.Selectable = false;
            this.btnHideAll.Size = new System.Drawing.Size(35, 23);
            this.btnHideAll.TabIndex = 3;
            this.btnHideAll.Text = "<<";
            this.btnHideAll.ToolTipText = global::SignIn.Framework.Resource.SR.GetResource("隐藏所有字段");
            this.btnHideAll.UseVisualStyleBackColor = true;
            this.btnHideAll.Click += new System.EventHandler(this.btnHideAll_Click);
            // 
            // btnHideSelected
            // 
            this.btnHideSelected.ActionDescription = null;
            this.btnHideSelected.ActionName = null;
            this.btnHideSelected.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnHideSelected.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnHideSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnHideSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHideSelected.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnHideSelected.Location = new System.Drawing.Point(7, 132);
            this.btnHideSelected.Margin = new System.Windows.Forms.Padding(0);
            this.btnHideSelected.MouseEnterBackgroundImage = null;
            this.btnHideSelected.MouseEnterFont = null;
            this.btnHideSelected.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnHideSelected.Name = "btnHideSelected";
            this.btnHideSelected.NotSupportBackgroundImage = null;
            this.btnHideSelected.NotSupportFont = null;
            this.btnHideSelected.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnHideSelected.NotSupportLanClientModel = false;
            this.btnHideSelected.NotSupportOfflineModel = false;
            this.btnHideSelected.NotSupportPartialClientModel = false;
            this.btnHideSelected.Selectable = false;
            this.btnHideSelected.Size = new System.Drawing.Size(35, 23);
            this.btnHideSelected.TabIndex = 2;
            this.btnHideSelected.Text = "<";
            this.btnHideSelected.ToolTipText = global::SignIn.Framework.Resource.SR.GetResource("隐藏选中字段");
            this.btnHideSelected.UseVisualStyleBackColor = true;
            this.btnHideSelected.Click += new System.EventHandler(this.btnHideSelected_Click);
            // 
            // btnShowSelected
            // 
            this.btnShowSelected.ActionDescription = null;
            this.btnShowSelected.ActionName = null;
            this.btnShowSelected.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnShowSelected.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnShowSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnShowSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowSelected.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShowSelected.Location = new System.Drawing.Point(7, 84);
            this.btnShowSelected.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowSelected.MouseEnterBackgroundImage = null;
            this.btnShowSelected.MouseEnterFont = null;
            this.btnShowSelected.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnShowSelected.Name = "btnShowSelected";
            this.btnShowSelected.NotSupportBackgroundImage = null;
            this.btnShowSelected.NotSupportFont = null;
            this.btnShowSelected.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnShowSelected.NotSupportLanClientModel = false;
            this.btnShowSelected.NotSupportOfflineModel = false;
            this.btnShowSelected.NotSupportPartialClientModel = false;
            this.btnShowSelected.Selectable = false;
            this.btnShowSelected.Size = new System.Drawing.Size(35, 23);
            this.btnShowSelected.TabIndex = 1;
            this.btnShowSelected.Text = ">";
            this.btnShowSelected.ToolTipText = global::SignIn.Framework.Resource.SR.GetResource("显示选中字段");
            this.btnShowSelected.UseVisualStyleBackColor = true;
            this.btnShowSelected.Click += new System.EventHandler(this.btnShowSelected_Click);
            // 
            // btnShowAll
            // 
            this.btnShowAll.ActionDescription = null;
            this.btnShowAll.ActionName = null;
            this.btnShowAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnShowAll.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnShowAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnShowAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowAll.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnShowAll.Location = new System.Drawing.Point(7, 50);
            this.btnShowAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnShowAll.MouseEnterBackgroundImage = null;
            this.btnShowAll.MouseEnterFont = null;
            this.btnShowAll.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.NotSupportBackgroundImage = null;
            this.btnShowAll.NotSupportFont = null;
            this.btnShowAll.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnShowAll.NotSupportLanClientModel = false;
            this.btnShowAll.NotSupportOfflineModel = false;
            this.btnShowAll.NotSupportPartialClientModel = false;
            this.btnShowAll.Selectable = false;
            this.btnShowAll.Size = new System.Drawing.Size(35, 23);
            this.btnShowAll.TabIndex = 0;
            this.btnShowAll.Text = ">>";
            this.btnShowAll.ToolTipText = global::SignIn.Framework.Resource.SR.GetResource("显示所有字段");
            this.btnShowAll.UseVisualStyleBackColor = true;
            this.btnShowAll.Click += new System.EventHandler(this.btnShowAll_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.label1.Location = new System.Drawing.Point(325, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = global::SignIn.Framework.Resource.SR.GetResource("显示字段");
            this.label1.AccessibleName = "显示字段";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.label2.Location = new System.Drawing.Point(75, 7);
            this.label2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = global::SignIn.Framework.Resource.SR.GetResource("隐藏字段");
            this.label2.AccessibleName = "隐藏字段";
            // 
            // panelRight
            // 
            this.panelRight.Controls.Add(this.btnDown);
            this.panelRight.Controls.Add(this.btnUp);
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRight.Location = new System.Drawing.Point(525, 30);
            this.panelRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(75, 290);
            this.panelRight.TabIndex = 7;
            // 
            // btnDown
            // 
            this.btnDown.ActionDescription = null;
            this.btnDown.ActionName = null;
            this.btnDown.BackgroundImage = global::SignIn.Components.Properties.Resources.icon_down;
            this.btnDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDown.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDown.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDown.Location = new System.Drawing.Point(10, 36);
            this.btnDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnDown.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.icon_down_hover;
            this.btnDown.MouseEnterFont = null;
            this.btnDown.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnDown.Name = "btnDown";
            this.btnDown.NotSupportBackgroundImage = null;
            this.btnDown.NotSupportFont = null;
            this.btnDown.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnDown.NotSupportLanClientModel = false;
            this.btnDown.NotSupportOfflineModel = false;
            this.btnDown.NotSupportPartialClientModel = false;
            this.btnDown.Selectable = false;
            this.btnDown.Size = new System.Drawing.Size(22, 22);
            this.btnDown.TabIndex = 3;
            this.btnDown.ToolTipText = global::SignIn.Framework.Resource.SR.GetResource("排序向后移");
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.ActionDescription = null;
            this.btnUp.ActionName = null;
            this.btnUp.BackgroundImage = global::SignIn.Components.Properties.Resources.icon_up;
            this.btnUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnUp.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUp.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.Location = new System.Drawing.Point(10, 3);
            this.btnUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnUp.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.icon_up_hover;
            this.btnUp.MouseEnterFont = null;
            this.btnUp.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnUp.Name = "btnUp";
            this.btnUp.NotSupportBackgroundImage = null;
            this.btnUp.NotSupportFont = null;
            this.btnUp.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnUp.NotSupportLanClientModel = false;
            this.btnUp.NotSupportOfflineModel = false;
            this.btnUp.NotSupportPartialClientModel = false;
            this.btnUp.Selectable = false;
            this.btnUp.Size = new System.Drawing.Size(22, 22);
            this.btnUp.TabIndex = 2;
            this.btnUp.ToolTipText = global::SignIn.Framework.Resource.SR.GetResource("排序向前移");
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // panelLeftBg
            // 
            this.panelLeftBg.BackColor = System.Drawing.Color.Silver;
            this.panelLeftBg.Controls.Add(this.tableHideFields);
            this.panelLeftBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeftBg.Location = new System.Drawing.Point(75, 30);
            this.panelLeftBg.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeftBg.Name = "panelLeftBg";
            this.panelLeftBg.Size = new System.Drawing.Size(200, 290);
            this.panelLeftBg.TabIndex = 8;
            // 
            // tableHideFields
            // 
            this.tableHideFields.AllowUserToAddRows = false;
            this.tableHideFields.AllowUserToDeleteRows = false;
            this.tableHideFields.AllowUserToResizeColumns = false;
            this.tableHideFields.AllowUserToResizeRows = false;
            this.tableHideFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableHideFields.BackgroundColor = System.Drawing.Color.White;
            this.tableHideFields.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableHideFields.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tableHideFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableHideFields.ColumnHeadersVisible = false;
            this.tableHideFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colHideDisplayName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableHideFields.DefaultCellStyle = dataGridViewCellStyle1;
            this.tableHideFields.Location = new System.Drawing.Point(1, 1);
            this.tableHideFields.Margin = new System.Windows.Forms.Padding(0);
            this.tableHideFields.Name = "tableHideFields";
            this.tableHideFields.RowHeadersVisible = false;
            this.tableHideFields.RowTemplate.Height = 23;
            this.tableHideFields.RowTemplate.ReadOnly = true;
            this.tableHideFields.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableHideFields.Size = new System.Drawing.Size(198, 288);
            this.tableHideFields.TabIndex = 6;
            this.tableHideFields.SelectionChanged += new System.EventHandler(this.tableShowFields_SelectionChanged);
            // 
            // colHideDisplayName
            // 
            this.colHideDisplayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colHideDisplayName.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("字段名称");
            this.colHideDisplayName.Name = "colHideDisplayName";
            // 
            // panelRightBg
            // 
            this.panelRightBg.BackColor = System.Drawing.Color.Silver;
            this.panelRightBg.Controls.Add(this.tableShowFields);
            this.panelRightBg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRightBg.Location = new System.Drawing.Point(325, 30);
            this.panelRightBg.Margin = new System.Windows.Forms.Padding(0);
            this.panelRightBg.Name = "panelRightBg";
            this.panelRightBg.Size = new System.Drawing.Size(200, 290);
            this.panelRightBg.TabIndex = 9;
            // 
            // tableShowFields
            // 
            this.tableShowFields.AllowUserToAddRows = false;
            this.tableShowFields.AllowUserToDeleteRows = false;
            this.tableShowFields.AllowUserToResizeColumns = false;
            this.tableShowFields.AllowUserToResizeRows = false;
            this.tableShowFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableShowFields.BackgroundColor = System.Drawing.Color.White;
            this.tableShowFields.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableShowFields.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tableShowFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableShowFields.ColumnHeadersVisible = false;
            this.tableShowFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableShowFields.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableShowFields.Location = new System.Drawing.Point(1, 1);
            this.tableShowFields.Margin = new System.Windows.Forms.Padding(0);
            this.tableShowFields.Name = "tableShowFields";
            this.tableShowFields.RowHeadersVisible = false;
            this.tableShowFields.RowTemplate.Height = 23;
            this.tableShowFields.RowTemplate.ReadOnly = true;
            this.tableShowFields.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableShowFields.Size = new System.Drawing.Size(198, 288);
            this.tableShowFields.TabIndex = 6;
            this.tableShowFields.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tableShowFields_CellMouseDown);
            this.tableShowFields.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tableShowFields_CellMouseMove);
            this.tableShowFields.SelectionChanged += new System.EventHandler(this.tableShowFields_SelectionChanged);
            this.tableShowFields.DragDrop += new System.Windows.Forms.DragEventHandler(this.tableShowFields_DragDrop);
            this.tableShowFields.DragEnter += new System.Windows.Forms.DragEventHandler(this.tableShowFields_DragEnter);
            this.tableShowFields.DragOver += new System.Windows.Forms.DragEventHandler(this.tableShowFields_DragOver);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("字段名称");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // SUcConfigTableShowColumns
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SUcConfigTableShowColumns";
            this.Size = new System.Drawing.Size(600, 320);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelAll.PerformLayout();
            this.panelCenter.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelLeftBg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableHideFields)).EndInit();
            this.panelRightBg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableShowFields)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private BaseControls.MouseEnterStyleExButton btnShowAll;
        private BaseControls.MouseEnterStyleExButton btnShowSelected;
        private BaseControls.MouseEnterStyleExButton btnHideSelected;
        private BaseControls.MouseEnterStyleExButton btnHideAll;
        private System.Windows.Forms.Panel panelRight;
        private BaseControls.MouseEnterStyleExButton btnUp;
        private BaseControls.MouseEnterStyleExButton btnDown;
        private System.Windows.Forms.Panel panelLeftBg;
        private System.Windows.Forms.DataGridView tableHideFields;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHideDisplayName;
        private System.Windows.Forms.Panel panelRightBg;
        private System.Windows.Forms.DataGridView tableShowFields;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    }
}
