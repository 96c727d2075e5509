/*
 * Borderless dialog listing fields in a grid, with a frozen checkbox column and a read-only name
 * column, between a title bar with a close button and a bottom bar with a save button. The close
 * button shares the cancel handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion
{
    public class FrmSettingTableColumns : BaseControls.RoundForm
    {
        #region Constructor
        public FrmSettingTableColumns()
        {
            this.InitializeComponent();
        }
        #endregion
        #region UI Control Logic
        /// <summary>
        /// 取消操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it and returns Cancel
            // to the caller.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// 执行操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnter_Click(object sender, EventArgs e)
        {
           
        }
        #endregion
        #region Component Designer Genarated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null unless set elsewhere.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer generated code
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.tableLayoutPanelAll = new TableLayoutPanel();
            this.panelTop = new Panel();
            this.lblTitle = new Label();
            this.btnClose = new SignIn.Components.BaseControls.NoFoucsButton();
            this.panelMain = new Panel();
            this.tableFields = new DataGridView();
            this.colSelecte = new DataGridViewCheckBoxColumn();
            this.FieldName = new DataGridViewTextBoxColumn();
            this.panelBottom = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.btnEnter = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableFields)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelMain, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelBottom, 0, 2);
            this.tableLayoutPanelAll.Dock = DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new Point(0, 0);
            this.tableLayoutPanelAll.Margin = new Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 72F));
            this.tableLayoutPanelAll.Size = new Size(495, 465);
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = Color.Transparent;
            this.panelTop.BackgroundImage = SignIn.Components.Properties.Resources.ImportJoin_MatchField_Top;
            this.panelTop.BackgroundImageLayout = ImageLayout.Center;
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Dock = DockStyle.Fill;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Margin = new Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(495, 37);
            this.panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new Point(15, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(84, 19);
            this.lblTitle.TabIndex = 10001;
            this.lblTitle.Text = SignIn.Framework.Resource.SR.GetResource("隐藏显示列");
            this.lblTitle.AccessibleName = "隐藏显示列";
            // 
            // btnClose
            // 
            this.btnClose.ActionDescription = null;
            this.btnClose.ActionName = null;
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.BackgroundImage = SignIn.Components.Properties.Resources.btnClose;
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = Color.Gainsboro;
            this.btnClose.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(465, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.NotSupportBackgroundImage = null;
            this.btnClose.NotSupportFont = null;
            this.btnClose.NotSupportForeColor = Color.Empty;
            this.btnClose.NotSupportLanClientModel = false;
            this.btnClose.NotSupportOfflineModel = false;
            this.btnClose.NotSupportPartialClientModel = false;
            this.btnClose.Selectable = false;
            this.btnClose.Size = new Size(22, 22);
            this.btnClose.TabIndex = 10000;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = Color.White;
            this.panelMain.BackgroundImageLayout = ImageLayout.Center;
            this.panelMain.Controls.Add(this.tableFields);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 37);
            this.panelMain.Margin = new Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(495, 356);
            this.panelMain.TabIndex = 1;
            // 
            // tableFields
            // 
            this.tableFields.AllowUserToAddRows = false;
            this.tableFields.AllowUserToDeleteRows = false;
            this.tableFields.BackgroundColor = Color.White;
            this.tableFields.BorderStyle = BorderStyle.None;
            this.tableFields.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.tableFields.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.tableFields.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tableFields.ColumnHeadersHeight = 36;
            this.tableFields.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableFields.ColumnHeadersVisible = false;
            this.tableFields.Columns.AddRange(new DataGridViewColumn[] {
            this.colSelecte,
            this.FieldName});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.tableFields.DefaultCellStyle = dataGridViewCellStyle2;
            this.tableFields.Dock = DockStyle.Fill;
            this.tableFields.EnableHeadersVisualStyles = false;
            this.tableFields.GridColor = Color.FromArgb(243, 243, 243);
            this.tableFields.Location = new Point(0, 0);
            this.tableFields.Margin = new Padding(0);
            this.tableFields.MultiSelect = false;
            this.tableFields.Name = "tableFields";
            this.tableFields.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.tableFields.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.tableFields.RowHeadersWidth = 50;
            this.tableFields.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.tableFields.RowTemplate.Height = 36;
            this.tableFields.RowTemplate.Resizable = DataGridViewTriState.False;
            this.tableFields.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.tableFields.Size = new Size(495, 356);
            this.tableFields.TabIndex = 8;
            // 
            // colSelecte
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(75, 96, 107);
            dataGridViewCellStyle4.NullValue = false;
            this.colSelecte.DefaultCellStyle = dataGridViewCellStyle4;
            this.colSelecte.FlatStyle = System.Type.GetType("Mono.Runtime") == null ? FlatStyle.Popup : FlatStyle.Flat;
            this.colSelecte.Frozen = true;
            this.colSelecte.HeaderText = "";
            this.colSelecte.Name = "colSelecte";
            this.colSelecte.Width = 50;
            // 
            // FieldName
            // 
            this.FieldName.HeaderText = SignIn.Framework.Resource.SR.GetResource("字段");
            this.FieldName.Name = "FieldName";
            this.FieldName.ReadOnly = true;
            this.FieldName.Width = 200;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.Transparent;
            this.panelBottom.BackgroundImage = SignIn.Components.Properties.Resources.ImportJoin_MatchField_Bottom;
            this.panelBottom.BackgroundImageLayout = ImageLayout.Center;
            this.panelBottom.Controls.Add(this.tableLayoutPanel2);
            this.panelBottom.Dock = DockStyle.Fill;
            this.panelBottom.Location = new Point(0, 393);
            this.panelBottom.Margin = new Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(495, 72);
            this.panelBottom.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.btnEnter, 1, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(495, 72);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // btnEnter
            // 
            this.btnEnter.ActionDescription = null;
            this.btnEnter.ActionName = null;
            this.btnEnter.BackgroundImage = SignIn.Components.Properties.Resources.bg_btn2;
            this.btnEnter.BackgroundImageLayout = ImageLayout.Center;
            this.btnEnter.Cursor = Cursors.Hand;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnEnter.FlatStyle = FlatStyle.Flat;
            this.btnEnter.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnEnter.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnEnter.Location = new Point(182, 22);
            this.btnEnter.Margin = new Padding(0);
            this.btnEnter.MouseEnterBackgroundImage = SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnEnter.MouseEnterFont = null;
            this.btnEnter.MouseEnterForeColor = Color.White;
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.NotSupportBackgroundImage = null;
            this.btnEnter.NotSupportFont = null;
            this.btnEnter.NotSupportForeColor = Color.Empty;
            this.btnEnter.NotSupportLanClientModel = false;
            this.btnEnter.NotSupportOfflineModel = false;
            this.btnEnter.NotSupportPartialClientModel = false;
            this.btnEnter.Selectable = false;
            this.btnEnter.Size = new Size(130, 28);
            this.btnEnter.TabIndex = 1;
            this.btnEnter.Text = SignIn.Framework.Resource.SR.GetResource("保存");
            this.btnEnter.AccessibleName = "保存";
            this.btnEnter.ToolTipText = null;
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
            // 
            // FrmSettingTableColumns
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(495, 465);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSettingTableColumns";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmSettingTableColumns";
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tableFields)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelAll;
        private Panel panelTop;
        private Label lblTitle;
        private BaseControls.NoFoucsButton btnClose;
        private Panel panelMain;
        private Panel panelBottom;
        private TableLayoutPanel tableLayoutPanel2;
        private BaseControls.MouseEnterStyleExButton btnEnter;
        private DataGridView tableFields;
        /// <summary>
        /// NullValue false shows rows without a value as unchecked, and the column's flat style
        /// changes when running under Mono.
        /// </summary>
        private DataGridViewCheckBoxColumn colSelecte;
        private DataGridViewTextBoxColumn FieldName;


        #endregion
    }
}
