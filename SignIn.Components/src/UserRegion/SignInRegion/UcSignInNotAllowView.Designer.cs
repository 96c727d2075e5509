namespace SignIn.Components.UserRegion.SignInRegion
{
    partial class UcSignInNotAllowView
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerWaiting = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelJoinInfo = new System.Windows.Forms.Panel();
            this.tablePanelDetail = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.panelLeftDetail = new System.Windows.Forms.Panel();
            this.panelRightDetail = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.panelSplit = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.autoDrawBorderTableLayoutPanel1 = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnContinue = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.tbFocus = new System.Windows.Forms.TextBox();
            this.timerFoucs = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelAll.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.panelJoinInfo.SuspendLayout();
            this.tablePanelDetail.SuspendLayout();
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
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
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
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.lblTitle.Location = new System.Drawing.Point(18, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(117, 21);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = SignIn.Framework.Resource.SR.GetResource("已有234人签到");
            this.lblTitle.AccessibleName = "已有234人签到";
            // 
            // panelContainer
            // 
            this.panelContainer.Controls.Add(this.label1);
            this.panelContainer.Controls.Add(this.panelJoinInfo);
            this.panelContainer.Controls.Add(this.lblMessage);
            this.panelContainer.Controls.Add(this.pictureBox1);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 54);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(1024, 476);
            this.panelContainer.TabIndex = 5;
            this.panelContainer.SizeChanged += new System.EventHandler(this.panelContainer_SizeChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.label1.Location = new System.Drawing.Point(15, 188);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 21);
            this.label1.TabIndex = 5;
            this.label1.Text = SignIn.Framework.Resource.SR.GetResource("嘉宾相关信息");
            this.label1.AccessibleName = "嘉宾相关信息";
            // 
            // panelJoinInfo
            // 
            this.panelJoinInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelJoinInfo.Controls.Add(this.tablePanelDetail);
            this.panelJoinInfo.Location = new System.Drawing.Point(20, 214);
            this.panelJoinInfo.Margin = new System.Windows.Forms.Padding(0);
            this.panelJoinInfo.Name = "panelJoinInfo";
            this.panelJoinInfo.Size = new System.Drawing.Size(984, 200);
            this.panelJoinInfo.TabIndex = 4;
            // 
            // tablePanelDetail
            // 
            this.tablePanelDetail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tablePanelDetail.ColumnCount = 3;
            this.tablePanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tablePanelDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelDetail.Controls.Add(this.panelLeftDetail, 0, 1);
            this.tablePanelDetail.Controls.Add(this.panelRightDetail, 2, 1);
            this.tablePanelDetail.Controls.Add(this.panelSplit, 1, 1);
            this.tablePanelDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelDetail.Location = new System.Drawing.Point(0, 0);
            this.tablePanelDetail.Margin = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.tablePanelDetail.Name = "tablePanelDetail";
            this.tablePanelDetail.RowCount = 3;
            this.tablePanelDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tablePanelDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanelDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelDetail.Size = new System.Drawing.Size(984, 200);
            this.tablePanelDetail.TabIndex = 7;
            // 
            // panelLeftDetail
            // 
            this.panelLeftDetail.AutoScroll = true;
            this.panelLeftDetail.BackColor = System.Drawing.Color.Transparent;
            this.panelLeftDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeftDetail.Location = new System.Drawing.Point(0, 18);
            this.panelLeftDetail.Margin = new System.Windows.Forms.Padding(0);
            this.panelLeftDetail.Name = "panelLeftDetail";
            this.panelLeftDetail.Size = new System.Drawing.Size(477, 162);
            this.panelLeftDetail.TabIndex = 0;
            // 
            // panelRightDetail
            // 
            this.panelRightDetail.AutoScroll = true;
            this.panelRightDetail.BackColor = System.Drawing.Color.Transparent;
            this.panelRightDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRightDetail.Location = new System.Drawing.Point(507, 18);
            this.panelRightDetail.Margin = new System.Windows.Forms.Padding(0);
            this.panelRightDetail.Name = "panelRightDetail";
            this.panelRightDetail.Size = new System.Drawing.Size(477, 162);
            this.panelRightDetail.TabIndex = 1;
            // 
            // panelSplit
            // 
            this.panelSplit.BackColor = System.Drawing.Color.Transparent;
            this.panelSplit.BorderType = SignIn.Common.Enums.BorderType.Left;
            this.panelSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSplit.Location = new System.Drawing.Point(492, 18);
            this.panelSplit.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.panelSplit.Name = "panelSplit";
            this.panelSplit.Size = new System.Drawing.Size(15, 162);
            this.panelSplit.TabIndex = 2;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMessage.ForeColor = System.Type.GetType("Mono.Runtime") == null ? System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(56)))), ((int)(((byte)(136)))), ((int)(((byte)(136))))) : System.Drawing.Color.FromArgb(56, 136, 136);
            this.lblMessage.Location = new System.Drawing.Point(372, 148);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(280, 24);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = SignIn.Framework.Resource.SR.GetResource("您不在当前签到点的允许名单里！");
            this.lblMessage.AccessibleName = "您不在当前签到点的允许名单里！";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = SignIn.Components.Properties.Resources.Icon_signin_notallow;
            this.pictureBox1.Location = new System.Drawing.Point(477, 60);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(70, 70);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // autoDrawBorderTableLayoutPanel1
            // 
            this.autoDrawBorderTableLayoutPanel1.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.autoDrawBorderTableLayoutPanel1.ColumnCount = 3;
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.autoDrawBorderTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.autoDrawBorderTableLayoutPanel1.Controls.Add(this.btnContinue, 1, 0);
            this.autoDrawBorderTableLayoutPanel1.Controls.Add(this.tbFocus, 2, 0);
            this.autoDrawBorderTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoDrawBorderTableLayoutPanel1.Location = new System.Drawing.Point(0, 530);
            this.autoDrawBorderTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.autoDrawBorderTableLayoutPanel1.Name = "autoDrawBorderTableLayoutPanel1";
            this.autoDrawBorderTableLayoutPanel1.RowCount = 1;
            this.autoDrawBorderTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.autoDrawBorderTableLayoutPanel1.Size = new System.Drawing.Size(1024, 74);
            this.autoDrawBorderTableLayoutPanel1.TabIndex = 6;
            // 
            // btnContinue
            // 
            this.btnContinue.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnContinue.BackgroundImage = SignIn.Components.Properties.Resources.bg_btn2;
            this.btnContinue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnContinue.FlatAppearance.BorderSize = 0;
            this.btnContinue.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnContinue.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinue.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnContinue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(96)))), ((int)(((byte)(107)))));
            this.btnContinue.Location = new System.Drawing.Point(447, 23);
            this.btnContinue.Margin = new System.Windows.Forms.Padding(0);
            this.btnContinue.MouseEnterBackgroundImage = SignIn.Components.Properties.Resources.bg_btn2_mouseover;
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
            this.btnContinue.Text = SignIn.Framework.Resource.SR.GetResource("继续签到");
            this.btnContinue.AccessibleName = "继续签到";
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
            // timerFoucs
            // 
            this.timerFoucs.Interval = 200;
            this.timerFoucs.Tick += new System.EventHandler(this.timerFoucs_Tick);
            // 
            // UcSignInNotAllowView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcSignInNotAllowView";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcSignInResult_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UcSignInResult_KeyDown);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelContainer.ResumeLayout(false);
            this.panelContainer.PerformLayout();
            this.panelJoinInfo.ResumeLayout(false);
            this.tablePanelDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.autoDrawBorderTableLayoutPanel1.ResumeLayout(false);
            this.autoDrawBorderTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.Timer timerWaiting;
        private System.Windows.Forms.Timer timerFoucs;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel autoDrawBorderTableLayoutPanel1;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnContinue;
        private System.Windows.Forms.TextBox tbFocus;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelJoinInfo;
        private SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel tablePanelDetail;
        private System.Windows.Forms.Panel panelLeftDetail;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelRightDetail;
        private SignIn.Components.BaseControls.AutoDrawBorderPanel panelSplit;
        private System.Windows.Forms.Label label1;
    }
}
