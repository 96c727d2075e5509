namespace SignIn.Components.UserRegion.ImportJoinRegion.v1
{
    partial class SubUcSelectFile
    {
        /// <summary> 
        /// 필수 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용하는 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 자동 생성된 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnEnter = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.lblDownTempleteTitle = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.panelSelectFile = new SignIn.Components.BaseControls.MouseEnterStyleExPanel();
            this.lblFileName = new System.Windows.Forms.Label();
            this.lblOpenFileDialog = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.panelCate = new System.Windows.Forms.Panel();
            this.cbMultipleTicketImport = new System.Windows.Forms.CheckBox();
            this.cbTicket = new SignIn.Components.BaseControls.ComboBoxEx();
            this.lblTicketTitle = new System.Windows.Forms.Label();
            this.cbJoinCate = new SignIn.Components.BaseControls.ComboBoxEx();
            this.lblCateTitle = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelSelectFile.SuspendLayout();
            this.panelCate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelMain, 0, 0);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 2;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 501);
            this.tableLayoutPanelAll.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnEnter, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 427);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1024, 74);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // btnEnter
            // 
            this.btnEnter.ActionDescription = null;
            this.btnEnter.ActionName = null;
            this.btnEnter.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.btnEnter.Location = new System.Drawing.Point(372, 23);
            this.btnEnter.Margin = new System.Windows.Forms.Padding(0);
            this.btnEnter.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnEnter.MouseEnterFont = null;
            this.btnEnter.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.NotSupportBackgroundImage = null;
            this.btnEnter.NotSupportFont = null;
            this.btnEnter.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnEnter.NotSupportLanClientModel = false;
            this.btnEnter.NotSupportOfflineModel = false;
            this.btnEnter.NotSupportPartialClientModel = false;
            this.btnEnter.Selectable = false;
            this.btnEnter.Size = new System.Drawing.Size(130, 28);
            this.btnEnter.TabIndex = 1;
            this.btnEnter.Text = SignIn.Framework.Resource.SR.GetResource("确定");
            this.btnEnter.AccessibleName = "确定";
            this.btnEnter.ToolTipText = null;
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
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
            this.btnCancel.Location = new System.Drawing.Point(522, 23);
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
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lblDownTempleteTitle);
            this.panelMain.Controls.Add(this.panelSelectFile);
            this.panelMain.Controls.Add(this.panelCate);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1024, 427);
            this.panelMain.TabIndex = 0;
            this.panelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
            // 
            // lblDownTempleteTitle
            // 
            this.lblDownTempleteTitle.ActionDescription = null;
            this.lblDownTempleteTitle.ActionName = null;
            this.lblDownTempleteTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblDownTempleteTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDownTempleteTitle.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblDownTempleteTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblDownTempleteTitle.Image = global::SignIn.Components.Properties.Resources.ImportJoin_SelectFile_DownTemplete;
            this.lblDownTempleteTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDownTempleteTitle.Location = new System.Drawing.Point(772, 302);
            this.lblDownTempleteTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblDownTempleteTitle.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblDownTempleteTitle.MouseEnterBackgroundImage = null;
            this.lblDownTempleteTitle.MouseEnterFont = null;
            this.lblDownTempleteTitle.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblDownTempleteTitle.Name = "lblDownTempleteTitle";
            this.lblDownTempleteTitle.NotSupportBackgroundImage = null;
            this.lblDownTempleteTitle.NotSupportFont = null;
            this.lblDownTempleteTitle.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblDownTempleteTitle.NotSupportLanClientModel = false;
            this.lblDownTempleteTitle.NotSupportOfflineModel = false;
            this.lblDownTempleteTitle.NotSupportPartialClientModel = false;
            this.lblDownTempleteTitle.Size = new System.Drawing.Size(112, 22);
            this.lblDownTempleteTitle.TabIndex = 4;
            this.lblDownTempleteTitle.Text = SignIn.Framework.Resource.SR.GetResource("下载导入模板");
            this.lblDownTempleteTitle.AccessibleName = "下载导入模板";
            this.lblDownTempleteTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDownTempleteTitle.ToolTipText = null;
            this.lblDownTempleteTitle.Click += new System.EventHandler(this.lblDownTempleteTitle_Click);
            // 
            // panelSelectFile
            // 
            this.panelSelectFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelSelectFile.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.panelSelectFile.BackgroundImage = global::SignIn.Components.Properties.Resources.ImportJoin_SelectFile_bg;
            this.panelSelectFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSelectFile.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.panelSelectFile.Controls.Add(this.lblFileName);
            this.panelSelectFile.Controls.Add(this.lblOpenFileDialog);
            this.panelSelectFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelSelectFile.Location = new System.Drawing.Point(273, 200);
            this.panelSelectFile.Margin = new System.Windows.Forms.Padding(0);
            this.panelSelectFile.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.panelSelectFile.MouseEnterBackgroundImage = null;
            this.panelSelectFile.MouseEnterTitleColor = System.Drawing.Color.Empty;
            this.panelSelectFile.MouseEnterTitleFont = null;
            this.panelSelectFile.Name = "panelSelectFile";
            this.panelSelectFile.NotSupportLanClientModel = false;
            this.panelSelectFile.NotSupportOfflineModel = false;
            this.panelSelectFile.NotSupportPartialClientModel = false;
            this.panelSelectFile.ShowTitle = true;
            this.panelSelectFile.Size = new System.Drawing.Size(478, 134);
            this.panelSelectFile.TabIndex = 3;
            this.panelSelectFile.Title = "";
            this.panelSelectFile.TitleAutoSize = false;
            this.panelSelectFile.TitleDock = System.Windows.Forms.DockStyle.None;
            this.panelSelectFile.TitleFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelSelectFile.TitleForeColor = System.Drawing.SystemColors.ControlText;
            this.panelSelectFile.TitleHeight = 23;
            this.panelSelectFile.TitleLocation = new System.Drawing.Point(0, 0);
            this.panelSelectFile.TitleMargin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.panelSelectFile.TitleSize = new System.Drawing.Size(100, 23);
            this.panelSelectFile.TitleTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.panelSelectFile.TitleWidth = 100;
            this.panelSelectFile.ViewImage = null;
            this.panelSelectFile.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.panelSelectFile.Click += new System.EventHandler(this.panelSelectFile_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblFileName.Location = new System.Drawing.Point(225, 80);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(131, 19);
            this.lblFileName.TabIndex = 1;
            this.lblFileName.Text = SignIn.Framework.Resource.SR.GetResource("支持Excel和CSV格式");
            this.lblFileName.AccessibleName = "支持Excel和CSV格式";
            this.lblFileName.Click += new System.EventHandler(this.panelSelectFile_Click);
            // 
            // lblOpenFileDialog
            // 
            this.lblOpenFileDialog.ActionDescription = null;
            this.lblOpenFileDialog.ActionName = null;
            this.lblOpenFileDialog.AutoSize = true;
            this.lblOpenFileDialog.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblOpenFileDialog.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblOpenFileDialog.Location = new System.Drawing.Point(251, 38);
            this.lblOpenFileDialog.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblOpenFileDialog.MouseEnterBackgroundImage = null;
            this.lblOpenFileDialog.MouseEnterFont = null;
            this.lblOpenFileDialog.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblOpenFileDialog.Name = "lblOpenFileDialog";
            this.lblOpenFileDialog.NotSupportBackgroundImage = null;
            this.lblOpenFileDialog.NotSupportFont = null;
            this.lblOpenFileDialog.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblOpenFileDialog.NotSupportLanClientModel = false;
            this.lblOpenFileDialog.NotSupportOfflineModel = false;
            this.lblOpenFileDialog.NotSupportPartialClientModel = false;
            this.lblOpenFileDialog.Size = new System.Drawing.Size(74, 22);
            this.lblOpenFileDialog.TabIndex = 0;
            this.lblOpenFileDialog.Text = SignIn.Framework.Resource.SR.GetResource("打开文件");
            this.lblOpenFileDialog.AccessibleName = "打开文件";
            this.lblOpenFileDialog.ToolTipText = null;
            this.lblOpenFileDialog.Click += new System.EventHandler(this.panelSelectFile_Click);
            // 
            // panelCate
            // 
            this.panelCate.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelCate.Controls.Add(this.cbMultipleTicketImport);
            this.panelCate.Controls.Add(this.cbTicket);
            this.panelCate.Controls.Add(this.lblTicketTitle);
            this.panelCate.Controls.Add(this.cbJoinCate);
            this.panelCate.Controls.Add(this.lblCateTitle);
            this.panelCate.Location = new System.Drawing.Point(273, 75);
            this.panelCate.Margin = new System.Windows.Forms.Padding(0);
            this.panelCate.Name = "panelCate";
            this.panelCate.Size = new System.Drawing.Size(478, 122);
            this.panelCate.TabIndex = 2;
            // 
            // cbMultipleTicketImport
            // 
            this.cbMultipleTicketImport.AutoSize = true;
            this.cbMultipleTicketImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbMultipleTicketImport.FlatAppearance.BorderSize = 0;
            this.cbMultipleTicketImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cbMultipleTicketImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cbMultipleTicketImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbMultipleTicketImport.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbMultipleTicketImport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.cbMultipleTicketImport.Location = new System.Drawing.Point(3, 92);
            this.cbMultipleTicketImport.Margin = new System.Windows.Forms.Padding(0);
            this.cbMultipleTicketImport.Name = "cbMultipleTicketImport";
            this.cbMultipleTicketImport.Size = new System.Drawing.Size(348, 21);
            this.cbMultipleTicketImport.TabIndex = 22;
            this.cbMultipleTicketImport.Text = SignIn.Framework.Resource.SR.GetResource("多通道票种导入（需表格里数据已有【通道】和【票种】列）");
            this.cbMultipleTicketImport.AccessibleName = "多通道票种导入（需表格里数据已有【通道】和【票种】列）";
            this.cbMultipleTicketImport.UseVisualStyleBackColor = true;
            this.cbMultipleTicketImport.CheckedChanged += new System.EventHandler(this.cbMultipleTicketImport_CheckedChanged);
            // 
            // cbTicket
            // 
            this.cbTicket.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.cbTicket.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbTicket.DownButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.cbTicket.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTicket.DropDownButtonBackColor = System.Drawing.Color.White;
            this.cbTicket.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTicket.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbTicket.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.cbTicket.FormattingEnabled = true;
            this.cbTicket.ItemHeight = 17;
            this.cbTicket.Items.AddRange(new object[] {
            SignIn.Framework.Resource.SR.GetResource("通道1"),
            SignIn.Framework.Resource.SR.GetResource("通道2")});
            this.cbTicket.Location = new System.Drawing.Point(114, 47);
            this.cbTicket.Margin = new System.Windows.Forms.Padding(0);
            this.cbTicket.Name = "cbTicket";
            this.cbTicket.Size = new System.Drawing.Size(364, 23);
            this.cbTicket.TabIndex = 21;
            this.cbTicket.SelectedIndexChanged += new System.EventHandler(this.cbTicket_SelectedIndexChanged);
            // 
            // lblTicketTitle
            // 
            this.lblTicketTitle.AutoSize = true;
            this.lblTicketTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTicketTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblTicketTitle.Location = new System.Drawing.Point(0, 50);
            this.lblTicketTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblTicketTitle.Name = "lblTicketTitle";
            this.lblTicketTitle.Size = new System.Drawing.Size(104, 17);
            this.lblTicketTitle.TabIndex = 20;
            this.lblTicketTitle.Text = SignIn.Framework.Resource.SR.GetResource("请选择对应的门票");
            this.lblTicketTitle.AccessibleName = "请选择对应的门票";
            // 
            // cbJoinCate
            // 
            this.cbJoinCate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(216)))), ((int)(((byte)(216)))));
            this.cbJoinCate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbJoinCate.DownButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.cbJoinCate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbJoinCate.DropDownButtonBackColor = System.Drawing.Color.White;
            this.cbJoinCate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJoinCate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbJoinCate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.cbJoinCate.FormattingEnabled = true;
            this.cbJoinCate.ItemHeight = 17;
            this.cbJoinCate.Items.AddRange(new object[] {
            SignIn.Framework.Resource.SR.GetResource("通道1"),
            SignIn.Framework.Resource.SR.GetResource("通道2")});
            this.cbJoinCate.Location = new System.Drawing.Point(114, 1);
            this.cbJoinCate.Margin = new System.Windows.Forms.Padding(0);
            this.cbJoinCate.Name = "cbJoinCate";
            this.cbJoinCate.Size = new System.Drawing.Size(364, 23);
            this.cbJoinCate.TabIndex = 19;
            this.cbJoinCate.SelectedIndexChanged += new System.EventHandler(this.cbJoinCate_SelectedIndexChanged);
            // 
            // lblCateTitle
            // 
            this.lblCateTitle.AutoSize = true;
            this.lblCateTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCateTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblCateTitle.Location = new System.Drawing.Point(0, 4);
            this.lblCateTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblCateTitle.Name = "lblCateTitle";
            this.lblCateTitle.Size = new System.Drawing.Size(104, 17);
            this.lblCateTitle.TabIndex = 0;
            this.lblCateTitle.Text = SignIn.Framework.Resource.SR.GetResource("请选择对应的通道");
            this.lblCateTitle.AccessibleName = "请选择对应的通道";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = SignIn.Framework.Resource.SR.GetResource("Excel文件|*.xls;*.xlsx;*.csv");
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = SignIn.Framework.Resource.SR.GetResource("Excel文件|*.xls");
            // 
            // SubUcSelectFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Name = "SubUcSelectFile";
            this.Size = new System.Drawing.Size(1024, 501);
            this.Load += new System.EventHandler(this.UcSelectFile_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelSelectFile.ResumeLayout(false);
            this.panelSelectFile.PerformLayout();
            this.panelCate.ResumeLayout(false);
            this.panelCate.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelMain;
        private SignIn.Components.BaseControls.MouseEnterStyleExPanel panelSelectFile;
        private System.Windows.Forms.Label lblFileName;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblOpenFileDialog;
        private System.Windows.Forms.Panel panelCate;
        private SignIn.Components.BaseControls.ComboBoxEx cbTicket;
        private System.Windows.Forms.Label lblTicketTitle;
        private SignIn.Components.BaseControls.ComboBoxEx cbJoinCate;
        private System.Windows.Forms.Label lblCateTitle;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnEnter;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblDownTempleteTitle;
        private System.Windows.Forms.CheckBox cbMultipleTicketImport;
    }
}
