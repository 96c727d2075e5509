namespace SignIn.Components.UserRegion.ImportJoinRegion.v1
{
    partial class SubUcImportResult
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
            this.IsPaied = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Position = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Company = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignInTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsSignIn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SignInCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Phone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.JoinName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExcelLineNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Split = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableJoinList = new System.Windows.Forms.DataGridView();
            this.panelTableRegion = new System.Windows.Forms.Panel();
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableLayoutPanelButton = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnExportFailedData = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableLayoutPanelUserRegion = new System.Windows.Forms.TableLayoutPanel();
            this.panelMessage = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.lblTableTitle = new System.Windows.Forms.Label();
            this.lblFailedCountEndMessage = new System.Windows.Forms.Label();
            this.lblFailedCount = new System.Windows.Forms.Label();
            this.lblFailedCountStartMessage = new System.Windows.Forms.Label();
            this.lblSuccessMessage = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).BeginInit();
            this.panelTableRegion.SuspendLayout();
            this.tableLayoutPanelButton.SuspendLayout();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.panelMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // IsPaied
            // 
            this.IsPaied.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("支付状态");
            this.IsPaied.Name = "IsPaied";
            this.IsPaied.ReadOnly = true;
            // 
            // Position
            // 
            this.Position.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("职位");
            this.Position.Name = "Position";
            this.Position.ReadOnly = true;
            // 
            // Company
            // 
            this.Company.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("公司");
            this.Company.Name = "Company";
            this.Company.ReadOnly = true;
            // 
            // SignInTime
            // 
            this.SignInTime.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("签到时间");
            this.SignInTime.Name = "SignInTime";
            this.SignInTime.ReadOnly = true;
            // 
            // IsSignIn
            // 
            this.IsSignIn.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("签到状态");
            this.IsSignIn.Name = "IsSignIn";
            this.IsSignIn.ReadOnly = true;
            // 
            // SignInCode
            // 
            this.SignInCode.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("签到码");
            this.SignInCode.Name = "SignInCode";
            this.SignInCode.ReadOnly = true;
            // 
            // Phone
            // 
            this.Phone.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("手机");
            this.Phone.Name = "Phone";
            this.Phone.ReadOnly = true;
            // 
            // JoinName
            // 
            this.JoinName.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("姓名");
            this.JoinName.Name = "JoinName";
            this.JoinName.ReadOnly = true;
            // 
            // ExcelLineNo
            // 
            this.ExcelLineNo.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("所在行号");
            this.ExcelLineNo.Name = "ExcelLineNo";
            this.ExcelLineNo.ReadOnly = true;
            // 
            // Split
            // 
            this.Split.Frozen = true;
            this.Split.HeaderText = "";
            this.Split.Name = "Split";
            this.Split.ReadOnly = true;
            this.Split.Width = 15;
            // 
            // tableJoinList
            // 
            this.tableJoinList.AllowUserToAddRows = false;
            this.tableJoinList.AllowUserToDeleteRows = false;
            this.tableJoinList.BackgroundColor = System.Drawing.Color.White;
            this.tableJoinList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableJoinList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.tableJoinList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableJoinList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableJoinList.ColumnHeadersHeight = 36;
            this.tableJoinList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableJoinList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Split,
            this.ExcelLineNo,
            this.JoinName,
            this.Phone,
            this.SignInCode,
            this.IsSignIn,
            this.SignInTime,
            this.Company,
            this.Position,
            this.IsPaied});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableJoinList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableJoinList.EnableHeadersVisualStyles = false;
            this.tableJoinList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.tableJoinList.Location = new System.Drawing.Point(0, 0);
            this.tableJoinList.Margin = new System.Windows.Forms.Padding(0);
            this.tableJoinList.MultiSelect = false;
            this.tableJoinList.Name = "tableJoinList";
            this.tableJoinList.RowHeadersVisible = false;
            this.tableJoinList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableJoinList.RowTemplate.Height = 36;
            this.tableJoinList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableJoinList.Size = new System.Drawing.Size(1024, 205);
            this.tableJoinList.TabIndex = 7;
            // 
            // panelTableRegion
            // 
            this.panelTableRegion.Controls.Add(this.tableJoinList);
            this.panelTableRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTableRegion.Location = new System.Drawing.Point(0, 238);
            this.panelTableRegion.Margin = new System.Windows.Forms.Padding(0);
            this.panelTableRegion.Name = "panelTableRegion";
            this.panelTableRegion.Size = new System.Drawing.Size(1024, 205);
            this.panelTableRegion.TabIndex = 9;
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
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.btnCancel.Location = new System.Drawing.Point(522, 15);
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
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = global::SignIn.Framework.Resource.SR.GetResource("返回列表");
            this.btnCancel.AccessibleName = "返回列表";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tableLayoutPanelButton
            // 
            this.tableLayoutPanelButton.BorderType = SignIn.Common.Enums.BorderType.Right;
            this.tableLayoutPanelButton.ColumnCount = 5;
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelButton.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanelButton.Controls.Add(this.btnExportFailedData, 1, 1);
            this.tableLayoutPanelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButton.Location = new System.Drawing.Point(0, 443);
            this.tableLayoutPanelButton.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelButton.Name = "tableLayoutPanelButton";
            this.tableLayoutPanelButton.RowCount = 3;
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelButton.Size = new System.Drawing.Size(1024, 58);
            this.tableLayoutPanelButton.TabIndex = 11;
            // 
            // btnExportFailedData
            // 
            this.btnExportFailedData.ActionDescription = null;
            this.btnExportFailedData.ActionName = null;
            this.btnExportFailedData.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnExportFailedData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExportFailedData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportFailedData.FlatAppearance.BorderSize = 0;
            this.btnExportFailedData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExportFailedData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExportFailedData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportFailedData.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportFailedData.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.btnExportFailedData.Location = new System.Drawing.Point(372, 15);
            this.btnExportFailedData.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportFailedData.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnExportFailedData.MouseEnterFont = null;
            this.btnExportFailedData.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnExportFailedData.Name = "btnExportFailedData";
            this.btnExportFailedData.NotSupportBackgroundImage = null;
            this.btnExportFailedData.NotSupportFont = null;
            this.btnExportFailedData.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnExportFailedData.NotSupportLanClientModel = false;
            this.btnExportFailedData.NotSupportOfflineModel = false;
            this.btnExportFailedData.NotSupportPartialClientModel = false;
            this.btnExportFailedData.Selectable = false;
            this.btnExportFailedData.Size = new System.Drawing.Size(130, 28);
            this.btnExportFailedData.TabIndex = 4;
            this.btnExportFailedData.Text = global::SignIn.Framework.Resource.SR.GetResource("导出失败记录");
            this.btnExportFailedData.AccessibleName = "导出失败记录";
            this.btnExportFailedData.ToolTipText = null;
            this.btnExportFailedData.UseVisualStyleBackColor = true;
            this.btnExportFailedData.Click += new System.EventHandler(this.btnExportFailedData_Click);
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.tableLayoutPanelButton, 0, 2);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTableRegion, 0, 1);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelMessage, 0, 0);
            this.tableLayoutPanelUserRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUserRegion.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 3;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 238F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 205F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(1024, 501);
            this.tableLayoutPanelUserRegion.TabIndex = 2;
            // 
            // panelMessage
            // 
            this.panelMessage.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.panelMessage.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.panelMessage.Controls.Add(this.lblTableTitle);
            this.panelMessage.Controls.Add(this.lblFailedCountEndMessage);
            this.panelMessage.Controls.Add(this.lblFailedCount);
            this.panelMessage.Controls.Add(this.lblFailedCountStartMessage);
            this.panelMessage.Controls.Add(this.lblSuccessMessage);
            this.panelMessage.Controls.Add(this.pictureBox1);
            this.panelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMessage.Location = new System.Drawing.Point(0, 0);
            this.panelMessage.Margin = new System.Windows.Forms.Padding(0);
            this.panelMessage.Name = "panelMessage";
            this.panelMessage.Size = new System.Drawing.Size(1024, 238);
            this.panelMessage.TabIndex = 12;
            this.panelMessage.ViewImage = null;
            this.panelMessage.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblTableTitle
            // 
            this.lblTableTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTableTitle.AutoSize = true;
            this.lblTableTitle.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTableTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblTableTitle.Location = new System.Drawing.Point(13, 210);
            this.lblTableTitle.Name = "lblTableTitle";
            this.lblTableTitle.Size = new System.Drawing.Size(77, 19);
            this.lblTableTitle.TabIndex = 25;
            this.lblTableTitle.Text = global::SignIn.Framework.Resource.SR.GetResource("失败记录(3)");
            this.lblTableTitle.AccessibleName = "失败记录(3)";
            // 
            // lblFailedCountEndMessage
            // 
            this.lblFailedCountEndMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFailedCountEndMessage.AutoSize = true;
            this.lblFailedCountEndMessage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFailedCountEndMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(173)))), ((int)(((byte)(177)))));
            this.lblFailedCountEndMessage.Location = new System.Drawing.Point(508, 147);
            this.lblFailedCountEndMessage.Name = "lblFailedCountEndMessage";
            this.lblFailedCountEndMessage.Size = new System.Drawing.Size(44, 17);
            this.lblFailedCountEndMessage.TabIndex = 24;
            this.lblFailedCountEndMessage.Text = global::SignIn.Framework.Resource.SR.GetResource("条数据");
            this.lblFailedCountEndMessage.AccessibleName = "条数据";
            // 
            // lblFailedCount
            // 
            this.lblFailedCount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFailedCount.AutoSize = true;
            this.lblFailedCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFailedCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblFailedCount.Location = new System.Drawing.Point(496, 147);
            this.lblFailedCount.Name = "lblFailedCount";
            this.lblFailedCount.Size = new System.Drawing.Size(15, 17);
            this.lblFailedCount.TabIndex = 23;
            this.lblFailedCount.Text = "3";
            // 
            // lblFailedCountStartMessage
            // 
            this.lblFailedCountStartMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFailedCountStartMessage.AutoSize = true;
            this.lblFailedCountStartMessage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFailedCountStartMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(173)))), ((int)(((byte)(177)))));
            this.lblFailedCountStartMessage.Location = new System.Drawing.Point(314, 147);
            this.lblFailedCountStartMessage.Name = "lblFailedCountStartMessage";
            this.lblFailedCountStartMessage.Size = new System.Drawing.Size(186, 17);
            this.lblFailedCountStartMessage.TabIndex = 22;
            this.lblFailedCountStartMessage.Text = global::SignIn.Framework.Resource.SR.GetResource("文件中共有 23 条数据，导入失败");
            this.lblFailedCountStartMessage.AccessibleName = "文件中共有 23 条数据，导入失败";
            // 
            // lblSuccessMessage
            // 
            this.lblSuccessMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSuccessMessage.AutoSize = true;
            this.lblSuccessMessage.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSuccessMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblSuccessMessage.Location = new System.Drawing.Point(304, 125);
            this.lblSuccessMessage.Name = "lblSuccessMessage";
            this.lblSuccessMessage.Size = new System.Drawing.Size(393, 20);
            this.lblSuccessMessage.TabIndex = 3;
            this.lblSuccessMessage.Text = global::SignIn.Framework.Resource.SR.GetResource("成功导入 20 条数据，其中更新 8 条数据，新增 12 条数据");
            this.lblSuccessMessage.AccessibleName = "成功导入 20 条数据，其中更新 8 条数据，新增 12 条数据";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.Image = global::SignIn.Components.Properties.Resources.icon_ok;
            this.pictureBox1.Location = new System.Drawing.Point(467, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(90, 90);
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.Filter = global::SignIn.Framework.Resource.SR.GetResource("Excel文件|*.xls");
            // 
            // SubUcImportResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelUserRegion);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SubUcImportResult";
            this.Size = new System.Drawing.Size(1024, 501);
            this.Load += new System.EventHandler(this.SubUcImportResult_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).EndInit();
            this.panelTableRegion.ResumeLayout(false);
            this.tableLayoutPanelButton.ResumeLayout(false);
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.panelMessage.ResumeLayout(false);
            this.panelMessage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridViewTextBoxColumn IsPaied;
        private System.Windows.Forms.DataGridViewTextBoxColumn Position;
        private System.Windows.Forms.DataGridViewTextBoxColumn Company;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignInTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsSignIn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SignInCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Phone;
        private System.Windows.Forms.DataGridViewTextBoxColumn JoinName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExcelLineNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Split;
        private System.Windows.Forms.DataGridView tableJoinList;
        private System.Windows.Forms.Panel panelTableRegion;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancel;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableLayoutPanelButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelUserRegion;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExportFailedData;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelMessage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblSuccessMessage;
        private System.Windows.Forms.Label lblFailedCountStartMessage;
        private System.Windows.Forms.Label lblFailedCount;
        private System.Windows.Forms.Label lblFailedCountEndMessage;
        private System.Windows.Forms.Label lblTableTitle;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
