namespace SignIn.Components.V6.Print
{
    partial class SubUcSettingPrintCount
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lbl1;
        private BaseControls.MouseEnterStyleExButton btnSaveSpot;
        private System.Windows.Forms.DataGridView tableJoinList;
        private BaseControls.RoundPanel roundPanel1;
        private BaseControls.TipTextBox ttbEventCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Space;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpotTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrintCount;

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
        
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblTitle = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lbl1 = new System.Windows.Forms.Label();
            this.btnSaveSpot = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableJoinList = new System.Windows.Forms.DataGridView();
            this.Space = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpotTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrintCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.roundPanel1 = new SignIn.Components.BaseControls.RoundPanel();
            this.ttbEventCount = new SignIn.Components.BaseControls.TipTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).BeginInit();
            this.roundPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblTitle.Location = new System.Drawing.Point(15, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(106, 22);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = SignIn.Framework.Resource.SR.GetResource("打印次数设置");
            this.lblTitle.AccessibleName = "打印次数设置";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.BackColor = System.Drawing.Color.Transparent;
            this.lbl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lbl1.Location = new System.Drawing.Point(41, 47);
            this.lbl1.Margin = new System.Windows.Forms.Padding(0);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(139, 19);
            this.lbl1.TabIndex = 55;
            this.lbl1.Text = SignIn.Framework.Resource.SR.GetResource("每人打印胸牌次数上限");
            this.lbl1.AccessibleName = "每人打印胸牌次数上限";
            this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSaveSpot
            // 
            this.btnSaveSpot.ActionDescription = SignIn.Framework.Resource.SR.GetResource("设置签到点");
            this.btnSaveSpot.ActionName = "SetSignInPoint";
            this.btnSaveSpot.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSaveSpot.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnSaveSpot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSaveSpot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveSpot.FlatAppearance.BorderSize = 0;
            this.btnSaveSpot.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveSpot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveSpot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveSpot.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSaveSpot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.btnSaveSpot.Location = new System.Drawing.Point(274, 450);
            this.btnSaveSpot.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaveSpot.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnSaveSpot.MouseEnterFont = null;
            this.btnSaveSpot.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSaveSpot.Name = "btnSaveSpot";
            this.btnSaveSpot.NotSupportBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_disable;
            this.btnSaveSpot.NotSupportFont = null;
            this.btnSaveSpot.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnSaveSpot.NotSupportLanClientModel = true;
            this.btnSaveSpot.NotSupportOfflineModel = true;
            this.btnSaveSpot.NotSupportPartialClientModel = true;
            this.btnSaveSpot.Selectable = false;
            this.btnSaveSpot.Size = new System.Drawing.Size(130, 28);
            this.btnSaveSpot.TabIndex = 59;
            this.btnSaveSpot.Text = SignIn.Framework.Resource.SR.GetResource("保存");
            this.btnSaveSpot.AccessibleName = "保存";
            this.btnSaveSpot.ToolTipText = null;
            this.btnSaveSpot.UseVisualStyleBackColor = true;
            this.btnSaveSpot.Click += new System.EventHandler(this.btnSaveSpot_Click);
            // 
            // tableJoinList
            // 
            this.tableJoinList.AllowUserToAddRows = false;
            this.tableJoinList.AllowUserToDeleteRows = false;
            this.tableJoinList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableJoinList.BackgroundColor = System.Drawing.Color.White;
            this.tableJoinList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableJoinList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.tableJoinList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tableJoinList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableJoinList.ColumnHeadersHeight = 36;
            this.tableJoinList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableJoinList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Space,
            this.SpotTitle,
            this.PrintCount});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableJoinList.EnableHeadersVisualStyles = false;
            this.tableJoinList.GridColor = System.Drawing.Color.WhiteSmoke;
            this.tableJoinList.Location = new System.Drawing.Point(45, 84);
            this.tableJoinList.Margin = new System.Windows.Forms.Padding(0);
            this.tableJoinList.MultiSelect = false;
            this.tableJoinList.Name = "tableJoinList";
            this.tableJoinList.RowHeadersVisible = false;
            this.tableJoinList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableJoinList.RowTemplate.Height = 36;
            this.tableJoinList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tableJoinList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.tableJoinList.Size = new System.Drawing.Size(700, 329);
            this.tableJoinList.TabIndex = 60;
            this.tableJoinList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.tableJoinList_EditingControlShowing);
            this.tableJoinList.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.tableJoinList_RowPostPaint);
            this.tableJoinList.SelectionChanged += new System.EventHandler(this.tableJoinList_SelectionChanged);
            this.tableJoinList.Paint += new System.Windows.Forms.PaintEventHandler(this.tableJoinList_Paint);
            // 
            // Space
            // 
            this.Space.Frozen = true;
            this.Space.HeaderText = "";
            this.Space.Name = "Space";
            this.Space.ReadOnly = true;
            this.Space.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Space.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Space.Width = 130;
            // 
            // SpotTitle
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.SpotTitle.DefaultCellStyle = dataGridViewCellStyle3;
            this.SpotTitle.Frozen = true;
            this.SpotTitle.HeaderText = SignIn.Framework.Resource.SR.GetResource("签到点");
            this.SpotTitle.Name = "SpotTitle";
            this.SpotTitle.ReadOnly = true;
            this.SpotTitle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SpotTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpotTitle.Width = 240;
            // 
            // PrintCount
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = "0";
            this.PrintCount.DefaultCellStyle = dataGridViewCellStyle4;
            this.PrintCount.Frozen = true;
            this.PrintCount.HeaderText = SignIn.Framework.Resource.SR.GetResource("签到打印次数");
            this.PrintCount.Name = "PrintCount";
            this.PrintCount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PrintCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PrintCount.Width = 330;
            // 
            // roundPanel1
            // 
            this.roundPanel1.BackColor = System.Drawing.Color.White;
            this.roundPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.roundPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.roundPanel1.Controls.Add(this.ttbEventCount);
            this.roundPanel1.Curvature = 5;
            this.roundPanel1.Location = new System.Drawing.Point(188, 44);
            this.roundPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.roundPanel1.Name = "roundPanel1";
            this.roundPanel1.Opacity = 0;
            this.roundPanel1.Selected = false;
            this.roundPanel1.SelectedBorderColor = System.Drawing.Color.Empty;
            this.roundPanel1.Size = new System.Drawing.Size(60, 28);
            this.roundPanel1.TabIndex = 61;
            // 
            // ttbEventCount
            // 
            this.ttbEventCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ttbEventCount.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbEventCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.ttbEventCount.Location = new System.Drawing.Point(10, 4);
            this.ttbEventCount.Margin = new System.Windows.Forms.Padding(0);
            this.ttbEventCount.Name = "ttbEventCount";
            this.ttbEventCount.ShowBorder = false;
            this.ttbEventCount.Size = new System.Drawing.Size(40, 19);
            this.ttbEventCount.TabIndex = 2;
            this.ttbEventCount.TipColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(172)))), ((int)(((byte)(180)))));
            this.ttbEventCount.TipFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbEventCount.TipText = "建议最大300次";
            // 
            // SubUcSettingPrintCount
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.roundPanel1);
            this.Controls.Add(this.tableJoinList);
            this.Controls.Add(this.btnSaveSpot);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.lblTitle);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SubUcSettingPrintCount";
            this.Size = new System.Drawing.Size(810, 500);
            ((System.ComponentModel.ISupportInitialize)(this.tableJoinList)).EndInit();
            this.roundPanel1.ResumeLayout(false);
            this.roundPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
