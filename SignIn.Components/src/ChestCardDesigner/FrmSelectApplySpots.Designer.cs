namespace SignIn.Components.ChestCardDesigner
{
    partial class FrmSelectApplySpots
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tablePanelBottom = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnEnter = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnCancel = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new SignIn.Components.BaseControls.NoFoucsButton();
            this.panelSpots = new System.Windows.Forms.Panel();
            this.cbSelectAll = new System.Windows.Forms.CheckBox();
            this.tableSpotList = new System.Windows.Forms.DataGridView();
            this.colSelecte = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colSpotTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSpotAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelSpotGroup = new System.Windows.Forms.Panel();
            this.tableLayoutPanelAll.SuspendLayout();
            this.tablePanelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelSpots.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableSpotList)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tablePanelBottom, 0, 4);
            this.tableLayoutPanelAll.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelSpots, 0, 3);
            this.tableLayoutPanelAll.Controls.Add(this.panelSpotGroup, 0, 2);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 5;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(782, 600);
            this.tableLayoutPanelAll.TabIndex = 0;
            // 
            // tablePanelBottom
            // 
            this.tablePanelBottom.BackColor = System.Drawing.Color.Transparent;
            this.tablePanelBottom.ColumnCount = 5;
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.Controls.Add(this.btnEnter, 1, 1);
            this.tablePanelBottom.Controls.Add(this.btnCancel, 3, 1);
            this.tablePanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelBottom.Location = new System.Drawing.Point(0, 532);
            this.tablePanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanelBottom.Name = "tablePanelBottom";
            this.tablePanelBottom.RowCount = 3;
            this.tablePanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tablePanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.Size = new System.Drawing.Size(782, 68);
            this.tablePanelBottom.TabIndex = 4;
            // 
            // btnEnter
            // 
            this.btnEnter.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnEnter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnter.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnEnter.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnEnter.Location = new System.Drawing.Point(251, 20);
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
            this.btnEnter.Text = global::SignIn.Framework.Resource.SR.GetResource("确定");
            this.btnEnter.AccessibleName = "确定";
            this.btnEnter.ToolTipText = null;
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new System.Drawing.Point(401, 20);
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
            this.btnCancel.Text = global::SignIn.Framework.Resource.SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.ToolTipText = null;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelTop
            // 
            this.panelTop.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Display_Topbg;
            this.panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(782, 36);
            this.panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new System.Drawing.Point(12, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(106, 21);
            this.lblTitle.TabIndex = 10002;
            this.lblTitle.Text = global::SignIn.Framework.Resource.SR.GetResource("应用到签到点");
            this.lblTitle.AccessibleName = "应用到签到点";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::SignIn.Components.Properties.Resources.btnClose;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(748, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.NotSupportBackgroundImage = null;
            this.btnClose.NotSupportFont = null;
            this.btnClose.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnClose.NotSupportLanClientModel = false;
            this.btnClose.NotSupportOfflineModel = false;
            this.btnClose.NotSupportPartialClientModel = false;
            this.btnClose.Selectable = false;
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.TabIndex = 10001;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelSpots
            // 
            this.panelSpots.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.panelSpots.Controls.Add(this.cbSelectAll);
            this.panelSpots.Controls.Add(this.tableSpotList);
            this.panelSpots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSpots.Location = new System.Drawing.Point(0, 232);
            this.panelSpots.Margin = new System.Windows.Forms.Padding(0);
            this.panelSpots.Name = "panelSpots";
            this.panelSpots.Size = new System.Drawing.Size(782, 300);
            this.panelSpots.TabIndex = 5;
            // 
            // cbSelectAll
            // 
            this.cbSelectAll.AutoSize = true;
            this.cbSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cbSelectAll.FlatAppearance.BorderSize = 0;
            this.cbSelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cbSelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cbSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbSelectAll.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbSelectAll.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.cbSelectAll.Location = new System.Drawing.Point(40, 11);
            this.cbSelectAll.Margin = new System.Windows.Forms.Padding(0);
            this.cbSelectAll.Name = "cbSelectAll";
            this.cbSelectAll.Size = new System.Drawing.Size(108, 21);
            this.cbSelectAll.TabIndex = 14;
            this.cbSelectAll.Text = global::SignIn.Framework.Resource.SR.GetResource("选择全部签到点");
            this.cbSelectAll.AccessibleName = "选择全部签到点";
            this.cbSelectAll.UseVisualStyleBackColor = true;
            this.cbSelectAll.CheckedChanged += new System.EventHandler(this.cbSelectAll_CheckedChanged);
            // 
            // tableSpotList
            // 
            this.tableSpotList.AllowUserToAddRows = false;
            this.tableSpotList.AllowUserToDeleteRows = false;
            this.tableSpotList.BackgroundColor = System.Drawing.Color.White;
            this.tableSpotList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableSpotList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.tableSpotList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableSpotList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableSpotList.ColumnHeadersHeight = 36;
            this.tableSpotList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableSpotList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelecte,
            this.colSpotTitle,
            this.colSpotAction});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableSpotList.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableSpotList.EnableHeadersVisualStyles = false;
            this.tableSpotList.GridColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.tableSpotList.Location = new System.Drawing.Point(0, 41);
            this.tableSpotList.Margin = new System.Windows.Forms.Padding(0);
            this.tableSpotList.MultiSelect = false;
            this.tableSpotList.Name = "tableSpotList";
            this.tableSpotList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableSpotList.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.tableSpotList.RowHeadersWidth = 20;
            this.tableSpotList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableSpotList.RowTemplate.Height = 36;
            this.tableSpotList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tableSpotList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tableSpotList.Size = new System.Drawing.Size(782, 256);
            this.tableSpotList.TabIndex = 8;
            this.tableSpotList.CurrentCellDirtyStateChanged += new System.EventHandler(this.tableSpotList_CurrentCellDirtyStateChanged);
            // 
            // colSelecte
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle4.NullValue = false;
            this.colSelecte.DefaultCellStyle = dataGridViewCellStyle4;
            this.colSelecte.FlatStyle = System.Type.GetType("Mono.Runtime") == null ? System.Windows.Forms.FlatStyle.Popup : System.Windows.Forms.FlatStyle.Flat;
            this.colSelecte.Frozen = true;
            this.colSelecte.HeaderText = "";
            this.colSelecte.Name = "colSelecte";
            this.colSelecte.Width = 50;
            // 
            // colSpotTitle
            // 
            this.colSpotTitle.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("签到点");
            this.colSpotTitle.Name = "colSpotTitle";
            this.colSpotTitle.ReadOnly = true;
            this.colSpotTitle.Width = 200;
            // 
            // colSpotAction
            // 
            this.colSpotAction.HeaderText = global::SignIn.Framework.Resource.SR.GetResource("签到后动作");
            this.colSpotAction.Name = "colSpotAction";
            this.colSpotAction.ReadOnly = true;
            this.colSpotAction.Width = 200;
            // 
            // panelSpotGroup
            // 
            this.panelSpotGroup.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.panelSpotGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSpotGroup.Location = new System.Drawing.Point(0, 41);
            this.panelSpotGroup.Margin = new System.Windows.Forms.Padding(0);
            this.panelSpotGroup.Name = "panelSpotGroup";
            this.panelSpotGroup.Size = new System.Drawing.Size(782, 191);
            this.panelSpotGroup.TabIndex = 6;
            // 
            // FrmSelectApplySpots
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(782, 600);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectApplySpots";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmConfigSpotSignInDisplay";
            this.Load += new System.EventHandler(this.FrmConfigSpotSignInDisplay_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tablePanelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelSpots.ResumeLayout(false);
            this.panelSpots.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableSpotList)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelTop;
        private SignIn.Components.BaseControls.NoFoucsButton btnClose;
        private System.Windows.Forms.Label lblTitle;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tablePanelBottom;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnEnter;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnCancel;
        private System.Windows.Forms.Panel panelSpots;
        private System.Windows.Forms.Panel panelSpotGroup;
        private System.Windows.Forms.DataGridView tableSpotList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelecte;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpotTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSpotAction;
        private System.Windows.Forms.CheckBox cbSelectAll;
    }
}
