using SignIn.Framework.Resource;

namespace SignIn.Components.SubUserRegion
{
    partial class SUcSpotList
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelQuerySpotButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnRegister = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnCount = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnDistribute = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnPick = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.tableLayoutPanelSpotOperate = new System.Windows.Forms.TableLayoutPanel();
            this.btnSelectSpotGroup = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnRecycledSpots = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.btnDisableSpot = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnEnableSearch = new SignIn.Components.BaseControls.CanSelectedExButton();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAddSpot = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnExportSpotInfo = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.dataGridViewSpotList = new System.Windows.Forms.DataGridView();
            this.LeftSplit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Icon = new System.Windows.Forms.DataGridViewImageColumn();
            this.SpotTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpotOperate = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tableLayoutPanelPager = new System.Windows.Forms.TableLayoutPanel();
            this.lblPageInfo = new System.Windows.Forms.Label();
            this.lblToPrePage = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.lblToNextPage = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.tbSearchInput = new SignIn.Components.BaseControls.TipTextBox();
            this.btnDoSearch = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanelRight.SuspendLayout();
            this.tableLayoutPanelQuerySpotButton.SuspendLayout();
            this.tableLayoutPanelSpotOperate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpotList)).BeginInit();
            this.tableLayoutPanelPager.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelRight
            // 
            this.tableLayoutPanelRight.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelRight.ColumnCount = 1;
            this.tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRight.Controls.Add(this.tableLayoutPanelQuerySpotButton, 0, 1);
            this.tableLayoutPanelRight.Controls.Add(this.lblGroupName, 0, 3);
            this.tableLayoutPanelRight.Controls.Add(this.tableLayoutPanelSpotOperate, 0, 2);
            this.tableLayoutPanelRight.Controls.Add(this.dataGridViewSpotList, 0, 5);
            this.tableLayoutPanelRight.Controls.Add(this.tableLayoutPanelPager, 0, 6);
            this.tableLayoutPanelRight.Controls.Add(this.panelSearch, 0, 4);
            this.tableLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRight.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
            this.tableLayoutPanelRight.RowCount = 8;
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRight.Size = new System.Drawing.Size(280, 556);
            this.tableLayoutPanelRight.TabIndex = 2;
            // 
            // tableLayoutPanelQuerySpotButton
            // 
            this.tableLayoutPanelQuerySpotButton.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelQuerySpotButton.ColumnCount = 8;
            this.tableLayoutPanelQuerySpotButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelQuerySpotButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelQuerySpotButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanelQuerySpotButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanelQuerySpotButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanelQuerySpotButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanelQuerySpotButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelQuerySpotButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelQuerySpotButton.Controls.Add(this.btnRegister, 2, 0);
            this.tableLayoutPanelQuerySpotButton.Controls.Add(this.btnCount, 3, 0);
            this.tableLayoutPanelQuerySpotButton.Controls.Add(this.btnDistribute, 4, 0);
            this.tableLayoutPanelQuerySpotButton.Controls.Add(this.btnPick, 5, 0);
            this.tableLayoutPanelQuerySpotButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelQuerySpotButton.Location = new System.Drawing.Point(0, 10);
            this.tableLayoutPanelQuerySpotButton.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelQuerySpotButton.Name = "tableLayoutPanelQuerySpotButton";
            this.tableLayoutPanelQuerySpotButton.RowCount = 1;
            this.tableLayoutPanelQuerySpotButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelQuerySpotButton.Size = new System.Drawing.Size(280, 30);
            this.tableLayoutPanelQuerySpotButton.TabIndex = 0;
            // 
            // btnRegister
            // 
            this.btnRegister.ActionDescription = null;
            this.btnRegister.ActionName = null;
            this.btnRegister.AutoBorderColor = false;
            this.btnRegister.BackColor = System.Drawing.Color.Transparent;
            this.btnRegister.BackgroundImage = Properties.Resources.SpotList_Left;
            this.btnRegister.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRegister.FlatAppearance.BorderSize = 0;
            this.btnRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRegister.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnRegister.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnRegister.GroupName = "btnSpotType";
            this.btnRegister.Location = new System.Drawing.Point(10, 0);
            this.btnRegister.Margin = new System.Windows.Forms.Padding(0);
            this.btnRegister.MouseEnterBackgroundImage = Properties.Resources.SpotList_Left_over;
            this.btnRegister.MouseEnterFont = null;
            this.btnRegister.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.NotSupportBackgroundImage = null;
            this.btnRegister.NotSupportFont = null;
            this.btnRegister.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnRegister.NotSupportLanClientModel = false;
            this.btnRegister.NotSupportOfflineModel = false;
            this.btnRegister.NotSupportPartialClientModel = false;
            this.btnRegister.Selectable = false;
            this.btnRegister.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnRegister.SelectedStateBackgroundImage = Properties.Resources.SpotList_Left_over;
            this.btnRegister.SelectedStateFont = null;
            this.btnRegister.SelectedStateForeColor = System.Drawing.Color.White;
            this.btnRegister.Size = new System.Drawing.Size(65, 30);
            this.btnRegister.TabIndex = 0;
            this.btnRegister.Text = SR.GetResource("注册");
            this.btnRegister.AccessibleName = "注册";
            this.btnRegister.ToolTipText = null;
            this.btnRegister.UseVisualStyleBackColor = false;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnCount
            // 
            this.btnCount.ActionDescription = null;
            this.btnCount.ActionName = null;
            this.btnCount.AutoBorderColor = false;
            this.btnCount.BackColor = System.Drawing.Color.Transparent;
            this.btnCount.BackgroundImage = Properties.Resources.SpotList_Center;
            this.btnCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCount.FlatAppearance.BorderSize = 0;
            this.btnCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCount.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCount.GroupName = "btnSpotType";
            this.btnCount.Location = new System.Drawing.Point(75, 0);
            this.btnCount.Margin = new System.Windows.Forms.Padding(0);
            this.btnCount.MouseEnterBackgroundImage = Properties.Resources.SpotList_Center_over;
            this.btnCount.MouseEnterFont = null;
            this.btnCount.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnCount.Name = "btnCount";
            this.btnCount.NotSupportBackgroundImage = null;
            this.btnCount.NotSupportFont = null;
            this.btnCount.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnCount.NotSupportLanClientModel = false;
            this.btnCount.NotSupportOfflineModel = false;
            this.btnCount.NotSupportPartialClientModel = false;
            this.btnCount.Selectable = false;
            this.btnCount.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnCount.SelectedStateBackgroundImage = Properties.Resources.SpotList_Center_over;
            this.btnCount.SelectedStateFont = null;
            this.btnCount.SelectedStateForeColor = System.Drawing.Color.White;
            this.btnCount.Size = new System.Drawing.Size(65, 30);
            this.btnCount.TabIndex = 1;
            this.btnCount.Text = SR.GetResource("分会场");
            this.btnCount.AccessibleName = "分会场";
            this.btnCount.ToolTipText = null;
            this.btnCount.UseVisualStyleBackColor = false;
            this.btnCount.Click += new System.EventHandler(this.btnCount_Click);
            // 
            // btnDistribute
            // 
            this.btnDistribute.ActionDescription = null;
            this.btnDistribute.ActionName = null;
            this.btnDistribute.AutoBorderColor = false;
            this.btnDistribute.BackColor = System.Drawing.Color.Transparent;
            this.btnDistribute.BackgroundImage = Properties.Resources.SpotList_Center;
            this.btnDistribute.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDistribute.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDistribute.FlatAppearance.BorderSize = 0;
            this.btnDistribute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDistribute.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDistribute.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnDistribute.GroupName = "btnSpotType";
            this.btnDistribute.Location = new System.Drawing.Point(140, 0);
            this.btnDistribute.Margin = new System.Windows.Forms.Padding(0);
            this.btnDistribute.MouseEnterBackgroundImage = Properties.Resources.SpotList_Center_over;
            this.btnDistribute.MouseEnterFont = null;
            this.btnDistribute.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnDistribute.Name = "btnDistribute";
            this.btnDistribute.NotSupportBackgroundImage = null;
            this.btnDistribute.NotSupportFont = null;
            this.btnDistribute.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnDistribute.NotSupportLanClientModel = false;
            this.btnDistribute.NotSupportOfflineModel = false;
            this.btnDistribute.NotSupportPartialClientModel = false;
            this.btnDistribute.Selectable = false;
            this.btnDistribute.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnDistribute.SelectedStateBackgroundImage = Properties.Resources.SpotList_Center_over;
            this.btnDistribute.SelectedStateFont = null;
            this.btnDistribute.SelectedStateForeColor = System.Drawing.Color.White;
            this.btnDistribute.Size = new System.Drawing.Size(65, 30);
            this.btnDistribute.TabIndex = 2;
            this.btnDistribute.Text = SR.GetResource("分房");
            this.btnDistribute.AccessibleName = "分房";
            this.btnDistribute.ToolTipText = null;
            this.btnDistribute.UseVisualStyleBackColor = false;
            this.btnDistribute.Click += new System.EventHandler(this.btnDistribute_Click);
            // 
            // btnPick
            // 
            this.btnPick.ActionDescription = null;
            this.btnPick.ActionName = null;
            this.btnPick.AutoBorderColor = false;
            this.btnPick.BackColor = System.Drawing.Color.Transparent;
            this.btnPick.BackgroundImage = Properties.Resources.SpotList_Right;
            this.btnPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPick.FlatAppearance.BorderSize = 0;
            this.btnPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPick.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPick.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnPick.GroupName = "btnSpotType";
            this.btnPick.Location = new System.Drawing.Point(205, 0);
            this.btnPick.Margin = new System.Windows.Forms.Padding(0);
            this.btnPick.MouseEnterBackgroundImage = Properties.Resources.SpotList_Right_over;
            this.btnPick.MouseEnterFont = null;
            this.btnPick.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnPick.Name = "btnPick";
            this.btnPick.NotSupportBackgroundImage = null;
            this.btnPick.NotSupportFont = null;
            this.btnPick.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnPick.NotSupportLanClientModel = false;
            this.btnPick.NotSupportOfflineModel = false;
            this.btnPick.NotSupportPartialClientModel = false;
            this.btnPick.Selectable = false;
            this.btnPick.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnPick.SelectedStateBackgroundImage = Properties.Resources.SpotList_Right_over;
            this.btnPick.SelectedStateFont = null;
            this.btnPick.SelectedStateForeColor = System.Drawing.Color.White;
            this.btnPick.Size = new System.Drawing.Size(65, 30);
            this.btnPick.TabIndex = 3;
            this.btnPick.Text = SR.GetResource("接机");
            this.btnPick.AccessibleName = "接机";
            this.btnPick.ToolTipText = null;
            this.btnPick.UseVisualStyleBackColor = false;
            this.btnPick.Click += new System.EventHandler(this.btnPick_Click);
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lblGroupName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGroupName.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblGroupName.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblGroupName.Location = new System.Drawing.Point(0, 80);
            this.lblGroupName.Margin = new System.Windows.Forms.Padding(0);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblGroupName.Size = new System.Drawing.Size(280, 30);
            this.lblGroupName.TabIndex = 1;
            this.lblGroupName.Text = SR.GetResource("全部签到点");
            this.lblGroupName.AccessibleName = "全部签到点";
            this.lblGroupName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelSpotOperate
            // 
            this.tableLayoutPanelSpotOperate.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelSpotOperate.ColumnCount = 9;
            this.tableLayoutPanelSpotOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSpotOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSpotOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSpotOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSpotOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSpotOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSpotOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSpotOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSpotOperate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tableLayoutPanelSpotOperate.Controls.Add(this.btnSelectSpotGroup, 6, 0);
            this.tableLayoutPanelSpotOperate.Controls.Add(this.btnRecycledSpots, 5, 0);
            this.tableLayoutPanelSpotOperate.Controls.Add(this.btnDisableSpot, 4, 0);
            this.tableLayoutPanelSpotOperate.Controls.Add(this.btnEnableSearch, 3, 0);
            this.tableLayoutPanelSpotOperate.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanelSpotOperate.Controls.Add(this.btnAddSpot, 1, 0);
            this.tableLayoutPanelSpotOperate.Controls.Add(this.btnExportSpotInfo, 7, 0);
            this.tableLayoutPanelSpotOperate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSpotOperate.Location = new System.Drawing.Point(0, 40);
            this.tableLayoutPanelSpotOperate.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSpotOperate.Name = "tableLayoutPanelSpotOperate";
            this.tableLayoutPanelSpotOperate.RowCount = 1;
            this.tableLayoutPanelSpotOperate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSpotOperate.Size = new System.Drawing.Size(280, 40);
            this.tableLayoutPanelSpotOperate.TabIndex = 2;
            // 
            // btnSelectSpotGroup
            // 
            this.btnSelectSpotGroup.ActionDescription = null;
            this.btnSelectSpotGroup.ActionName = null;
            this.btnSelectSpotGroup.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSelectSpotGroup.AutoBorderColor = false;
            this.btnSelectSpotGroup.BackgroundImage = Properties.Resources.icon_spotgroup;
            this.btnSelectSpotGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSelectSpotGroup.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSelectSpotGroup.FlatAppearance.BorderSize = 0;
            this.btnSelectSpotGroup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectSpotGroup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectSpotGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectSpotGroup.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSelectSpotGroup.ForeColor = System.Drawing.Color.White;
            this.btnSelectSpotGroup.GroupName = null;
            this.btnSelectSpotGroup.Location = new System.Drawing.Point(208, 6);
            this.btnSelectSpotGroup.Margin = new System.Windows.Forms.Padding(0);
            this.btnSelectSpotGroup.MouseEnterBackgroundImage = Properties.Resources.icon_spotgroup_over;
            this.btnSelectSpotGroup.MouseEnterFont = null;
            this.btnSelectSpotGroup.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnSelectSpotGroup.Name = "btnSelectSpotGroup";
            this.btnSelectSpotGroup.NotSupportBackgroundImage = null;
            this.btnSelectSpotGroup.NotSupportFont = null;
            this.btnSelectSpotGroup.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSelectSpotGroup.NotSupportLanClientModel = true;
            this.btnSelectSpotGroup.NotSupportOfflineModel = true;
            this.btnSelectSpotGroup.NotSupportPartialClientModel = true;
            this.btnSelectSpotGroup.Selectable = false;
            this.btnSelectSpotGroup.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnSelectSpotGroup.SelectedStateBackgroundImage = null;
            this.btnSelectSpotGroup.SelectedStateFont = null;
            this.btnSelectSpotGroup.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.btnSelectSpotGroup.Size = new System.Drawing.Size(30, 28);
            this.btnSelectSpotGroup.SupportAutoChangeSelectState = true;
            this.btnSelectSpotGroup.TabIndex = 8;
            this.btnSelectSpotGroup.Text = "   ";
            this.btnSelectSpotGroup.ToolTipText = SR.GetResource("点击选择签到点分组");
            this.btnSelectSpotGroup.UseVisualStyleBackColor = true;
            this.btnSelectSpotGroup.Click += new System.EventHandler(this.btnSelectSpotGroup_Click);
            // 
            // btnRecycledSpots
            // 
            this.btnRecycledSpots.ActionDescription = null;
            this.btnRecycledSpots.ActionName = null;
            this.btnRecycledSpots.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRecycledSpots.AutoBorderColor = false;
            this.btnRecycledSpots.BackgroundImage = Properties.Resources.SpotList_Recycle;
            this.btnRecycledSpots.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRecycledSpots.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnRecycledSpots.FlatAppearance.BorderSize = 0;
            this.btnRecycledSpots.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRecycledSpots.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRecycledSpots.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecycledSpots.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnRecycledSpots.ForeColor = System.Drawing.Color.White;
            this.btnRecycledSpots.GroupName = null;
            this.btnRecycledSpots.Location = new System.Drawing.Point(178, 6);
            this.btnRecycledSpots.Margin = new System.Windows.Forms.Padding(0);
            this.btnRecycledSpots.MouseEnterBackgroundImage = Properties.Resources.SpotList_Recycle_over;
            this.btnRecycledSpots.MouseEnterFont = null;
            this.btnRecycledSpots.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnRecycledSpots.Name = "btnRecycledSpots";
            this.btnRecycledSpots.NotSupportBackgroundImage = null;
            this.btnRecycledSpots.NotSupportFont = null;
            this.btnRecycledSpots.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnRecycledSpots.NotSupportLanClientModel = false;
            this.btnRecycledSpots.NotSupportOfflineModel = false;
            this.btnRecycledSpots.NotSupportPartialClientModel = false;
            this.btnRecycledSpots.Selectable = false;
            this.btnRecycledSpots.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnRecycledSpots.SelectedStateBackgroundImage = Properties.Resources.SpotList_Recycle_over;
            this.btnRecycledSpots.SelectedStateFont = null;
            this.btnRecycledSpots.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.btnRecycledSpots.Size = new System.Drawing.Size(30, 28);
            this.btnRecycledSpots.SupportAutoChangeSelectState = true;
            this.btnRecycledSpots.TabIndex = 9;
            this.btnRecycledSpots.Text = "   ";
            this.btnRecycledSpots.ToolTipText = SR.GetResource("点击显示已回收的签到点");
            this.btnRecycledSpots.UseVisualStyleBackColor = true;
            this.btnRecycledSpots.Click += new System.EventHandler(this.btnRecycleSpots_Click);
            // 
            // btnDisableSpot
            // 
            this.btnDisableSpot.ActionDescription = SR.GetResource("设置签到点");
            this.btnDisableSpot.ActionName = "SetSignInPoint";
            this.btnDisableSpot.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDisableSpot.BackgroundImage = Properties.Resources.SpotList_DisableSpot;
            this.btnDisableSpot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDisableSpot.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDisableSpot.FlatAppearance.BorderSize = 0;
            this.btnDisableSpot.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDisableSpot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDisableSpot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDisableSpot.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDisableSpot.ForeColor = System.Drawing.Color.White;
            this.btnDisableSpot.Location = new System.Drawing.Point(148, 6);
            this.btnDisableSpot.Margin = new System.Windows.Forms.Padding(0);
            this.btnDisableSpot.MouseEnterBackgroundImage = Properties.Resources.SpotList_Disable_over;
            this.btnDisableSpot.MouseEnterFont = null;
            this.btnDisableSpot.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnDisableSpot.Name = "btnDisableSpot";
            this.btnDisableSpot.NotSupportBackgroundImage = Properties.Resources.SpotList_Disable_disabled;
            this.btnDisableSpot.NotSupportFont = null;
            this.btnDisableSpot.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnDisableSpot.NotSupportLanClientModel = true;
            this.btnDisableSpot.NotSupportOfflineModel = true;
            this.btnDisableSpot.NotSupportPartialClientModel = true;
            this.btnDisableSpot.Selectable = false;
            this.btnDisableSpot.Size = new System.Drawing.Size(30, 28);
            this.btnDisableSpot.TabIndex = 10;
            this.btnDisableSpot.Text = "   ";
            this.btnDisableSpot.ToolTipText = SR.GetResource("点击禁用所有签到点");
            this.btnDisableSpot.UseVisualStyleBackColor = true;
            this.btnDisableSpot.Click += new System.EventHandler(this.lblStopAllSpot_Click);
            // 
            // btnEnableSearch
            // 
            this.btnEnableSearch.ActionDescription = null;
            this.btnEnableSearch.ActionName = null;
            this.btnEnableSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnEnableSearch.AutoBorderColor = false;
            this.btnEnableSearch.BackgroundImage = Properties.Resources.SpotList_SearchSpot;
            this.btnEnableSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEnableSearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnEnableSearch.FlatAppearance.BorderSize = 0;
            this.btnEnableSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnableSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnableSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnableSearch.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEnableSearch.ForeColor = System.Drawing.Color.White;
            this.btnEnableSearch.GroupName = null;
            this.btnEnableSearch.Location = new System.Drawing.Point(118, 6);
            this.btnEnableSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnEnableSearch.MouseEnterBackgroundImage = Properties.Resources.SpotList_Search_over;
            this.btnEnableSearch.MouseEnterFont = null;
            this.btnEnableSearch.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnEnableSearch.Name = "btnEnableSearch";
            this.btnEnableSearch.NotSupportBackgroundImage = null;
            this.btnEnableSearch.NotSupportFont = null;
            this.btnEnableSearch.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnEnableSearch.NotSupportLanClientModel = false;
            this.btnEnableSearch.NotSupportOfflineModel = false;
            this.btnEnableSearch.NotSupportPartialClientModel = false;
            this.btnEnableSearch.Selectable = false;
            this.btnEnableSearch.SelectedStateBackColor = System.Drawing.Color.Empty;
            this.btnEnableSearch.SelectedStateBackgroundImage = null;
            this.btnEnableSearch.SelectedStateFont = null;
            this.btnEnableSearch.SelectedStateForeColor = System.Drawing.Color.Empty;
            this.btnEnableSearch.Size = new System.Drawing.Size(30, 28);
            this.btnEnableSearch.SupportAutoChangeSelectState = true;
            this.btnEnableSearch.TabIndex = 11;
            this.btnEnableSearch.Text = "   ";
            this.btnEnableSearch.ToolTipText = SR.GetResource("点击搜索签到点");
            this.btnEnableSearch.UseVisualStyleBackColor = true;
            this.btnEnableSearch.Click += new System.EventHandler(this.btnEnableSearch_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Image = Properties.Resources.SpotList_SplitLine;
            this.label1.Location = new System.Drawing.Point(98, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 21);
            this.label1.TabIndex = 12;
            // 
            // btnAddSpot
            // 
            this.btnAddSpot.ActionDescription = SR.GetResource("设置签到点");
            this.btnAddSpot.ActionName = "SetSignInPoint";
            this.btnAddSpot.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAddSpot.BackgroundImage = Properties.Resources.SpotList_Add;
            this.btnAddSpot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAddSpot.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnAddSpot.FlatAppearance.BorderSize = 0;
            this.btnAddSpot.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAddSpot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAddSpot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddSpot.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddSpot.ForeColor = System.Drawing.Color.White;
            this.btnAddSpot.Location = new System.Drawing.Point(58, 6);
            this.btnAddSpot.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddSpot.MouseEnterBackgroundImage = Properties.Resources.SpotList_Add_over;
            this.btnAddSpot.MouseEnterFont = null;
            this.btnAddSpot.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnAddSpot.Name = "btnAddSpot";
            this.btnAddSpot.NotSupportBackgroundImage = Properties.Resources.SpotList_Add_disabled;
            this.btnAddSpot.NotSupportFont = null;
            this.btnAddSpot.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnAddSpot.NotSupportLanClientModel = true;
            this.btnAddSpot.NotSupportOfflineModel = true;
            this.btnAddSpot.NotSupportPartialClientModel = true;
            this.btnAddSpot.Selectable = false;
            this.btnAddSpot.Size = new System.Drawing.Size(30, 28);
            this.btnAddSpot.TabIndex = 13;
            this.btnAddSpot.Text = "   ";
            this.btnAddSpot.ToolTipText = "";
            this.btnAddSpot.UseVisualStyleBackColor = true;
            this.btnAddSpot.Click += new System.EventHandler(this.lblCreateSpot_Click);
            // 
            // btnExportSpotInfo
            // 
            this.btnExportSpotInfo.ActionDescription = SR.GetResource("设置签到点");
            this.btnExportSpotInfo.ActionName = "SetSignInPoint";
            this.btnExportSpotInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnExportSpotInfo.BackgroundImage = Properties.Resources.btnExport;
            this.btnExportSpotInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExportSpotInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnExportSpotInfo.FlatAppearance.BorderSize = 0;
            this.btnExportSpotInfo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExportSpotInfo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExportSpotInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportSpotInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnExportSpotInfo.ForeColor = System.Drawing.Color.White;
            this.btnExportSpotInfo.Location = new System.Drawing.Point(238, 6);
            this.btnExportSpotInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btnExportSpotInfo.MouseEnterBackgroundImage = Properties.Resources.btnExport_over;
            this.btnExportSpotInfo.MouseEnterFont = null;
            this.btnExportSpotInfo.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnExportSpotInfo.Name = "btnExportSpotInfo";
            this.btnExportSpotInfo.NotSupportBackgroundImage = Properties.Resources.SpotList_Add_disabled;
            this.btnExportSpotInfo.NotSupportFont = null;
            this.btnExportSpotInfo.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnExportSpotInfo.NotSupportLanClientModel = true;
            this.btnExportSpotInfo.NotSupportOfflineModel = true;
            this.btnExportSpotInfo.NotSupportPartialClientModel = true;
            this.btnExportSpotInfo.Selectable = false;
            this.btnExportSpotInfo.Size = new System.Drawing.Size(30, 28);
            this.btnExportSpotInfo.TabIndex = 14;
            this.btnExportSpotInfo.Text = "   ";
            this.btnExportSpotInfo.ToolTipText = SR.GetResource("点击导出签到点信息");
            this.btnExportSpotInfo.UseVisualStyleBackColor = true;
            this.btnExportSpotInfo.Click += new System.EventHandler(this.btnExportSpotInfo_Click);
            // 
            // dataGridViewSpotList
            // 
            this.dataGridViewSpotList.AllowUserToAddRows = false;
            this.dataGridViewSpotList.AllowUserToDeleteRows = false;
            this.dataGridViewSpotList.AllowUserToResizeColumns = false;
            this.dataGridViewSpotList.AllowUserToResizeRows = false;
            this.dataGridViewSpotList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewSpotList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewSpotList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridViewSpotList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSpotList.ColumnHeadersVisible = false;
            this.dataGridViewSpotList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LeftSplit,
            this.Icon,
            this.SpotTitle,
            this.SpotOperate});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSpotList.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSpotList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSpotList.Location = new System.Drawing.Point(0, 115);
            this.dataGridViewSpotList.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.dataGridViewSpotList.MultiSelect = false;
            this.dataGridViewSpotList.Name = "dataGridViewSpotList";
            this.dataGridViewSpotList.ReadOnly = true;
            this.dataGridViewSpotList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridViewSpotList.RowHeadersVisible = false;
            this.dataGridViewSpotList.RowHeadersWidth = 15;
            this.dataGridViewSpotList.RowTemplate.Height = 30;
            this.dataGridViewSpotList.RowTemplate.ReadOnly = true;
            this.dataGridViewSpotList.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewSpotList.Size = new System.Drawing.Size(280, 195);
            this.dataGridViewSpotList.TabIndex = 3;
            this.dataGridViewSpotList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSpotList_CellContentClick);
            // 
            // LeftSplit
            // 
            this.LeftSplit.HeaderText = "";
            this.LeftSplit.Name = "LeftSplit";
            this.LeftSplit.ReadOnly = true;
            this.LeftSplit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LeftSplit.Width = 20;
            // 
            // Icon
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Icon.DefaultCellStyle = dataGridViewCellStyle2;
            this.Icon.HeaderText = "icon";
            this.Icon.Name = "Icon";
            this.Icon.ReadOnly = true;
            this.Icon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Icon.Width = 14;
            // 
            // SpotTitle
            // 
            this.SpotTitle.HeaderText = SR.GetResource("名称");
            this.SpotTitle.Name = "SpotTitle";
            this.SpotTitle.ReadOnly = true;
            this.SpotTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpotTitle.Width = 193;
            // 
            // SpotOperate
            // 
            this.SpotOperate.ActiveLinkColor = System.Drawing.Color.FromArgb(193, 0, 0);
            dataGridViewCellStyle3.NullValue = SR.GetResource("详情");
            this.SpotOperate.DefaultCellStyle = dataGridViewCellStyle3;
            this.SpotOperate.HeaderText = SR.GetResource("详情");
            this.SpotOperate.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.SpotOperate.LinkColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.SpotOperate.Name = "SpotOperate";
            this.SpotOperate.ReadOnly = true;
            this.SpotOperate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SpotOperate.TrackVisitedState = false;
            this.SpotOperate.VisitedLinkColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.SpotOperate.Width = 50;
            // 
            // tableLayoutPanelPager
            // 
            this.tableLayoutPanelPager.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelPager.ColumnCount = 4;
            this.tableLayoutPanelPager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelPager.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelPager.Controls.Add(this.lblPageInfo, 0, 0);
            this.tableLayoutPanelPager.Controls.Add(this.lblToPrePage, 1, 0);
            this.tableLayoutPanelPager.Controls.Add(this.lblToNextPage, 2, 0);
            this.tableLayoutPanelPager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPager.Location = new System.Drawing.Point(0, 310);
            this.tableLayoutPanelPager.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelPager.Name = "tableLayoutPanelPager";
            this.tableLayoutPanelPager.RowCount = 1;
            this.tableLayoutPanelPager.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPager.Size = new System.Drawing.Size(280, 35);
            this.tableLayoutPanelPager.TabIndex = 4;
            // 
            // lblPageInfo
            // 
            this.lblPageInfo.AutoSize = true;
            this.lblPageInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPageInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblPageInfo.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblPageInfo.Location = new System.Drawing.Point(2, 2);
            this.lblPageInfo.Margin = new System.Windows.Forms.Padding(2);
            this.lblPageInfo.Name = "lblPageInfo";
            this.lblPageInfo.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.lblPageInfo.Size = new System.Drawing.Size(43, 31);
            this.lblPageInfo.TabIndex = 0;
            this.lblPageInfo.Text = "1/5";
            this.lblPageInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblToPrePage
            // 
            this.lblToPrePage.ActionDescription = null;
            this.lblToPrePage.ActionName = null;
            this.lblToPrePage.BackColor = System.Drawing.Color.Transparent;
            this.lblToPrePage.BackgroundImage = Properties.Resources.SpotList_ToPre;
            this.lblToPrePage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblToPrePage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblToPrePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblToPrePage.Location = new System.Drawing.Point(228, 0);
            this.lblToPrePage.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblToPrePage.MouseEnterBackgroundImage = null;
            this.lblToPrePage.MouseEnterFont = null;
            this.lblToPrePage.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblToPrePage.Name = "lblToPrePage";
            this.lblToPrePage.NotSupportBackgroundImage = null;
            this.lblToPrePage.NotSupportFont = null;
            this.lblToPrePage.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblToPrePage.NotSupportLanClientModel = false;
            this.lblToPrePage.NotSupportOfflineModel = false;
            this.lblToPrePage.NotSupportPartialClientModel = false;
            this.lblToPrePage.Size = new System.Drawing.Size(14, 35);
            this.lblToPrePage.TabIndex = 1;
            this.lblToPrePage.ToolTipText = null;
            // 
            // lblToNextPage
            // 
            this.lblToNextPage.ActionDescription = null;
            this.lblToNextPage.ActionName = null;
            this.lblToNextPage.BackColor = System.Drawing.Color.Transparent;
            this.lblToNextPage.BackgroundImage = Properties.Resources.SpotList_ToNext;
            this.lblToNextPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.lblToNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblToNextPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblToNextPage.Location = new System.Drawing.Point(248, 0);
            this.lblToNextPage.MouseEnterBackColor = System.Drawing.Color.Empty;
            this.lblToNextPage.MouseEnterBackgroundImage = null;
            this.lblToNextPage.MouseEnterFont = null;
            this.lblToNextPage.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblToNextPage.Name = "lblToNextPage";
            this.lblToNextPage.NotSupportBackgroundImage = null;
            this.lblToNextPage.NotSupportFont = null;
            this.lblToNextPage.NotSupportForeColor = System.Drawing.Color.Empty;
            this.lblToNextPage.NotSupportLanClientModel = false;
            this.lblToNextPage.NotSupportOfflineModel = false;
            this.lblToNextPage.NotSupportPartialClientModel = false;
            this.lblToNextPage.Size = new System.Drawing.Size(14, 35);
            this.lblToNextPage.TabIndex = 2;
            this.lblToNextPage.ToolTipText = null;
            // 
            // panelSearch
            // 
            this.panelSearch.BackColor = System.Drawing.Color.Transparent;
            this.panelSearch.BackgroundImage = Properties.Resources.SpotList_PanelSearch_bg;
            this.panelSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSearch.Controls.Add(this.tbSearchInput);
            this.panelSearch.Controls.Add(this.btnDoSearch);
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearch.Location = new System.Drawing.Point(3, 113);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(274, 1);
            this.panelSearch.TabIndex = 5;
            this.panelSearch.Visible = false;
            // 
            // tbSearchInput
            // 
            this.tbSearchInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbSearchInput.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.tbSearchInput.Location = new System.Drawing.Point(23, 12);
            this.tbSearchInput.Margin = new System.Windows.Forms.Padding(0);
            this.tbSearchInput.Name = "tbSearchInput";
            this.tbSearchInput.ShowBorder = false;
            this.tbSearchInput.Size = new System.Drawing.Size(197, 19);
            this.tbSearchInput.TabIndex = 13;
            this.tbSearchInput.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.tbSearchInput.TipFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearchInput.TipText = SR.GetResource("请输入签到点名称");
            this.tbSearchInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearchInput_KeyPress);
            // 
            // btnDoSearch
            // 
            this.btnDoSearch.ActionDescription = null;
            this.btnDoSearch.ActionName = null;
            this.btnDoSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDoSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnDoSearch.BackgroundImage = Properties.Resources.SpotList_SearchSpot;
            this.btnDoSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDoSearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDoSearch.FlatAppearance.BorderSize = 0;
            this.btnDoSearch.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDoSearch.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDoSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDoSearch.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDoSearch.ForeColor = System.Drawing.Color.White;
            this.btnDoSearch.Location = new System.Drawing.Point(234, -9);
            this.btnDoSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnDoSearch.MouseEnterBackgroundImage = Properties.Resources.SpotList_Search_over;
            this.btnDoSearch.MouseEnterFont = null;
            this.btnDoSearch.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnDoSearch.Name = "btnDoSearch";
            this.btnDoSearch.NotSupportBackgroundImage = null;
            this.btnDoSearch.NotSupportFont = null;
            this.btnDoSearch.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnDoSearch.NotSupportLanClientModel = false;
            this.btnDoSearch.NotSupportOfflineModel = false;
            this.btnDoSearch.NotSupportPartialClientModel = false;
            this.btnDoSearch.Selectable = false;
            this.btnDoSearch.Size = new System.Drawing.Size(20, 20);
            this.btnDoSearch.TabIndex = 12;
            this.btnDoSearch.Text = "   ";
            this.btnDoSearch.ToolTipText = SR.GetResource("点击搜索签到点");
            this.btnDoSearch.UseVisualStyleBackColor = false;
            this.btnDoSearch.Click += new System.EventHandler(this.btnDoSearch_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xls";
            this.saveFileDialog.Filter = SR.GetResource("Excel文件|*.xls");
            // 
            // SUcSpotList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanelRight);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SUcSpotList";
            this.Size = new System.Drawing.Size(280, 556);
            this.Load += new System.EventHandler(this.SUcSpotList_Load);
            this.Resize += new System.EventHandler(this.SUcSpotList_Resize);
            this.tableLayoutPanelRight.ResumeLayout(false);
            this.tableLayoutPanelRight.PerformLayout();
            this.tableLayoutPanelQuerySpotButton.ResumeLayout(false);
            this.tableLayoutPanelSpotOperate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSpotList)).EndInit();
            this.tableLayoutPanelPager.ResumeLayout(false);
            this.tableLayoutPanelPager.PerformLayout();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelQuerySpotButton;
        private SignIn.Components.BaseControls.CanSelectedExButton btnRegister;
        private SignIn.Components.BaseControls.CanSelectedExButton btnCount;
        private SignIn.Components.BaseControls.CanSelectedExButton btnDistribute;
        private SignIn.Components.BaseControls.CanSelectedExButton btnPick;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSpotOperate;
        private SignIn.Components.BaseControls.CanSelectedExButton btnSelectSpotGroup;
        private SignIn.Components.BaseControls.CanSelectedExButton btnRecycledSpots;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnDisableSpot;
        private SignIn.Components.BaseControls.CanSelectedExButton btnEnableSearch;
        private System.Windows.Forms.Label label1;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnAddSpot;
        private System.Windows.Forms.DataGridView dataGridViewSpotList;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPager;
        private System.Windows.Forms.Label lblPageInfo;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblToPrePage;
        private SignIn.Components.BaseControls.MouseEnterStyleExLabel lblToNextPage;
        private System.Windows.Forms.Panel panelSearch;
        private SignIn.Components.BaseControls.TipTextBox tbSearchInput;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnDoSearch;
        private System.Windows.Forms.DataGridViewTextBoxColumn LeftSplit;
        private System.Windows.Forms.DataGridViewImageColumn Icon;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpotTitle;
        private System.Windows.Forms.DataGridViewLinkColumn SpotOperate;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnExportSpotInfo;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
