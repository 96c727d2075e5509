/*
 * Shows a borderless 480x260 modal prompt about printing when unpaid entries are met, and reports
 * the choice through DialogResult: continue gives OK, skip gives Cancel and the close button gives
 * Abort. The constructor flag, kept in a readonly field, is read in OnLoad to pick either the long
 * message or a short one that is re-centred after sizing. InitializeComponent must run first,
 * since OnLoad works on the label it creates.
 */
using SignIn.Components.BaseControls;
using SignIn.Framework.Resource;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.JoinListRegion.PrintChestCard
{
    public class FrmSpotNotAllowPrintUnpaidJoinTiecketNotify : RoundForm
    {
        private readonly bool _notifyFromSpot;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelUserRegion;
        private Panel panelTop;
        private Panel panelMain;
        private NoFoucsButton btnClose;
        private Label lblTitle;
        private TableLayoutPanel tableLayoutPanel2;
        private MouseEnterStyleExButton btnContinuePrint;
        private MouseEnterStyleExButton btnJumpUnpaidJoin;
        private Label lblMessage;

        public FrmSpotNotAllowPrintUnpaidJoinTiecketNotify(bool notifyFromSpot = true)
        {
            _notifyFromSpot = notifyFromSpot;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblMessage.Text = _notifyFromSpot ? SR.GetResource("当前签到点未开启【允许打印未付款来宾胸卡】，如遇未付款来宾，是否继续打印？") : SR.GetResource("如遇未付款来宾，是否继续打印？");
            if (!_notifyFromSpot)
            {
                // Only the short message auto-sizes. The long one keeps the fixed 401x44 box, so
                // it wraps inside it.
                lblMessage.AutoSize = true;
                // AutoSize must be set first so Width is the shrunken width of the short text. For
                // example, a width of 280 gives X = (480 - 280) / 2 = 100.
                lblMessage.Location = new System.Drawing.Point((Width - lblMessage.Width) / 2, lblMessage.Location.Y);
            }

        }

        private void btnJumpUnpaidJoin_Click(object sender, EventArgs e)
        {
            // Skipping returns Cancel and closing returns Abort, so callers must tell these two
            // results apart.
            DialogResult = DialogResult.Cancel;
        }

        private void btnContinuePrint_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult on a form shown with ShowDialog closes it and returns this
            // value to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Abort;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer table stacks rows of 36, fill and 76 pixels for the title bar, message and
        /// buttons. In the button row, each of the two 50% columns takes (480 - 280) / 2 = 100, so
        /// the 130-wide buttons sit at X 100 and 250 with a 20 gap.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanelUserRegion = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            btnContinuePrint = new MouseEnterStyleExButton();
            btnJumpUnpaidJoin = new MouseEnterStyleExButton();
            panelTop = new Panel();
            lblTitle = new Label();
            btnClose = new NoFoucsButton();
            panelMain = new Panel();
            lblMessage = new Label();
            tableLayoutPanelUserRegion.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            panelTop.SuspendLayout();
            panelMain.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelUserRegion
            // 
            tableLayoutPanelUserRegion.BackColor = Color.Transparent;
            tableLayoutPanelUserRegion.ColumnCount = 1;
            tableLayoutPanelUserRegion.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelUserRegion.Controls.Add(tableLayoutPanel2, 0, 2);
            tableLayoutPanelUserRegion.Controls.Add(panelTop, 0, 0);
            tableLayoutPanelUserRegion.Controls.Add(panelMain, 0, 1);
            tableLayoutPanelUserRegion.Dock = DockStyle.Fill;
            tableLayoutPanelUserRegion.Location = new Point(0, 0);
            tableLayoutPanelUserRegion.Margin = new Padding(0);
            tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            tableLayoutPanelUserRegion.RowCount = 3;
            tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelUserRegion.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            tableLayoutPanelUserRegion.Size = new Size(480, 260);
            tableLayoutPanelUserRegion.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 5;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(btnContinuePrint, 1, 0);
            tableLayoutPanel2.Controls.Add(btnJumpUnpaidJoin, 3, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 184);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new Size(480, 76);
            tableLayoutPanel2.TabIndex = 3;
            // 
            // btnContinuePrint
            // 
            btnContinuePrint.ActionDescription = null;
            btnContinuePrint.ActionName = null;
            btnContinuePrint.BackgroundImage = Properties.Resources.bg_btn2;
            btnContinuePrint.BackgroundImageLayout = ImageLayout.Center;
            btnContinuePrint.Cursor = Cursors.Hand;
            btnContinuePrint.FlatAppearance.BorderSize = 0;
            btnContinuePrint.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnContinuePrint.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnContinuePrint.FlatStyle = FlatStyle.Flat;
            btnContinuePrint.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnContinuePrint.ForeColor = Color.FromArgb(75, 96, 107);
            btnContinuePrint.Location = new Point(100, 0);
            btnContinuePrint.Margin = new Padding(0);
            btnContinuePrint.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            btnContinuePrint.MouseEnterFont = null;
            btnContinuePrint.MouseEnterForeColor = Color.White;
            btnContinuePrint.Name = "btnContinuePrint";
            btnContinuePrint.NotSupportBackgroundImage = null;
            btnContinuePrint.NotSupportFont = null;
            btnContinuePrint.NotSupportForeColor = Color.Empty;
            btnContinuePrint.NotSupportLanClientModel = false;
            btnContinuePrint.NotSupportOfflineModel = false;
            btnContinuePrint.NotSupportPartialClientModel = false;
            btnContinuePrint.Selectable = false;
            btnContinuePrint.Size = new Size(130, 28);
            btnContinuePrint.TabIndex = 1;
            btnContinuePrint.Text = SR.GetResource("继续打印");
            btnContinuePrint.AccessibleName = "继续打印";
            btnContinuePrint.ToolTipText = null;
            btnContinuePrint.UseVisualStyleBackColor = true;
            btnContinuePrint.Click += new EventHandler(btnContinuePrint_Click);
            // 
            // btnJumpUnpaidJoin
            // 
            btnJumpUnpaidJoin.ActionDescription = null;
            btnJumpUnpaidJoin.ActionName = null;
            btnJumpUnpaidJoin.BackgroundImage = Properties.Resources.bg_btn2;
            btnJumpUnpaidJoin.BackgroundImageLayout = ImageLayout.Center;
            btnJumpUnpaidJoin.Cursor = Cursors.Hand;
            btnJumpUnpaidJoin.FlatAppearance.BorderSize = 0;
            btnJumpUnpaidJoin.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnJumpUnpaidJoin.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnJumpUnpaidJoin.FlatStyle = FlatStyle.Flat;
            btnJumpUnpaidJoin.Font = new Font("微软雅黑", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnJumpUnpaidJoin.ForeColor = Color.FromArgb(75, 96, 107);
            btnJumpUnpaidJoin.Location = new Point(250, 0);
            btnJumpUnpaidJoin.Margin = new Padding(0);
            btnJumpUnpaidJoin.MouseEnterBackgroundImage = Properties.Resources.bg_btn2_mouseover;
            btnJumpUnpaidJoin.MouseEnterFont = null;
            btnJumpUnpaidJoin.MouseEnterForeColor = Color.White;
            btnJumpUnpaidJoin.Name = "btnJumpUnpaidJoin";
            btnJumpUnpaidJoin.NotSupportBackgroundImage = null;
            btnJumpUnpaidJoin.NotSupportFont = null;
            btnJumpUnpaidJoin.NotSupportForeColor = Color.Empty;
            btnJumpUnpaidJoin.NotSupportLanClientModel = false;
            btnJumpUnpaidJoin.NotSupportOfflineModel = false;
            btnJumpUnpaidJoin.NotSupportPartialClientModel = false;
            btnJumpUnpaidJoin.Selectable = false;
            btnJumpUnpaidJoin.Size = new Size(130, 28);
            btnJumpUnpaidJoin.TabIndex = 2;
            btnJumpUnpaidJoin.Text = SR.GetResource("跳过未付款");
            btnJumpUnpaidJoin.AccessibleName = "跳过未付款";
            btnJumpUnpaidJoin.ToolTipText = null;
            btnJumpUnpaidJoin.UseVisualStyleBackColor = true;
            btnJumpUnpaidJoin.Click += new EventHandler(btnJumpUnpaidJoin_Click);
            // 
            // panelTop
            // 
            panelTop.BackgroundImage = Properties.Resources.ProgressTop;
            panelTop.BackgroundImageLayout = ImageLayout.Center;
            panelTop.Controls.Add(lblTitle);
            panelTop.Controls.Add(btnClose);
            panelTop.Dock = DockStyle.Fill;
            panelTop.Location = new Point(0, 0);
            panelTop.Margin = new Padding(0);
            panelTop.Name = "panelTop";
            panelTop.Size = new Size(480, 36);
            panelTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblTitle.ForeColor = Color.FromArgb(75, 96, 107);
            lblTitle.Location = new Point(10, 7);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(39, 19);
            lblTitle.TabIndex = 10002;
            lblTitle.Text = SR.GetResource("提示");
            lblTitle.AccessibleName = "提示";
            // 
            // btnClose
            // 
            btnClose.ActionDescription = null;
            btnClose.ActionName = null;
            btnClose.BackColor = Color.Transparent;
            btnClose.BackgroundImage = Properties.Resources.btnClose;
            btnClose.BackgroundImageLayout = ImageLayout.Center;
            btnClose.Cursor = Cursors.Hand;
            btnClose.FlatAppearance.BorderSize = 0;
            btnClose.FlatAppearance.MouseDownBackColor = Color.Gainsboro;
            btnClose.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Location = new Point(446, 7);
            btnClose.Name = "btnClose";
            btnClose.NotSupportBackgroundImage = null;
            btnClose.NotSupportFont = null;
            btnClose.NotSupportForeColor = Color.Empty;
            btnClose.NotSupportLanClientModel = false;
            btnClose.NotSupportOfflineModel = false;
            btnClose.NotSupportPartialClientModel = false;
            btnClose.Selectable = false;
            btnClose.Size = new Size(22, 22);
            btnClose.TabIndex = 10001;
            btnClose.TabStop = false;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // panelMain
            // 
            panelMain.BackColor = Color.White;
            panelMain.Controls.Add(lblMessage);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 36);
            panelMain.Margin = new Padding(0);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(480, 148);
            panelMain.TabIndex = 2;
            // 
            // lblMessage
            // 
            lblMessage.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            lblMessage.ForeColor = Color.FromArgb(75, 96, 107);
            lblMessage.Location = new Point(43, 42);
            lblMessage.Margin = new Padding(0);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(401, 44);
            lblMessage.TabIndex = 5;
            lblMessage.Text = SR.GetResource("当前签到点未开启【允许打印未付款来宾胸卡】，如遇未付款来宾，是否继续打印？");
            lblMessage.AccessibleName = "当前签到点未开启【允许打印未付款来宾胸卡】，如遇未付款来宾，是否继续打印？";
            // 
            // FrmSpotNotAllowPrintUnpaidJoinTiecketNotify
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(480, 260);
            ControlBox = false;
            Controls.Add(tableLayoutPanelUserRegion);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSpotNotAllowPrintUnpaidJoinTiecketNotify";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            TransparencyKey = SystemColors.Control;
            tableLayoutPanelUserRegion.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            panelMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
