namespace SignIn.Components.UserRegion.SignInRegion
{
    partial class UcSignInResult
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcSignInResult));
            this.timerWaiting = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panelInvaildSignCode = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.autoDrawBorderTableLayoutPanel1 = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnPrint = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnContinue = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tbFocus = new System.Windows.Forms.TextBox();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.timerAutoPrint = new System.Windows.Forms.Timer(this.components);
            this.timerFoucs = new System.Windows.Forms.Timer(this.components);
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.panelInvaildSignCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.autoDrawBorderTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerWaiting
            // 
            this.timerWaiting.Interval = 1000;
            this.timerWaiting.Tick += new System.EventHandler(this.timerWaiting_Tick);
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.panelTitle, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelContainer, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.autoDrawBorderTableLayoutPanel1, 0, 2);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 3;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 0;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(247, 250, 249);
            this.panelTitle.Controls.Add(this.lblTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(1024, 54);
            this.panelTitle.TabIndex = 4;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.lblTitle.Location = new System.Drawing.Point(18, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(117, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "已有234人签到";
            // 
            // panelContainer
            // 
            this.panelContainer.Controls.Add(this.panelInvaildSignCode);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 54);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(1024, 476);
            this.panelContainer.TabIndex = 5;
            // 
            // panelInvaildSignCode
            // 
            this.panelInvaildSignCode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelInvaildSignCode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelInvaildSignCode.Controls.Add(this.lblMessage);
            this.panelInvaildSignCode.Controls.Add(this.pictureBox1);
            this.panelInvaildSignCode.Location = new System.Drawing.Point(98, 104);
            this.panelInvaildSignCode.Margin = new System.Windows.Forms.Padding(0);
            this.panelInvaildSignCode.Name = "panelInvaildSignCode";
            this.panelInvaildSignCode.Size = new System.Drawing.Size(828, 268);
            this.panelInvaildSignCode.TabIndex = 0;
            this.panelInvaildSignCode.Visible = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(7, 56, 136, 136);
            this.lblMessage.Location = new System.Drawing.Point(293, 113);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(186, 21);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "抱歉，没有找到参会者！";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SignIn.Components.Properties.Resources.SignIn_NotFound;
            this.pictureBox1.Location = new System.Drawing.Point(375, 18);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(73, 73);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // autoDrawBorderTableLayoutPanel1
            // 
            this.autoDrawBorderTableLayoutPanel1.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.autoDrawBorderTableLayoutPanel1.ColumnCount = 5;
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.autoDrawBorderTableLayoutPanel1.Controls.Add(this.btnPrint, 3, 0);
            this.autoDrawBorderTableLayoutPanel1.Controls.Add(this.btnContinue, 1, 0);
            this.autoDrawBorderTableLayoutPanel1.Controls.Add(this.tbFocus, 4, 0);
            this.autoDrawBorderTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoDrawBorderTableLayoutPanel1.Location = new System.Drawing.Point(0, 530);
            this.autoDrawBorderTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.autoDrawBorderTableLayoutPanel1.Name = "autoDrawBorderTableLayoutPanel1";
            this.autoDrawBorderTableLayoutPanel1.RowCount = 1;
            this.autoDrawBorderTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.autoDrawBorderTableLayoutPanel1.Size = new System.Drawing.Size(1024, 74);
            this.autoDrawBorderTableLayoutPanel1.TabIndex = 6;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnPrint.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.FlatAppearance.BorderSize = 0;
            this.btnPrint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.btnPrint.Location = new System.Drawing.Point(577, 23);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrint.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnPrint.MouseEnterFont = null;
            this.btnPrint.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.NotSupportBackgroundImage = null;
            this.btnPrint.NotSupportFont = null;
            this.btnPrint.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnPrint.NotSupportLanClientModel = false;
            this.btnPrint.NotSupportOfflineModel = false;
            this.btnPrint.NotSupportPartialClientModel = false;
            this.btnPrint.Selectable = false;
            this.btnPrint.Size = new System.Drawing.Size(1, 28);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "打印";
            this.btnPrint.ToolTipText = null;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnContinue.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnContinue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnContinue.FlatAppearance.BorderSize = 0;
            this.btnContinue.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnContinue.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinue.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnContinue.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.btnContinue.Location = new System.Drawing.Point(447, 23);
            this.btnContinue.Margin = new System.Windows.Forms.Padding(0);
            this.btnContinue.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnContinue.MouseEnterFont = null;
            this.btnContinue.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.NotSupportBackgroundImage = null;
            this.btnContinue.NotSupportFont = null;
            this.btnContinue.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnContinue.NotSupportLanClientModel = false;
            this.btnContinue.NotSupportOfflineModel = false;
            this.btnContinue.NotSupportPartialClientModel = false;
            this.btnContinue.Selectable = false;
            this.btnContinue.Size = new System.Drawing.Size(130, 28);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "继续签到";
            this.btnContinue.ToolTipText = null;
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // tbFocus
            // 
            this.tbFocus.Location = new System.Drawing.Point(577, 0);
            this.tbFocus.Margin = new System.Windows.Forms.Padding(0);
            this.tbFocus.Name = "tbFocus";
            this.tbFocus.Size = new System.Drawing.Size(1, 21);
            this.tbFocus.TabIndex = 4;
            this.tbFocus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFoucs_KeyDown);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // timerAutoPrint
            // 
            this.timerAutoPrint.Interval = 1000;
            this.timerAutoPrint.Tick += new System.EventHandler(this.timerAutoPrint_Tick);
            // 
            // timerFoucs
            // 
            this.timerFoucs.Interval = 200;
            this.timerFoucs.Tick += new System.EventHandler(this.timerFoucs_Tick);
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.Visible = false;
            // 
            // UcSignInResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcSignInResult";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcSignInResult_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UcSignInResult_KeyDown);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelContainer.ResumeLayout(false);
            this.panelInvaildSignCode.ResumeLayout(false);
            this.panelInvaildSignCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.autoDrawBorderTableLayoutPanel1.ResumeLayout(false);
            this.autoDrawBorderTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.Timer timerWaiting;
        private System.Windows.Forms.Panel panelInvaildSignCode;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.Timer timerAutoPrint;
        private System.Windows.Forms.Timer timerFoucs;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel autoDrawBorderTableLayoutPanel1;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnPrint;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnContinue;
        private System.Windows.Forms.TextBox tbFocus;
    }
}
