namespace SignIn.Components.V6.SignInRegion
{
    partial class SUcSelectSpotView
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

        private void InitializeComponent()
        {
            this.tableMain = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.dataGridViewSpotList = new System.Windows.Forms.DataGridView();
            this.SpotInfo = new System.Windows.Forms.DataGridViewImageColumn();
            this.SpotName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Edit = new System.Windows.Forms.DataGridViewImageColumn();
            this.tableLayoutPanelSearch = new System.Windows.Forms.TableLayoutPanel();
            this.panelSearchInput = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearchInput = new SignIn.Components.BaseControls.TipTextBox();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.roundPanelPickup = new SignIn.Components.BaseControls.RoundPanel();
            this.lblPickup = new System.Windows.Forms.Label();
            this.roundPanelCount = new SignIn.Components.BaseControls.RoundPanel();
            this.lblCount = new System.Windows.Forms.Label();
            this.roundPanelReg = new SignIn.Components.BaseControls.RoundPanel();
            this.lblReg = new System.Windows.Forms.Label();
            this.roundPanelRoom = new SignIn.Components.BaseControls.RoundPanel();
            this.lblRoom = new System.Windows.Forms.Label();
            this.tableMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpotList)).BeginInit();
            this.tableLayoutPanelSearch.SuspendLayout();
            this.panelSearchInput.SuspendLayout();
            this.panelMenu.SuspendLayout();
            this.roundPanelPickup.SuspendLayout();
            this.roundPanelCount.SuspendLayout();
            this.roundPanelReg.SuspendLayout();
            this.roundPanelRoom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            this.tableMain.BackColor = System.Drawing.Color.Transparent;
            this.tableMain.ColumnCount = 1;
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMain.Controls.Add(this.dataGridViewSpotList, 0, 2);
            this.tableMain.Controls.Add(this.tableLayoutPanelSearch, 0, 1);
            this.tableMain.Controls.Add(this.panelMenu, 0, 0);
            this.tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMain.Location = new System.Drawing.Point(0, 0);
            this.tableMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 3;
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableMain.Size = new System.Drawing.Size(580, 397);
            this.tableMain.TabIndex = 0;
            // 
            // dataGridViewSpotList
            // 
            this.dataGridViewSpotList.AllowUserToAddRows = false;
            this.dataGridViewSpotList.AllowUserToDeleteRows = false;
            this.dataGridViewSpotList.AllowUserToResizeColumns = false;
            this.dataGridViewSpotList.AllowUserToResizeRows = false;
            this.dataGridViewSpotList.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSpotList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewSpotList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridViewSpotList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSpotList.ColumnHeadersVisible = false;
            this.dataGridViewSpotList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SpotInfo,
            this.SpotName,
            this.Edit});
            this.dataGridViewSpotList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dataGridViewSpotList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSpotList.GridColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dataGridViewSpotList.Location = new System.Drawing.Point(1, 73);
            this.dataGridViewSpotList.Margin = new System.Windows.Forms.Padding(1);
            this.dataGridViewSpotList.MultiSelect = false;
            this.dataGridViewSpotList.Name = "dataGridViewSpotList";
            this.dataGridViewSpotList.ReadOnly = true;
            this.dataGridViewSpotList.RowHeadersVisible = false;
            this.dataGridViewSpotList.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            this.dataGridViewSpotList.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dataGridViewSpotList.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dataGridViewSpotList.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(230, 241, 248);
            this.dataGridViewSpotList.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.dataGridViewSpotList.RowTemplate.Height = 41;
            this.dataGridViewSpotList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewSpotList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSpotList.Size = new System.Drawing.Size(578, 323);
            this.dataGridViewSpotList.TabIndex = 1;
            this.dataGridViewSpotList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSpotList_CellClick);
            this.dataGridViewSpotList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSpotList_CellMouseEnter);
            this.dataGridViewSpotList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSpotList_CellMouseLeave);
            // 
            // SpotInfo
            // 
            this.SpotInfo.HeaderText = "";
            this.SpotInfo.Name = "SpotInfo";
            this.SpotInfo.ReadOnly = true;
            this.SpotInfo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SpotInfo.Width = 40;
            // 
            // SpotName
            // 
            this.SpotName.HeaderText = SignIn.Framework.Resource.SR.GetResource("名称");
            this.SpotName.Name = "SpotName";
            this.SpotName.ReadOnly = true;
            this.SpotName.Width = 350;
            // 
            // Edit
            // 
            this.Edit.HeaderText = SignIn.Framework.Resource.SR.GetResource("编辑");
            this.Edit.Name = "Edit";
            this.Edit.ReadOnly = true;
            this.Edit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Edit.ToolTipText = SignIn.Framework.Resource.SR.GetResource("点击编辑签到点");
            this.Edit.Width = 50;
            // 
            // tableLayoutPanelSearch
            // 
            this.tableLayoutPanelSearch.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelSearch.ColumnCount = 1;
            this.tableLayoutPanelSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSearch.Controls.Add(this.panelSearchInput, 0, 0);
            this.tableLayoutPanelSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSearch.Location = new System.Drawing.Point(7, 38);
            this.tableLayoutPanelSearch.Margin = new System.Windows.Forms.Padding(7, 8, 7, 7);
            this.tableLayoutPanelSearch.Name = "tableLayoutPanelSearch";
            this.tableLayoutPanelSearch.RowCount = 1;
            this.tableLayoutPanelSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSearch.Size = new System.Drawing.Size(566, 27);
            this.tableLayoutPanelSearch.TabIndex = 2;
            // 
            // panelSearchInput
            // 
            this.panelSearchInput.AutoDrawBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;
            this.panelSearchInput.BackColor = System.Drawing.Color.White;
            this.panelSearchInput.BorderColor = System.Drawing.Color.FromArgb(227, 227, 227);
            this.panelSearchInput.BorderType = SignIn.Common.Enums.BorderType.All;
            this.panelSearchInput.Controls.Add(this.lblSearch);
            this.panelSearchInput.Controls.Add(this.tbSearchInput);
            this.panelSearchInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearchInput.Location = new System.Drawing.Point(0, 0);
            this.panelSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelSearchInput.Name = "panelSearchInput";
            this.panelSearchInput.Size = new System.Drawing.Size(566, 27);
            this.panelSearchInput.TabIndex = 20;
            this.panelSearchInput.ViewImage = null;
            this.panelSearchInput.ViewImageRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // lblSearch
            // 
            this.lblSearch.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch.Image = SignIn.Components.Properties.Resources.JoinList_SearchIcon;
            this.lblSearch.Location = new System.Drawing.Point(4, 3);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(20, 20);
            this.lblSearch.TabIndex = 10;
            this.lblSearch.Click += new System.EventHandler(this.lblSearch_Click);
            // 
            // tbSearchInput
            // 
            this.tbSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearchInput.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.tbSearchInput.Location = new System.Drawing.Point(25, 4);
            this.tbSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.tbSearchInput.Name = "tbSearchInput";
            this.tbSearchInput.ShowBorder = false;
            this.tbSearchInput.Size = new System.Drawing.Size(480, 19);
            this.tbSearchInput.TabIndex = 11;
            this.tbSearchInput.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.tbSearchInput.TipFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.TipText = SignIn.Framework.Resource.SR.GetResource("请输入签到点名称");
            this.tbSearchInput.TextChanged += new System.EventHandler(this.tbSearchInput_TextChanged);
            // 
            // panelMenu
            // 
            this.panelMenu.BackColor = System.Drawing.Color.Transparent;
            this.panelMenu.Controls.Add(this.roundPanelPickup);
            this.panelMenu.Controls.Add(this.roundPanelCount);
            this.panelMenu.Controls.Add(this.roundPanelReg);
            this.panelMenu.Controls.Add(this.roundPanelRoom);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMenu.Margin = new System.Windows.Forms.Padding(0);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(580, 30);
            this.panelMenu.TabIndex = 3;
            // 
            // roundPanelPickup
            // 
            this.roundPanelPickup.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.roundPanelPickup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.roundPanelPickup.Controls.Add(this.lblPickup);
            this.roundPanelPickup.Curvature = 5;
            this.roundPanelPickup.CurveMode = SignIn.Components.BaseControls.RoundPanel.CornerCurveMode.TopRight;
            this.roundPanelPickup.Location = new System.Drawing.Point(189, 0);
            this.roundPanelPickup.Margin = new System.Windows.Forms.Padding(0);
            this.roundPanelPickup.Name = "roundPanelPickup";
            this.roundPanelPickup.Opacity = 0;
            this.roundPanelPickup.Selected = false;
            this.roundPanelPickup.SelectedBorderColor = System.Drawing.Color.FromArgb(255, 63, 63);
            this.roundPanelPickup.Size = new System.Drawing.Size(68, 30);
            this.roundPanelPickup.TabIndex = 8;
            this.roundPanelPickup.SelectStateChanged += new System.EventHandler<SignIn.Framework.EventArgs.SelectStateChangedEventArgs>(this.roundPanelReg_SelectStateChanged);
            // 
            // lblPickup
            // 
            this.lblPickup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPickup.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPickup.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblPickup.Location = new System.Drawing.Point(2, 3);
            this.lblPickup.Margin = new System.Windows.Forms.Padding(0);
            this.lblPickup.Name = "lblPickup";
            this.lblPickup.Size = new System.Drawing.Size(64, 22);
            this.lblPickup.TabIndex = 0;
            this.lblPickup.Text = SignIn.Framework.Resource.SR.GetResource("接机");
            this.lblPickup.AccessibleName = "接机";
            this.lblPickup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPickup.Click += new System.EventHandler(this.lblReg_Click);
            // 
            // roundPanelCount
            // 
            this.roundPanelCount.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.roundPanelCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.roundPanelCount.Controls.Add(this.lblCount);
            this.roundPanelCount.CurveMode = SignIn.Components.BaseControls.RoundPanel.CornerCurveMode.None;
            this.roundPanelCount.Location = new System.Drawing.Point(67, 0);
            this.roundPanelCount.Margin = new System.Windows.Forms.Padding(0);
            this.roundPanelCount.Name = "roundPanelCount";
            this.roundPanelCount.Opacity = 0;
            this.roundPanelCount.Selected = false;
            this.roundPanelCount.SelectedBorderColor = System.Drawing.Color.FromArgb(255, 63, 63);
            this.roundPanelCount.Size = new System.Drawing.Size(62, 30);
            this.roundPanelCount.TabIndex = 7;
            this.roundPanelCount.SelectStateChanged += new System.EventHandler<SignIn.Framework.EventArgs.SelectStateChangedEventArgs>(this.roundPanelReg_SelectStateChanged);
            // 
            // lblCount
            // 
            this.lblCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCount.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCount.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblCount.Location = new System.Drawing.Point(2, 3);
            this.lblCount.Margin = new System.Windows.Forms.Padding(0);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(58, 22);
            this.lblCount.TabIndex = 0;
            this.lblCount.Text = SignIn.Framework.Resource.SR.GetResource("分会场");
            this.lblCount.AccessibleName = "分会场";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCount.Click += new System.EventHandler(this.lblReg_Click);
            // 
            // roundPanelReg
            // 
            this.roundPanelReg.BackColor = System.Drawing.Color.FromArgb(255, 63, 63);
            this.roundPanelReg.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.roundPanelReg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.roundPanelReg.Controls.Add(this.lblReg);
            this.roundPanelReg.Curvature = 5;
            this.roundPanelReg.CurveMode = SignIn.Components.BaseControls.RoundPanel.CornerCurveMode.TopLeft;
            this.roundPanelReg.Location = new System.Drawing.Point(0, 0);
            this.roundPanelReg.Margin = new System.Windows.Forms.Padding(0);
            this.roundPanelReg.Name = "roundPanelReg";
            this.roundPanelReg.Opacity = 0;
            this.roundPanelReg.Selected = false;
            this.roundPanelReg.SelectedBorderColor = System.Drawing.Color.FromArgb(255, 63, 63);
            this.roundPanelReg.Size = new System.Drawing.Size(68, 30);
            this.roundPanelReg.TabIndex = 6;
            this.roundPanelReg.SelectStateChanged += new System.EventHandler<SignIn.Framework.EventArgs.SelectStateChangedEventArgs>(this.roundPanelReg_SelectStateChanged);
            // 
            // lblReg
            // 
            this.lblReg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReg.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblReg.ForeColor = System.Drawing.Color.White;
            this.lblReg.Location = new System.Drawing.Point(2, 3);
            this.lblReg.Margin = new System.Windows.Forms.Padding(0);
            this.lblReg.Name = "lblReg";
            this.lblReg.Size = new System.Drawing.Size(64, 22);
            this.lblReg.TabIndex = 0;
            this.lblReg.Text = SignIn.Framework.Resource.SR.GetResource("注册");
            this.lblReg.AccessibleName = "注册";
            this.lblReg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReg.Click += new System.EventHandler(this.lblReg_Click);
            // 
            // roundPanelRoom
            // 
            this.roundPanelRoom.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.roundPanelRoom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.roundPanelRoom.Controls.Add(this.lblRoom);
            this.roundPanelRoom.CurveMode = SignIn.Components.BaseControls.RoundPanel.CornerCurveMode.None;
            this.roundPanelRoom.Location = new System.Drawing.Point(128, 0);
            this.roundPanelRoom.Margin = new System.Windows.Forms.Padding(0);
            this.roundPanelRoom.Name = "roundPanelRoom";
            this.roundPanelRoom.Opacity = 0;
            this.roundPanelRoom.Selected = false;
            this.roundPanelRoom.SelectedBorderColor = System.Drawing.Color.FromArgb(255, 63, 63);
            this.roundPanelRoom.Size = new System.Drawing.Size(62, 30);
            this.roundPanelRoom.TabIndex = 5;
            this.roundPanelRoom.SelectStateChanged += new System.EventHandler<SignIn.Framework.EventArgs.SelectStateChangedEventArgs>(this.roundPanelReg_SelectStateChanged);
            // 
            // lblRoom
            // 
            this.lblRoom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRoom.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblRoom.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblRoom.Location = new System.Drawing.Point(2, 3);
            this.lblRoom.Margin = new System.Windows.Forms.Padding(0);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new System.Drawing.Size(58, 22);
            this.lblRoom.TabIndex = 0;
            this.lblRoom.Text = SignIn.Framework.Resource.SR.GetResource("分房");
            this.lblRoom.AccessibleName = "分房";
            this.lblRoom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRoom.Click += new System.EventHandler(this.lblReg_Click);
            // 
            // SUcSelectSpotView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.Controls.Add(this.tableMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SUcSelectSpotView";
            this.Size = new System.Drawing.Size(580, 397);
            this.tableMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpotList)).EndInit();
            this.tableLayoutPanelSearch.ResumeLayout(false);
            this.panelSearchInput.ResumeLayout(false);
            this.panelSearchInput.PerformLayout();
            this.panelMenu.ResumeLayout(false);
            this.roundPanelPickup.ResumeLayout(false);
            this.roundPanelCount.ResumeLayout(false);
            this.roundPanelReg.ResumeLayout(false);
            this.roundPanelRoom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tableMain;
        private System.Windows.Forms.DataGridView dataGridViewSpotList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSearch;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelSearchInput;
        private System.Windows.Forms.Label lblSearch;
        private SignIn.Components.BaseControls.TipTextBox tbSearchInput;
        private System.Windows.Forms.Panel panelMenu;
        private SignIn.Components.BaseControls.RoundPanel roundPanelPickup;
        private System.Windows.Forms.Label lblPickup;
        private SignIn.Components.BaseControls.RoundPanel roundPanelCount;
        private System.Windows.Forms.Label lblCount;
        private SignIn.Components.BaseControls.RoundPanel roundPanelReg;
        private System.Windows.Forms.Label lblReg;
        private SignIn.Components.BaseControls.RoundPanel roundPanelRoom;
        private System.Windows.Forms.Label lblRoom;
        private System.Windows.Forms.DataGridViewImageColumn SpotInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpotName;
        private System.Windows.Forms.DataGridViewImageColumn Edit;
    }
}
