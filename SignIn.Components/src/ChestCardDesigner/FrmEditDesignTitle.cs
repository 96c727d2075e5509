/*
 * Lets the user enter a name for the owner design and reports it back through Title and
 * DialogResult. The constructor seeds Title from the owner's current entity, and Load copies it
 * into the text box and picks the header text from the save-as flag. Saving rejects blank names
 * and names the owner reports as existing, keeping the dialog open in both cases.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Framework.Resource;

namespace SignIn.Components.ChestCardDesigner
{
    public class FrmEditDesignTitle : RoundForm
    {
        private readonly UcAddOrUpdateChestCardDesign _ownerDesign;
        private readonly bool _isFromSaveAs;

        private IContainer components;
        private Panel panelBottom;
        private AutoDrawBorderTableLayoutPanel tableLayoutPanelBottom;
        private MouseEnterStyleExButton btnSave;
        private TableLayoutPanel tableLayoutPanelAll;
        private Panel panelTop;
        private Label lblTitle;
        private NoFoucsButton btnClose;
        private Panel panelMain;
        private Label label1;
        private Label label2;
        private TipTextBox tbTitle;

        public FrmEditDesignTitle(UcAddOrUpdateChestCardDesign design, bool isFromSaveAs = false)
        {
            if (design == null)
                throw new ArgumentNullException("design");
            _ownerDesign = design;
            _isFromSaveAs = isFromSaveAs;
            // Read before InitializeComponent runs, so Title holds the starting text that Load
            // later places in tbTitle.
            Title = _ownerDesign.CurrentEntity.Title;
            InitializeComponent();
        }

        public string Title { get; private set; }

        private void FrmEditCardStyleFieldContent_Load(object sender, EventArgs e)
        {
            tbTitle.Text = Title;
            lblTitle.Text = _isFromSaveAs
                ? SR.GetResource("另存为")
                : SR.GetResource("修改胸卡名称");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Whitespace-only input is refused; DialogResult stays unset, so the dialog stays open
            // for retyping.
            if (string.IsNullOrWhiteSpace(tbTitle.Text))
            {
                ShowError(SR.GetResource("请输入有效的名称！"), "错误");
                tbTitle.Focus();
                return;
            }
            // The owner checks the trimmed text, so " A " is checked as "A", and the save-as flag
            // is passed along with it.
            if (_ownerDesign.CheckDesignTitleIsExisted(tbTitle.Text.Trim(), _isFromSaveAs))
            {
                ShowError(SR.GetResource("当前胸卡名称已经存在，请重新输入！"), "错误");
                tbTitle.Focus();
                return;
            }

            // Title keeps the text exactly as typed, untrimmed; with ShowDialog, setting OK closes
            // the form for the caller.
            Title = tbTitle.Text;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The header close button is wired here, and Title keeps its starting value on cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.panelBottom = new Panel();
            this.tableLayoutPanelBottom = new AutoDrawBorderTableLayoutPanel();
            this.btnSave = new MouseEnterStyleExButton();
            this.panelMain = new Panel();
            this.tbTitle = new TipTextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.tableLayoutPanelBottom.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelBottom, 0, 2);
            this.tableLayoutPanelAll.Controls.Add(this.panelMain, 0, 1);
            this.tableLayoutPanelAll.Dock = DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new Point(0, 0);
            this.tableLayoutPanelAll.Margin = new Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 68F));
            this.tableLayoutPanelAll.Size = new Size(400, 270);
            this.tableLayoutPanelAll.TabIndex = 2;
            // 
            // panelTop
            // 
            this.panelTop.BackgroundImage = Properties.Resources.Spot_Display_Topbg;
            this.panelTop.BackgroundImageLayout = ImageLayout.Center;
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Dock = DockStyle.Fill;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Margin = new Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(400, 36);
            this.panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(99, 19);
            this.lblTitle.TabIndex = 10002;
            this.lblTitle.Text = SR.GetResource("修改胸卡名称");
            this.lblTitle.AccessibleName = "修改胸卡名称";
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
            this.btnClose.Location = new Point(366, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.NotSupportBackgroundImage = null;
            this.btnClose.NotSupportFont = null;
            this.btnClose.NotSupportForeColor = Color.Empty;
            this.btnClose.NotSupportLanClientModel = false;
            this.btnClose.NotSupportOfflineModel = false;
            this.btnClose.NotSupportPartialClientModel = false;
            this.btnClose.Selectable = false;
            this.btnClose.Size = new Size(22, 22);
            this.btnClose.TabIndex = 10001;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.BackgroundImage = Properties.Resources.Spot_Display_BottomBg;
            this.panelBottom.BackgroundImageLayout = ImageLayout.Center;
            this.panelBottom.Controls.Add(this.tableLayoutPanelBottom);
            this.panelBottom.Dock = DockStyle.Fill;
            this.panelBottom.Location = new Point(0, 202);
            this.panelBottom.Margin = new Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(400, 68);
            this.panelBottom.TabIndex = 2;
            // 
            // tableLayoutPanelBottom
            // 
            this.tableLayoutPanelBottom.BackColor = Color.Transparent;
            this.tableLayoutPanelBottom.BorderType = BorderType.Top;
            this.tableLayoutPanelBottom.ColumnCount = 3;
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelBottom.Controls.Add(this.btnSave, 1, 1);
            this.tableLayoutPanelBottom.Dock = DockStyle.Fill;
            this.tableLayoutPanelBottom.Location = new Point(0, 0);
            this.tableLayoutPanelBottom.Name = "tableLayoutPanelBottom";
            this.tableLayoutPanelBottom.RowCount = 3;
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelBottom.Size = new Size(400, 68);
            this.tableLayoutPanelBottom.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = Properties.Resources.bg_btn2;
            this.btnSave.BackgroundImageLayout = ImageLayout.Center;
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btnSave.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnSave.ForeColor = Color.FromArgb(75, 96, 107);
            this.btnSave.Location = new Point(135, 20);
            this.btnSave.Margin = new Padding(0);
            this.btnSave.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            this.btnSave.MouseEnterFont = null;
            this.btnSave.MouseEnterForeColor = Color.White;
            this.btnSave.Name = "btnSave";
            this.btnSave.NotSupportBackgroundImage = null;
            this.btnSave.NotSupportFont = null;
            this.btnSave.NotSupportForeColor = Color.Empty;
            this.btnSave.NotSupportLanClientModel = false;
            this.btnSave.NotSupportOfflineModel = false;
            this.btnSave.NotSupportPartialClientModel = false;
            this.btnSave.Selectable = false;
            this.btnSave.Size = new Size(130, 28);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = SR.GetResource("保存");
            this.btnSave.AccessibleName = "保存";
            this.btnSave.ToolTipText = null;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tbTitle);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 36);
            this.panelMain.Margin = new Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(400, 166);
            this.panelMain.TabIndex = 3;
            // 
            // tbTitle
            // 
            this.tbTitle.BorderStyle = BorderStyle.FixedSingle;
            this.tbTitle.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbTitle.ForeColor = Color.FromArgb(75, 96, 107);
            this.tbTitle.Location = new Point(79, 68);
            this.tbTitle.Margin = new Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.ShowBorder = true;
            this.tbTitle.Size = new Size(291, 26);
            this.tbTitle.TabIndex = 33;
            this.tbTitle.TipColor = Color.FromArgb(157, 172, 180);
            this.tbTitle.TipFont = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbTitle.TipText = SR.GetResource("请输入胸卡名称");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.FromArgb(75, 96, 107);
            this.label2.Location = new Point(31, 71);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(48, 19);
            this.label2.TabIndex = 32;
            this.label2.Text = SR.GetResource("名称：");
            this.label2.AccessibleName = "名称：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.FromArgb(193, 0, 0);
            this.label1.Location = new Point(370, 77);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(11, 12);
            this.label1.TabIndex = 31;
            this.label1.Text = "*";
            // 
            // FrmEditDesignTitle
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 270);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditDesignTitle";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmEditCardStyleFieldContent";
            this.Load += new EventHandler(this.FrmEditCardStyleFieldContent_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.tableLayoutPanelBottom.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
