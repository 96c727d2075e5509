namespace SignIn.Components.UserRegion.ImportJoinRegion.v1
{
    using System.Drawing;
    using System.Windows.Forms;
    using BaseControls;
    using Framework.Resource;

    partial class FrmMatchField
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
            this.tableLayoutPanelAll = new TableLayoutPanel();
            this.panelTop = new Panel();
            this.lblTitle = new Label();
            this.btnClose = new NoFoucsButton();
            this.panelMain = new Panel();
            this.panelSystemFields = new FlowLayoutPanelEx();
            this.btnField = new CanSelectedExButton();
            this.cbFieldsGroup = new ComboBoxEx();
            this.label1 = new Label();
            this.lblSourceTitle = new MouseEnterStyleExLabel();
            this.label2 = new Label();
            this.panelBottom = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.btnEnter = new MouseEnterStyleExButton();
            this.btnCancel = new MouseEnterStyleExButton();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelSystemFields.SuspendLayout();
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
            this.tableLayoutPanelAll.Size = new Size(594, 522);
            this.tableLayoutPanelAll.TabIndex = 0;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = Color.Transparent;
            this.panelTop.BackgroundImage = Properties.Resources.ImportJoin_MatchField_Top;
            this.panelTop.BackgroundImageLayout = ImageLayout.Center;
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Dock = DockStyle.Fill;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Margin = new Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(594, 37);
            this.panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new Point(15, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(129, 19);
            this.lblTitle.TabIndex = 10001;
            this.lblTitle.Text = SR.GetResource("导入匹配字段设置");
            this.lblTitle.AccessibleName = "导入匹配字段设置";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.BackgroundImage = Properties.Resources.btnClose;
            this.btnClose.BackgroundImageLayout = ImageLayout.Center;
            this.btnClose.Cursor = Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = Color.Gainsboro;
            this.btnClose.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(553, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Selectable = false;
            this.btnClose.Size = new Size(22, 22);
            this.btnClose.TabIndex = 10000;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = Color.White;
            this.panelMain.BackgroundImageLayout = ImageLayout.Center;
            this.panelMain.Controls.Add(this.panelSystemFields);
            this.panelMain.Controls.Add(this.cbFieldsGroup);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.lblSourceTitle);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 37);
            this.panelMain.Margin = new Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(594, 413);
            this.panelMain.TabIndex = 1;
            this.panelMain.Paint += new PaintEventHandler(this.panelMain_Paint);
            // 
            // panelSystemFields
            // 
            this.panelSystemFields.AutoScroll = true;
            this.panelSystemFields.BackColor = Color.Transparent;
            this.panelSystemFields.BackgroundImageLayout = ImageLayout.Center;
            this.panelSystemFields.BorderStyle = BorderStyle.FixedSingle;
            this.panelSystemFields.Controls.Add(this.btnField);
            this.panelSystemFields.Location = new Point(66, 145);
            this.panelSystemFields.Margin = new Padding(0, 10, 0, 10);
            this.panelSystemFields.Name = "panelSystemFields";
            this.panelSystemFields.Size = new Size(460, 229);
            this.panelSystemFields.TabIndex = 9;
            // 
            // btnField
            // 
            this.btnField.BackColor = Color.White;
            this.btnField.BackgroundImage = Properties.Resources.Import_MatchField_FieldButton4;
            this.btnField.BackgroundImageLayout = ImageLayout.Center;
            this.btnField.Cursor = Cursors.Hand;
            this.btnField.FlatAppearance.BorderSize = 0;
            this.btnField.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnField.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnField.FlatStyle = FlatStyle.Flat;
            this.btnField.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnField.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnField.GroupName = "SystemFieldsView";
            this.btnField.Location = new Point(10, 12);
            this.btnField.Margin = new Padding(10, 12, 10, 0);
            this.btnField.MinimumSize = new Size(92, 24);
            this.btnField.MouseEnterBackgroundImage = Properties.Resources.Import_MatchField_FieldButton4_over;
            this.btnField.MouseEnterFont = null;
            this.btnField.MouseEnterForeColor = Color.White;
            this.btnField.Name = "btnField";
            this.btnField.Selectable = false;
            this.btnField.SelectedStateBackColor = Color.Empty;
            this.btnField.SelectedStateBackgroundImage = null;
            this.btnField.SelectedStateFont = null;
            this.btnField.SelectedStateForeColor = Color.Empty;
            this.btnField.Size = new Size(92, 24);
            this.btnField.TabIndex = 0;
            this.btnField.Text = SR.GetResource("姓名");
            this.btnField.AccessibleName = "姓名";
            this.btnField.UseVisualStyleBackColor = false;
            // 
            // cbFieldsGroup
            // 
            this.cbFieldsGroup.DownButtonColor = Color.FromArgb(160, 160, 160);
            this.cbFieldsGroup.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFieldsGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFieldsGroup.FormattingEnabled = true;
            this.cbFieldsGroup.Location = new Point(359, 112);
            this.cbFieldsGroup.Name = "cbFieldsGroup";
            this.cbFieldsGroup.Size = new Size(167, 22);
            this.cbFieldsGroup.TabIndex = 8;
            this.cbFieldsGroup.SelectedIndexChanged += new System.EventHandler(this.cbFieldsGroup_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.FromArgb(75, 96, 107);
            this.label1.Location = new Point(62, 109);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(189, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = SR.GetResource("选择要匹配的系统字段类型");
            this.label1.AccessibleName = "选择要匹配的系统字段类型";
            // 
            // lblSourceTitle
            // 
            this.lblSourceTitle.BackgroundImage = Properties.Resources.ImportJoin_MatchField_SourceTitle;
            this.lblSourceTitle.BackgroundImageLayout = ImageLayout.Center;
            this.lblSourceTitle.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblSourceTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblSourceTitle.Image = null;
            this.lblSourceTitle.Location = new Point(217, 25);
            this.lblSourceTitle.Margin = new Padding(0);
            this.lblSourceTitle.MouseEnterBackgroundImage = null;
            this.lblSourceTitle.MouseEnterFont = null;
            this.lblSourceTitle.MouseEnterForeColor = Color.Empty;
            this.lblSourceTitle.Name = "lblSourceTitle";
            this.lblSourceTitle.Padding = new Padding(0, 0, 0, 2);
            this.lblSourceTitle.Size = new Size(309, 30);
            this.lblSourceTitle.TabIndex = 5;
            this.lblSourceTitle.Text = SR.GetResource("源字段");
            this.lblSourceTitle.AccessibleName = "源字段";
            this.lblSourceTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label2.ForeColor = Color.FromArgb(75, 96, 107);
            this.label2.Location = new Point(62, 30);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(114, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = SR.GetResource("您文件中的标题");
            this.label2.AccessibleName = "您文件中的标题";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = Color.Transparent;
            this.panelBottom.BackgroundImage = Properties.Resources.ImportJoin_MatchField_Bottom;
            this.panelBottom.BackgroundImageLayout = ImageLayout.Center;
            this.panelBottom.Controls.Add(this.tableLayoutPanel2);
            this.panelBottom.Dock = DockStyle.Fill;
            this.panelBottom.Location = new Point(0, 450);
            this.panelBottom.Margin = new Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(594, 72);
            this.panelBottom.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.btnEnter, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new Size(594, 72);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // btnEnter
            // 
            this.btnEnter.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnEnter.BackgroundImageLayout = ImageLayout.Center;
            this.btnEnter.Cursor = Cursors.Hand;
            this.btnEnter.FlatAppearance.BorderSize = 0;
            this.btnEnter.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnEnter.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnEnter.FlatStyle = FlatStyle.Flat;
            this.btnEnter.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnEnter.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnEnter.Location = new Point(157, 22);
            this.btnEnter.Margin = new Padding(0);
            this.btnEnter.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnEnter.MouseEnterFont = null;
            this.btnEnter.MouseEnterForeColor = Color.White;
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Selectable = false;
            this.btnEnter.Size = new Size(130, 28);
            this.btnEnter.TabIndex = 1;
            this.btnEnter.Text = SR.GetResource("确定");
            this.btnEnter.AccessibleName = "确定";
            this.btnEnter.UseVisualStyleBackColor = true;
            this.btnEnter.Click += new System.EventHandler(this.btnEnter_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = ImageLayout.Center;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new Point(307, 22);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnCancel.MouseEnterFont = null;
            this.btnCancel.MouseEnterForeColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Selectable = false;
            this.btnCancel.Size = new Size(130, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = SR.GetResource("取消");
            this.btnCancel.AccessibleName = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmMatchField
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(594, 522);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmImportMatchField";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmImportMatchField";
            this.Load += new System.EventHandler(this.FrmImportMatchField_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelSystemFields.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tableLayoutPanelAll;
        private Panel panelTop;
        private Panel panelMain;
        private Panel panelBottom;
        private NoFoucsButton btnClose;
        private Label lblTitle;
        private MouseEnterStyleExLabel lblSourceTitle;
        private Label label2;
        private Label label1;
        private ComboBoxEx cbFieldsGroup;
        private TableLayoutPanel tableLayoutPanel2;
        private MouseEnterStyleExButton btnEnter;
        private MouseEnterStyleExButton btnCancel;
        private FlowLayoutPanelEx panelSystemFields;
        private CanSelectedExButton btnField;
    }
}
