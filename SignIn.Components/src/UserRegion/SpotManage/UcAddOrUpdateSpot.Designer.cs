using SignIn.Common.Enums;
using SignIn.Components.BaseControls;
using SignIn.Components.Properties;
using SignIn.Framework;

namespace SignIn.Components.UserRegion.SpotManage
{
    partial class UcAddOrUpdateSpot
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        System.Drawing.Printing.PrintDocument printDocument;
        System.Windows.Forms.PrintDialog printDialog;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanelAll;
        System.Windows.Forms.Label lblTitle;
        System.Windows.Forms.Panel panelTitle;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
        System.Windows.Forms.Panel panelTopRight;
        BaseControls.MouseEnterStyleExButton btnGoBack;
        System.Windows.Forms.Label lblNavInfo;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanelBackButton;
        BaseControls.AutoDrawBorderPanel panelMain;
        System.Windows.Forms.Label label7;
        System.Windows.Forms.Panel panel5;
        System.Windows.Forms.Panel panelSignInDisplay;
        System.Windows.Forms.Label label8;
        System.Windows.Forms.Panel panelProvideCard;
        System.Windows.Forms.Label lblCardType;
        MouseEnterStyleExLabel lblConfigProvideCardType;
        System.Windows.Forms.Label lblOperationType;
        System.Windows.Forms.Label label9;
        System.Windows.Forms.Panel panel6;
        BaseControls.TipTextBox ttbAddress;
        System.Windows.Forms.Label label5;
        System.Windows.Forms.Panel panel7;
        System.Windows.Forms.Label label11;
        System.Windows.Forms.Label label6;
        System.Windows.Forms.Panel panel4;
        BaseControls.TipTextBox ttbLoginPassword;
        System.Windows.Forms.Label label4;
        BaseControls.AutoDrawBorderPanel panelSplitMain;
        System.Windows.Forms.Panel panelMatchCardInput;
        BaseControls.TipTextBox ttbTitle;
        System.Windows.Forms.Panel panel3;
        System.Windows.Forms.PictureBox pictureBox1;
        BaseControls.TipTextBox ttbLoginId;
        System.Windows.Forms.Label lblMatchCardTitle;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Panel panel2;
        BaseControls.TipTextBox ttbContactPhone;
        System.Windows.Forms.Panel panel1;
        BaseControls.TipTextBox ttbContact;
        System.Windows.Forms.Label label2;
        MouseEnterStyleExLabel btnConfigSignInDisplay;
        System.Windows.Forms.PictureBox picLogin;
        System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        System.Windows.Forms.TableLayoutPanel tablePanelEditor;
        System.Windows.Forms.RichTextBox rtbLeft;
        System.Windows.Forms.RichTextBox rtbRight;
        BaseControls.AutoDrawBorderPanel panelEditorSplit;
        AutoDrawBorderTableLayoutPanel tablePanelBottom;
        MouseEnterStyleExButton btnSaveSpot;
        MouseEnterStyleExButton btnRecycl;
        System.Windows.Forms.Label lblLogPic;
        System.Windows.Forms.ToolTip toolTip1;
        System.Windows.Forms.DateTimePicker dtSignInTime;
        MouseEnterStyleExLabel lblViewCardStyle;
        MouseEnterStyleExLabel lblEditCardStyle;
        System.Windows.Forms.Label label15;
        System.Windows.Forms.Panel panel8;
        MouseEnterStyleExLabel btnConfigShowMessage;
        System.Windows.Forms.CheckBox cbShowNotPayMessage;
        System.Windows.Forms.CheckBox cbShowUserDefineMessage;
        System.Windows.Forms.PictureBox picHelpShowNotPayMessage;
        System.Windows.Forms.PictureBox picHelpShowUserDefineMessage;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcAddOrUpdateSpot));
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.tableLayoutPanelAll = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblNavInfo = new System.Windows.Forms.Label();
            this.panelTopRight = new System.Windows.Forms.Panel();
            this.tableLayoutPanelBackButton = new System.Windows.Forms.TableLayoutPanel();
            this.btnGoBack = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lblLogPic = new System.Windows.Forms.Label();
            this.picLogin = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panelMain = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.btnConfigShowMessage = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.picHelpShowUserDefineMessage = new System.Windows.Forms.PictureBox();
            this.picHelpShowNotPayMessage = new System.Windows.Forms.PictureBox();
            this.cbShowUserDefineMessage = new System.Windows.Forms.CheckBox();
            this.cbShowNotPayMessage = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnConfigSignInDisplay = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.ttbAddress = new SignIn.Components.BaseControls.TipTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panelSignInDisplay = new System.Windows.Forms.Panel();
            this.tablePanelEditor = new System.Windows.Forms.TableLayoutPanel();
            this.rtbLeft = new System.Windows.Forms.RichTextBox();
            this.rtbRight = new System.Windows.Forms.RichTextBox();
            this.panelEditorSplit = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.dtSignInTime = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblEditCardStyle = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.lblViewCardStyle = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.panelProvideCard = new System.Windows.Forms.Panel();
            this.lblCardType = new System.Windows.Forms.Label();
            this.lblConfigProvideCardType = new SignIn.Components.BaseControls.MouseEnterStyleExLabel();
            this.lblOperationType = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ttbLoginPassword = new SignIn.Components.BaseControls.TipTextBox();
            this.panelSplitMain = new SignIn.Components.BaseControls.AutoDrawBorderPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.panelMatchCardInput = new System.Windows.Forms.Panel();
            this.ttbTitle = new SignIn.Components.BaseControls.TipTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ttbLoginId = new SignIn.Components.BaseControls.TipTextBox();
            this.lblMatchCardTitle = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ttbContactPhone = new SignIn.Components.BaseControls.TipTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ttbContact = new SignIn.Components.BaseControls.TipTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tablePanelBottom = new SignIn.Components.BaseControls.AutoDrawBorderTableLayoutPanel();
            this.btnSaveSpot = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnRecycl = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelAll.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelTopRight.SuspendLayout();
            this.tableLayoutPanelBackButton.SuspendLayout();
            this.panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogin)).BeginInit();
            this.panelMain.SuspendLayout();
            this.panel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelpShowUserDefineMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHelpShowNotPayMessage)).BeginInit();
            this.panel6.SuspendLayout();
            this.panelSignInDisplay.SuspendLayout();
            this.tablePanelEditor.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelProvideCard.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelMatchCardInput.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tablePanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // tableLayoutPanelAll
            // 
            this.tableLayoutPanelAll.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelAll.ColumnCount = 1;
            this.tableLayoutPanelAll.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.Controls.Add(this.tableLayoutPanelTop, 0, 0);
            this.tableLayoutPanelAll.Controls.Add(this.panelTitle, 0, 1);
            this.tableLayoutPanelAll.Controls.Add(this.panelMain, 0, 2);
            this.tableLayoutPanelAll.Controls.Add(this.tablePanelBottom, 0, 3);
            this.tableLayoutPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelAll.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            this.tableLayoutPanelAll.RowCount = 4;
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tableLayoutPanelAll.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelAll.Size = new System.Drawing.Size(1024, 604);
            this.tableLayoutPanelAll.TabIndex = 1;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.BackColor = System.Drawing.Color.FromArgb(228, 45, 45);
            this.tableLayoutPanelTop.ColumnCount = 3;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelTop.Controls.Add(this.lblNavInfo, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.panelTopRight, 2, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(1024, 48);
            this.tableLayoutPanelTop.TabIndex = 3;
            // 
            // lblNavInfo
            // 
            this.lblNavInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNavInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblNavInfo.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNavInfo.ForeColor = System.Drawing.Color.White;
            this.lblNavInfo.Location = new System.Drawing.Point(15, 0);
            this.lblNavInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblNavInfo.Name = "lblNavInfo";
            this.lblNavInfo.Size = new System.Drawing.Size(504, 48);
            this.lblNavInfo.TabIndex = 2;
            this.lblNavInfo.Text = "主页 > 中国移动互联网房地产O2O高端总裁会议 > 设置签到点";
            this.lblNavInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTopRight
            // 
            this.panelTopRight.Controls.Add(this.tableLayoutPanelBackButton);
            this.panelTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopRight.Location = new System.Drawing.Point(519, 0);
            this.panelTopRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelTopRight.Name = "panelTopRight";
            this.panelTopRight.Size = new System.Drawing.Size(505, 48);
            this.panelTopRight.TabIndex = 1;
            // 
            // tableLayoutPanelBackButton
            // 
            this.tableLayoutPanelBackButton.ColumnCount = 3;
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelBackButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanelBackButton.Controls.Add(this.btnGoBack, 1, 0);
            this.tableLayoutPanelBackButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelBackButton.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelBackButton.Name = "tableLayoutPanelBackButton";
            this.tableLayoutPanelBackButton.RowCount = 1;
            this.tableLayoutPanelBackButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelBackButton.Size = new System.Drawing.Size(505, 48);
            this.tableLayoutPanelBackButton.TabIndex = 0;
            // 
            // btnGoBack
            // 
            this.btnGoBack.BackgroundImage = global::SignIn.Components.Properties.Resources.back_notext_90x28;
            this.btnGoBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnGoBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGoBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGoBack.FlatAppearance.BorderSize = 0;
            this.btnGoBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoBack.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnGoBack.ForeColor = System.Drawing.Color.White;
            this.btnGoBack.Location = new System.Drawing.Point(382, 0);
            this.btnGoBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnGoBack.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn_mouseover_90x28;
            this.btnGoBack.MouseEnterFont = null;
            this.btnGoBack.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.NotSupportBackgroundImage = null;
            this.btnGoBack.NotSupportFont = null;
            this.btnGoBack.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnGoBack.NotSupportLanClientModel = false;
            this.btnGoBack.NotSupportOfflineModel = false;
            this.btnGoBack.NotSupportPartialClientModel = false;
            this.btnGoBack.Selectable = false;
            this.btnGoBack.Size = new System.Drawing.Size(120, 48);
            this.btnGoBack.TabIndex = 0;
            this.btnGoBack.Text = "返回";
            this.btnGoBack.ToolTipText = null;
            this.btnGoBack.UseVisualStyleBackColor = true;
            this.btnGoBack.Click += new System.EventHandler(this.btnGoBack_Click);
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(247, 250, 249);
            this.panelTitle.Controls.Add(this.lblLogPic);
            this.panelTitle.Controls.Add(this.picLogin);
            this.panelTitle.Controls.Add(this.lblTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitle.Location = new System.Drawing.Point(0, 48);
            this.panelTitle.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(1024, 54);
            this.panelTitle.TabIndex = 1;
            // 
            // lblLogPic
            // 
            this.lblLogPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLogPic.AutoSize = true;
            this.lblLogPic.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLogPic.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.lblLogPic.Location = new System.Drawing.Point(741, 17);
            this.lblLogPic.Name = "lblLogPic";
            this.lblLogPic.Size = new System.Drawing.Size(205, 20);
            this.lblLogPic.TabIndex = 54;
            this.lblLogPic.Text = "点击显示签到点登录信息二维码";
            // 
            // picLogin
            // 
            this.picLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picLogin.Location = new System.Drawing.Point(949, 11);
            this.picLogin.Margin = new System.Windows.Forms.Padding(0);
            this.picLogin.Name = "picLogin";
            this.picLogin.Size = new System.Drawing.Size(35, 35);
            this.picLogin.TabIndex = 42;
            this.picLogin.TabStop = false;
            this.toolTip1.SetToolTip(this.picLogin, "点击显示签到点登录信息二维码");
            this.picLogin.Visible = false;
            this.picLogin.Click += new System.EventHandler(this.picLogin_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.lblTitle.Location = new System.Drawing.Point(18, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(122, 22);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "设置签到点信息";
            // 
            // panelMain
            // 
            this.panelMain.BorderType = SignIn.Common.Enums.BorderType.Top | SignIn.Common.Enums.BorderType.Bottom;
            this.panelMain.Controls.Add(this.btnConfigShowMessage);
            this.panelMain.Controls.Add(this.panel8);
            this.panelMain.Controls.Add(this.label15);
            this.panelMain.Controls.Add(this.btnConfigSignInDisplay);
            this.panelMain.Controls.Add(this.panel6);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.panelSignInDisplay);
            this.panelMain.Controls.Add(this.panel7);
            this.panelMain.Controls.Add(this.label8);
            this.panelMain.Controls.Add(this.label11);
            this.panelMain.Controls.Add(this.panel5);
            this.panelMain.Controls.Add(this.label6);
            this.panelMain.Controls.Add(this.label7);
            this.panelMain.Controls.Add(this.panel4);
            this.panelMain.Controls.Add(this.panelSplitMain);
            this.panelMain.Controls.Add(this.label4);
            this.panelMain.Controls.Add(this.panelMatchCardInput);
            this.panelMain.Controls.Add(this.panel3);
            this.panelMain.Controls.Add(this.lblMatchCardTitle);
            this.panelMain.Controls.Add(this.label3);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.panel2);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.label2);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 102);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1024, 428);
            this.panelMain.TabIndex = 4;
            // 
            // btnConfigShowMessage
            // 
            this.btnConfigShowMessage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnConfigShowMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnConfigShowMessage.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnConfigShowMessage.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.btnConfigShowMessage.Image = global::SignIn.Components.Properties.Resources.Spot_ConfigSignInDisplay;
            this.btnConfigShowMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfigShowMessage.Location = new System.Drawing.Point(934, 306);
            this.btnConfigShowMessage.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfigShowMessage.MouseEnterBackgroundImage = null;
            this.btnConfigShowMessage.MouseEnterFont = null;
            this.btnConfigShowMessage.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnConfigShowMessage.Name = "btnConfigShowMessage";
            this.btnConfigShowMessage.NotSupportBackgroundImage = null;
            this.btnConfigShowMessage.NotSupportFont = null;
            this.btnConfigShowMessage.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.btnConfigShowMessage.NotSupportLanClientModel = true;
            this.btnConfigShowMessage.NotSupportOfflineModel = true;
            this.btnConfigShowMessage.NotSupportPartialClientModel = true;
            this.btnConfigShowMessage.Size = new System.Drawing.Size(53, 19);
            this.btnConfigShowMessage.TabIndex = 44;
            this.btnConfigShowMessage.Text = "设置";
            this.btnConfigShowMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfigShowMessage.ToolTipText = null;
            this.btnConfigShowMessage.Click += new System.EventHandler(this.btnConfigShowMessage_Click);
            // 
            // panel8
            // 
            this.panel8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel8.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_MessageBg;
            this.panel8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel8.Controls.Add(this.picHelpShowUserDefineMessage);
            this.panel8.Controls.Add(this.picHelpShowNotPayMessage);
            this.panel8.Controls.Add(this.cbShowUserDefineMessage);
            this.panel8.Controls.Add(this.cbShowNotPayMessage);
            this.panel8.Location = new System.Drawing.Point(566, 325);
            this.panel8.Margin = new System.Windows.Forms.Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(418, 88);
            this.panel8.TabIndex = 43;
            // 
            // picHelpShowUserDefineMessage
            // 
            this.picHelpShowUserDefineMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picHelpShowUserDefineMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.picHelpShowUserDefineMessage.Image = global::SignIn.Components.Properties.Resources.Spot_MessageHelp;
            this.picHelpShowUserDefineMessage.Location = new System.Drawing.Point(129, 53);
            this.picHelpShowUserDefineMessage.Margin = new System.Windows.Forms.Padding(0);
            this.picHelpShowUserDefineMessage.Name = "picHelpShowUserDefineMessage";
            this.picHelpShowUserDefineMessage.Size = new System.Drawing.Size(15, 15);
            this.picHelpShowUserDefineMessage.TabIndex = 44;
            this.picHelpShowUserDefineMessage.TabStop = false;
            this.toolTip1.SetToolTip(this.picHelpShowUserDefineMessage, "描述：\r\n启用后，每个来宾签到后，都将弹出自定义提示内容。");
            // 
            // picHelpShowNotPayMessage
            // 
            this.picHelpShowNotPayMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picHelpShowNotPayMessage.Cursor = System.Windows.Forms.Cursors.Default;
            this.picHelpShowNotPayMessage.Image = global::SignIn.Components.Properties.Resources.Spot_MessageHelp;
            this.picHelpShowNotPayMessage.Location = new System.Drawing.Point(168, 21);
            this.picHelpShowNotPayMessage.Margin = new System.Windows.Forms.Padding(0);
            this.picHelpShowNotPayMessage.Name = "picHelpShowNotPayMessage";
            this.picHelpShowNotPayMessage.Size = new System.Drawing.Size(15, 15);
            this.picHelpShowNotPayMessage.TabIndex = 43;
            this.picHelpShowNotPayMessage.TabStop = false;
            this.toolTip1.SetToolTip(this.picHelpShowNotPayMessage, "描述：\r\n启用后，当来宾信息【是否支付】为“否”时，将弹出该项提示。");
            // 
            // cbShowUserDefineMessage
            // 
            this.cbShowUserDefineMessage.AutoSize = true;
            this.cbShowUserDefineMessage.Enabled = false;
            this.cbShowUserDefineMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbShowUserDefineMessage.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbShowUserDefineMessage.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.cbShowUserDefineMessage.Location = new System.Drawing.Point(13, 49);
            this.cbShowUserDefineMessage.Margin = new System.Windows.Forms.Padding(0);
            this.cbShowUserDefineMessage.Name = "cbShowUserDefineMessage";
            this.cbShowUserDefineMessage.Size = new System.Drawing.Size(116, 23);
            this.cbShowUserDefineMessage.TabIndex = 29;
            this.cbShowUserDefineMessage.Text = "开启自定义提示";
            this.cbShowUserDefineMessage.UseVisualStyleBackColor = true;
            // 
            // cbShowNotPayMessage
            // 
            this.cbShowNotPayMessage.AutoSize = true;
            this.cbShowNotPayMessage.Enabled = false;
            this.cbShowNotPayMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbShowNotPayMessage.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbShowNotPayMessage.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.cbShowNotPayMessage.Location = new System.Drawing.Point(13, 16);
            this.cbShowNotPayMessage.Margin = new System.Windows.Forms.Padding(0);
            this.cbShowNotPayMessage.Name = "cbShowNotPayMessage";
            this.cbShowNotPayMessage.Size = new System.Drawing.Size(155, 23);
            this.cbShowNotPayMessage.TabIndex = 28;
            this.cbShowNotPayMessage.Text = "开启参会者未支付提示";
            this.cbShowNotPayMessage.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label15.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label15.Location = new System.Drawing.Point(569, 302);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(93, 20);
            this.label15.TabIndex = 42;
            this.label15.Text = "签到后提示语";
            // 
            // btnConfigSignInDisplay
            // 
            this.btnConfigSignInDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnConfigSignInDisplay.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnConfigSignInDisplay.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnConfigSignInDisplay.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.btnConfigSignInDisplay.Image = global::SignIn.Components.Properties.Resources.Spot_ConfigSignInDisplay;
            this.btnConfigSignInDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfigSignInDisplay.Location = new System.Drawing.Point(934, 144);
            this.btnConfigSignInDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.btnConfigSignInDisplay.MouseEnterBackgroundImage = null;
            this.btnConfigSignInDisplay.MouseEnterFont = null;
            this.btnConfigSignInDisplay.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnConfigSignInDisplay.Name = "btnConfigSignInDisplay";
            this.btnConfigSignInDisplay.NotSupportBackgroundImage = null;
            this.btnConfigSignInDisplay.NotSupportFont = null;
            this.btnConfigSignInDisplay.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.btnConfigSignInDisplay.NotSupportLanClientModel = true;
            this.btnConfigSignInDisplay.NotSupportOfflineModel = true;
            this.btnConfigSignInDisplay.NotSupportPartialClientModel = true;
            this.btnConfigSignInDisplay.Size = new System.Drawing.Size(53, 19);
            this.btnConfigSignInDisplay.TabIndex = 41;
            this.btnConfigSignInDisplay.Text = "设置";
            this.btnConfigSignInDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnConfigSignInDisplay.ToolTipText = null;
            this.btnConfigSignInDisplay.Click += new System.EventHandler(this.btnConfigSignInDisplay_Click);
            // 
            // panel6
            // 
            this.panel6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel6.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Input;
            this.panel6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel6.Controls.Add(this.ttbAddress);
            this.panel6.Location = new System.Drawing.Point(118, 313);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(206, 28);
            this.panel6.TabIndex = 40;
            // 
            // ttbAddress
            // 
            this.ttbAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ttbAddress.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbAddress.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.ttbAddress.Location = new System.Drawing.Point(3, 4);
            this.ttbAddress.Margin = new System.Windows.Forms.Padding(0);
            this.ttbAddress.Name = "ttbAddress";
            this.ttbAddress.ShowBorder = false;
            this.ttbAddress.Size = new System.Drawing.Size(200, 19);
            this.ttbAddress.TabIndex = 2;
            this.ttbAddress.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.ttbAddress.TipFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbAddress.TipText = "";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label5.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label5.Location = new System.Drawing.Point(46, 316);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 20);
            this.label5.TabIndex = 39;
            this.label5.Text = "签到地点";
            // 
            // panelSignInDisplay
            // 
            this.panelSignInDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelSignInDisplay.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_OperationBg;
            this.panelSignInDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSignInDisplay.Controls.Add(this.tablePanelEditor);
            this.panelSignInDisplay.Location = new System.Drawing.Point(566, 164);
            this.panelSignInDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.panelSignInDisplay.Name = "panelSignInDisplay";
            this.panelSignInDisplay.Size = new System.Drawing.Size(418, 122);
            this.panelSignInDisplay.TabIndex = 20;
            // 
            // tablePanelEditor
            // 
            this.tablePanelEditor.ColumnCount = 5;
            this.tablePanelEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tablePanelEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tablePanelEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tablePanelEditor.Controls.Add(this.rtbLeft, 1, 1);
            this.tablePanelEditor.Controls.Add(this.rtbRight, 3, 1);
            this.tablePanelEditor.Controls.Add(this.panelEditorSplit, 2, 1);
            this.tablePanelEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelEditor.Location = new System.Drawing.Point(0, 0);
            this.tablePanelEditor.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanelEditor.Name = "tablePanelEditor";
            this.tablePanelEditor.RowCount = 3;
            this.tablePanelEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tablePanelEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanelEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tablePanelEditor.Size = new System.Drawing.Size(418, 122);
            this.tablePanelEditor.TabIndex = 1;
            // 
            // rtbLeft
            // 
            this.rtbLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbLeft.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbLeft.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rtbLeft.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.rtbLeft.Location = new System.Drawing.Point(3, 3);
            this.rtbLeft.Margin = new System.Windows.Forms.Padding(0);
            this.rtbLeft.Name = "rtbLeft";
            this.rtbLeft.Size = new System.Drawing.Size(203, 116);
            this.rtbLeft.TabIndex = 2;
            this.rtbLeft.Text = "";
            this.rtbLeft.TextChanged += new System.EventHandler(this.rtbDisplayInfo_TextChanged);
            // 
            // rtbRight
            // 
            this.rtbRight.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbRight.BackColor = System.Drawing.Color.White;
            this.rtbRight.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbRight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rtbRight.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.rtbRight.Location = new System.Drawing.Point(211, 3);
            this.rtbRight.Margin = new System.Windows.Forms.Padding(0);
            this.rtbRight.Name = "rtbRight";
            this.rtbRight.Size = new System.Drawing.Size(203, 116);
            this.rtbRight.TabIndex = 3;
            this.rtbRight.Text = "";
            this.rtbRight.TextChanged += new System.EventHandler(this.rtbDisplayInfo_TextChanged);
            // 
            // panelEditorSplit
            // 
            this.panelEditorSplit.BackColor = System.Drawing.Color.Transparent;
            this.panelEditorSplit.BorderType = SignIn.Common.Enums.BorderType.Left;
            this.panelEditorSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEditorSplit.Location = new System.Drawing.Point(206, 3);
            this.panelEditorSplit.Margin = new System.Windows.Forms.Padding(0);
            this.panelEditorSplit.Name = "panelEditorSplit";
            this.panelEditorSplit.Size = new System.Drawing.Size(5, 116);
            this.panelEditorSplit.TabIndex = 4;
            // 
            // panel7
            // 
            this.panel7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel7.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Input;
            this.panel7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel7.Controls.Add(this.dtSignInTime);
            this.panel7.Location = new System.Drawing.Point(118, 268);
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(206, 28);
            this.panel7.TabIndex = 38;
            // 
            // dtSignInTime
            // 
            this.dtSignInTime.CalendarForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.dtSignInTime.CalendarTitleForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.dtSignInTime.CustomFormat = "yyyy/MM/dd HH:mm";
            this.dtSignInTime.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dtSignInTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtSignInTime.Location = new System.Drawing.Point(3, 3);
            this.dtSignInTime.Margin = new System.Windows.Forms.Padding(0);
            this.dtSignInTime.Name = "dtSignInTime";
            this.dtSignInTime.Size = new System.Drawing.Size(200, 23);
            this.dtSignInTime.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label8.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label8.Location = new System.Drawing.Point(569, 141);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(107, 20);
            this.label8.TabIndex = 19;
            this.label8.Text = "签到后显示内容";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label11.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label11.Location = new System.Drawing.Point(46, 272);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 20);
            this.label11.TabIndex = 37;
            this.label11.Text = "签到时间";
            // 
            // panel5
            // 
            this.panel5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel5.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_MessageBg;
            this.panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel5.Controls.Add(this.lblEditCardStyle);
            this.panel5.Controls.Add(this.lblViewCardStyle);
            this.panel5.Controls.Add(this.panelProvideCard);
            this.panel5.Location = new System.Drawing.Point(566, 36);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(418, 88);
            this.panel5.TabIndex = 18;
            // 
            // lblEditCardStyle
            // 
            this.lblEditCardStyle.AutoSize = true;
            this.lblEditCardStyle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblEditCardStyle.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblEditCardStyle.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblEditCardStyle.Location = new System.Drawing.Point(108, 67);
            this.lblEditCardStyle.Margin = new System.Windows.Forms.Padding(0);
            this.lblEditCardStyle.MouseEnterBackgroundImage = null;
            this.lblEditCardStyle.MouseEnterFont = null;
            this.lblEditCardStyle.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblEditCardStyle.Name = "lblEditCardStyle";
            this.lblEditCardStyle.NotSupportBackgroundImage = null;
            this.lblEditCardStyle.NotSupportFont = null;
            this.lblEditCardStyle.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.lblEditCardStyle.NotSupportLanClientModel = true;
            this.lblEditCardStyle.NotSupportOfflineModel = true;
            this.lblEditCardStyle.NotSupportPartialClientModel = true;
            this.lblEditCardStyle.Size = new System.Drawing.Size(87, 19);
            this.lblEditCardStyle.TabIndex = 22;
            this.lblEditCardStyle.Text = "修改胸牌样式";
            this.lblEditCardStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEditCardStyle.ToolTipText = null;
            this.lblEditCardStyle.Visible = false;
            this.lblEditCardStyle.Click += new System.EventHandler(this.lblEditCardStyle_Click);
            // 
            // lblViewCardStyle
            // 
            this.lblViewCardStyle.AutoSize = true;
            this.lblViewCardStyle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblViewCardStyle.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblViewCardStyle.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblViewCardStyle.Location = new System.Drawing.Point(10, 67);
            this.lblViewCardStyle.Margin = new System.Windows.Forms.Padding(0);
            this.lblViewCardStyle.MouseEnterBackgroundImage = null;
            this.lblViewCardStyle.MouseEnterFont = null;
            this.lblViewCardStyle.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblViewCardStyle.Name = "lblViewCardStyle";
            this.lblViewCardStyle.NotSupportBackgroundImage = null;
            this.lblViewCardStyle.NotSupportFont = null;
            this.lblViewCardStyle.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.lblViewCardStyle.NotSupportLanClientModel = true;
            this.lblViewCardStyle.NotSupportOfflineModel = true;
            this.lblViewCardStyle.NotSupportPartialClientModel = true;
            this.lblViewCardStyle.Size = new System.Drawing.Size(87, 19);
            this.lblViewCardStyle.TabIndex = 21;
            this.lblViewCardStyle.Text = "查看胸牌样式";
            this.lblViewCardStyle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblViewCardStyle.ToolTipText = null;
            this.lblViewCardStyle.Visible = false;
            this.lblViewCardStyle.Click += new System.EventHandler(this.lblViewCardStyle_Click);
            // 
            // panelProvideCard
            // 
            this.panelProvideCard.Controls.Add(this.lblCardType);
            this.panelProvideCard.Controls.Add(this.lblConfigProvideCardType);
            this.panelProvideCard.Controls.Add(this.lblOperationType);
            this.panelProvideCard.Controls.Add(this.label9);
            this.panelProvideCard.Location = new System.Drawing.Point(10, 10);
            this.panelProvideCard.Margin = new System.Windows.Forms.Padding(0);
            this.panelProvideCard.Name = "panelProvideCard";
            this.panelProvideCard.Size = new System.Drawing.Size(394, 54);
            this.panelProvideCard.TabIndex = 0;
            // 
            // lblCardType
            // 
            this.lblCardType.AutoSize = true;
            this.lblCardType.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblCardType.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.lblCardType.Location = new System.Drawing.Point(0, 21);
            this.lblCardType.Margin = new System.Windows.Forms.Padding(0);
            this.lblCardType.Name = "lblCardType";
            this.lblCardType.Size = new System.Drawing.Size(191, 19);
            this.lblCardType.TabIndex = 21;
            this.lblCardType.Text = "胸牌类型：现场打印二维码胸牌";
            this.lblCardType.Visible = false;
            // 
            // lblConfigProvideCardType
            // 
            this.lblConfigProvideCardType.AutoSize = true;
            this.lblConfigProvideCardType.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblConfigProvideCardType.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblConfigProvideCardType.ForeColor = System.Drawing.Color.FromArgb(193, 0, 0);
            this.lblConfigProvideCardType.Location = new System.Drawing.Point(195, 0);
            this.lblConfigProvideCardType.Margin = new System.Windows.Forms.Padding(0);
            this.lblConfigProvideCardType.MouseEnterBackgroundImage = null;
            this.lblConfigProvideCardType.MouseEnterFont = null;
            this.lblConfigProvideCardType.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.lblConfigProvideCardType.Name = "lblConfigProvideCardType";
            this.lblConfigProvideCardType.NotSupportBackgroundImage = null;
            this.lblConfigProvideCardType.NotSupportFont = null;
            this.lblConfigProvideCardType.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.lblConfigProvideCardType.NotSupportLanClientModel = true;
            this.lblConfigProvideCardType.NotSupportOfflineModel = true;
            this.lblConfigProvideCardType.NotSupportPartialClientModel = true;
            this.lblConfigProvideCardType.Size = new System.Drawing.Size(35, 19);
            this.lblConfigProvideCardType.TabIndex = 20;
            this.lblConfigProvideCardType.Text = "设置";
            this.lblConfigProvideCardType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblConfigProvideCardType.ToolTipText = null;
            this.lblConfigProvideCardType.Click += new System.EventHandler(this.lblConfigProvideCardType_Click);
            // 
            // lblOperationType
            // 
            this.lblOperationType.AutoSize = true;
            this.lblOperationType.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblOperationType.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.lblOperationType.Location = new System.Drawing.Point(106, 0);
            this.lblOperationType.Margin = new System.Windows.Forms.Padding(0);
            this.lblOperationType.Name = "lblOperationType";
            this.lblOperationType.Size = new System.Drawing.Size(74, 19);
            this.lblOperationType.TabIndex = 19;
            this.lblOperationType.Text = "不发放胸牌";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label9.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(113, 19);
            this.label9.TabIndex = 18;
            this.label9.Text = "签到后发放胸牌：";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label6.ForeColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.label6.Location = new System.Drawing.Point(124, 190);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(196, 17);
            this.label6.TabIndex = 36;
            this.label6.Text = "(登录账号用于移动端签到登录使用)";
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label7.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label7.Location = new System.Drawing.Point(569, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 20);
            this.label7.TabIndex = 17;
            this.label7.Text = "签到后操作";
            // 
            // panel4
            // 
            this.panel4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel4.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Input;
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel4.Controls.Add(this.ttbLoginPassword);
            this.panel4.Location = new System.Drawing.Point(118, 223);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(206, 28);
            this.panel4.TabIndex = 35;
            // 
            // ttbLoginPassword
            // 
            this.ttbLoginPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ttbLoginPassword.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbLoginPassword.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.ttbLoginPassword.Location = new System.Drawing.Point(3, 4);
            this.ttbLoginPassword.Margin = new System.Windows.Forms.Padding(0);
            this.ttbLoginPassword.Name = "ttbLoginPassword";
            this.ttbLoginPassword.ShowBorder = false;
            this.ttbLoginPassword.Size = new System.Drawing.Size(200, 19);
            this.ttbLoginPassword.TabIndex = 2;
            this.ttbLoginPassword.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.ttbLoginPassword.TipFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbLoginPassword.TipText = "";
            // 
            // panelSplitMain
            // 
            this.panelSplitMain.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelSplitMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelSplitMain.BorderType = SignIn.Common.Enums.BorderType.Right;
            this.panelSplitMain.Location = new System.Drawing.Point(445, 24);
            this.panelSplitMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelSplitMain.Name = "panelSplitMain";
            this.panelSplitMain.Size = new System.Drawing.Size(1, 357);
            this.panelSplitMain.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label4.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label4.Location = new System.Drawing.Point(46, 226);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 20);
            this.label4.TabIndex = 34;
            this.label4.Text = "登录密码";
            // 
            // panelMatchCardInput
            // 
            this.panelMatchCardInput.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelMatchCardInput.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Input;
            this.panelMatchCardInput.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelMatchCardInput.Controls.Add(this.ttbTitle);
            this.panelMatchCardInput.Location = new System.Drawing.Point(118, 26);
            this.panelMatchCardInput.Margin = new System.Windows.Forms.Padding(0);
            this.panelMatchCardInput.Name = "panelMatchCardInput";
            this.panelMatchCardInput.Size = new System.Drawing.Size(206, 28);
            this.panelMatchCardInput.TabIndex = 27;
            // 
            // ttbTitle
            // 
            this.ttbTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ttbTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbTitle.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.ttbTitle.Location = new System.Drawing.Point(3, 4);
            this.ttbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.ttbTitle.Name = "ttbTitle";
            this.ttbTitle.ShowBorder = false;
            this.ttbTitle.Size = new System.Drawing.Size(200, 19);
            this.ttbTitle.TabIndex = 2;
            this.ttbTitle.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.ttbTitle.TipFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbTitle.TipText = "例如：紫金楼301室";
            // 
            // panel3
            // 
            this.panel3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel3.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Input;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Controls.Add(this.ttbLoginId);
            this.panel3.Location = new System.Drawing.Point(118, 161);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(206, 28);
            this.panel3.TabIndex = 33;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SignIn.Components.Properties.Resources.Spot_Password;
            this.pictureBox1.Location = new System.Drawing.Point(185, 6);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(12, 15);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // ttbLoginId
            // 
            this.ttbLoginId.BackColor = System.Drawing.Color.White;
            this.ttbLoginId.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ttbLoginId.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbLoginId.ForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.ttbLoginId.Location = new System.Drawing.Point(3, 4);
            this.ttbLoginId.Margin = new System.Windows.Forms.Padding(0);
            this.ttbLoginId.Name = "ttbLoginId";
            this.ttbLoginId.ReadOnly = true;
            this.ttbLoginId.ShowBorder = false;
            this.ttbLoginId.Size = new System.Drawing.Size(199, 19);
            this.ttbLoginId.TabIndex = 2;
            this.ttbLoginId.TipColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.ttbLoginId.TipFont = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbLoginId.TipText = "系统自动生成";
            // 
            // lblMatchCardTitle
            // 
            this.lblMatchCardTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblMatchCardTitle.AutoSize = true;
            this.lblMatchCardTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMatchCardTitle.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.lblMatchCardTitle.Location = new System.Drawing.Point(74, 29);
            this.lblMatchCardTitle.Name = "lblMatchCardTitle";
            this.lblMatchCardTitle.Size = new System.Drawing.Size(37, 20);
            this.lblMatchCardTitle.TabIndex = 26;
            this.lblMatchCardTitle.Text = "名称";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label3.Location = new System.Drawing.Point(46, 164);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 20);
            this.label3.TabIndex = 32;
            this.label3.Text = "登录账号";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label1.Location = new System.Drawing.Point(60, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 20);
            this.label1.TabIndex = 28;
            this.label1.Text = "负责人";
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel2.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Input;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel2.Controls.Add(this.ttbContactPhone);
            this.panel2.Location = new System.Drawing.Point(118, 116);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(206, 28);
            this.panel2.TabIndex = 31;
            // 
            // ttbContactPhone
            // 
            this.ttbContactPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ttbContactPhone.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbContactPhone.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.ttbContactPhone.Location = new System.Drawing.Point(3, 4);
            this.ttbContactPhone.Margin = new System.Windows.Forms.Padding(0);
            this.ttbContactPhone.Name = "ttbContactPhone";
            this.ttbContactPhone.ShowBorder = false;
            this.ttbContactPhone.Size = new System.Drawing.Size(200, 19);
            this.ttbContactPhone.TabIndex = 2;
            this.ttbContactPhone.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.ttbContactPhone.TipFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbContactPhone.TipText = "";
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.BackgroundImage = global::SignIn.Components.Properties.Resources.Spot_Input;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panel1.Controls.Add(this.ttbContact);
            this.panel1.Location = new System.Drawing.Point(118, 71);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(206, 28);
            this.panel1.TabIndex = 29;
            // 
            // ttbContact
            // 
            this.ttbContact.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ttbContact.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbContact.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.ttbContact.Location = new System.Drawing.Point(3, 4);
            this.ttbContact.Margin = new System.Windows.Forms.Padding(0);
            this.ttbContact.Name = "ttbContact";
            this.ttbContact.ShowBorder = false;
            this.ttbContact.Size = new System.Drawing.Size(200, 19);
            this.ttbContact.TabIndex = 2;
            this.ttbContact.TipColor = System.Drawing.Color.FromArgb(157, 172, 180);
            this.ttbContact.TipFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ttbContact.TipText = "";
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.label2.Location = new System.Drawing.Point(32, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 30;
            this.label2.Text = "负责人手机";
            // 
            // tablePanelBottom
            // 
            this.tablePanelBottom.BorderType = SignIn.Common.Enums.BorderType.Top;
            this.tablePanelBottom.ColumnCount = 5;
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tablePanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tablePanelBottom.Controls.Add(this.btnSaveSpot, 1, 0);
            this.tablePanelBottom.Controls.Add(this.btnRecycl, 3, 0);
            this.tablePanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanelBottom.Location = new System.Drawing.Point(0, 530);
            this.tablePanelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanelBottom.Name = "tablePanelBottom";
            this.tablePanelBottom.RowCount = 1;
            this.tablePanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tablePanelBottom.Size = new System.Drawing.Size(1024, 74);
            this.tablePanelBottom.TabIndex = 5;
            // 
            // btnSaveSpot
            // 
            this.btnSaveSpot.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnSaveSpot.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnSaveSpot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSaveSpot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveSpot.FlatAppearance.BorderSize = 0;
            this.btnSaveSpot.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSaveSpot.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSaveSpot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveSpot.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnSaveSpot.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.btnSaveSpot.Location = new System.Drawing.Point(372, 23);
            this.btnSaveSpot.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaveSpot.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnSaveSpot.MouseEnterFont = null;
            this.btnSaveSpot.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnSaveSpot.Name = "btnSaveSpot";
            this.btnSaveSpot.NotSupportBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_disable;
            this.btnSaveSpot.NotSupportFont = null;
            this.btnSaveSpot.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.btnSaveSpot.NotSupportLanClientModel = true;
            this.btnSaveSpot.NotSupportOfflineModel = true;
            this.btnSaveSpot.NotSupportPartialClientModel = true;
            this.btnSaveSpot.Selectable = false;
            this.btnSaveSpot.Size = new System.Drawing.Size(130, 28);
            this.btnSaveSpot.TabIndex = 1;
            this.btnSaveSpot.Text = "保存";
            this.btnSaveSpot.ToolTipText = null;
            this.btnSaveSpot.UseVisualStyleBackColor = true;
            this.btnSaveSpot.Click += new System.EventHandler(this.btnSaveSpot_Click);
            // 
            // btnRecycl
            // 
            this.btnRecycl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRecycl.BackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2;
            this.btnRecycl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRecycl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecycl.FlatAppearance.BorderSize = 0;
            this.btnRecycl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRecycl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRecycl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecycl.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnRecycl.ForeColor = System.Drawing.Color.FromArgb(100, 122, 135);
            this.btnRecycl.Location = new System.Drawing.Point(522, 23);
            this.btnRecycl.Margin = new System.Windows.Forms.Padding(0);
            this.btnRecycl.MouseEnterBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_mouseover;
            this.btnRecycl.MouseEnterFont = null;
            this.btnRecycl.MouseEnterForeColor = System.Drawing.Color.White;
            this.btnRecycl.Name = "btnRecycl";
            this.btnRecycl.NotSupportBackgroundImage = global::SignIn.Components.Properties.Resources.bg_btn2_disable;
            this.btnRecycl.NotSupportFont = null;
            this.btnRecycl.NotSupportForeColor = System.Drawing.Color.FromArgb(167, 173, 177);
            this.btnRecycl.NotSupportLanClientModel = true;
            this.btnRecycl.NotSupportOfflineModel = true;
            this.btnRecycl.NotSupportPartialClientModel = true;
            this.btnRecycl.Selectable = false;
            this.btnRecycl.Size = new System.Drawing.Size(130, 28);
            this.btnRecycl.TabIndex = 2;
            this.btnRecycl.Text = "回收";
            this.btnRecycl.ToolTipText = null;
            this.btnRecycl.UseVisualStyleBackColor = true;
            this.btnRecycl.Visible = false;
            this.btnRecycl.Click += new System.EventHandler(this.btnRecycl_Click);
            // 
            // printPreviewDialog
            // 
            this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog.Document = this.printDocument;
            this.printPreviewDialog.Enabled = true;
            this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
            this.printPreviewDialog.Name = "printPreviewDialog";
            this.printPreviewDialog.UseAntiAlias = true;
            this.printPreviewDialog.Visible = false;
            // 
            // UcAddOrUpdateSpot
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanelAll);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcAddOrUpdateSpot";
            this.Size = new System.Drawing.Size(1024, 604);
            this.Load += new System.EventHandler(this.UcAddOrUpdateSpot_Load);
            this.tableLayoutPanelAll.ResumeLayout(false);
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.panelTopRight.ResumeLayout(false);
            this.tableLayoutPanelBackButton.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogin)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHelpShowUserDefineMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHelpShowNotPayMessage)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panelSignInDisplay.ResumeLayout(false);
            this.tablePanelEditor.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panelProvideCard.ResumeLayout(false);
            this.panelProvideCard.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panelMatchCardInput.ResumeLayout(false);
            this.panelMatchCardInput.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tablePanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
