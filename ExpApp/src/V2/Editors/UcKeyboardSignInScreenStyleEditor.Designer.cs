using System.Drawing;
using System.Windows.Forms;
using ExpApp.Classes;
using ExpApp.Properties;
using SignIn.Components.BaseControls;

namespace ExpApp.V2.Editors
{
    public partial class UcKeyboardSignInScreenStyleEditor
    {
        protected System.Windows.Forms.Panel panelNote;
        private System.Windows.Forms.Label lblNoteTitle;
        private System.Windows.Forms.Label labNote;
        protected System.Windows.Forms.Panel panelKeyB;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum7;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum3;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnClose2;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum2;
        public System.Windows.Forms.Label labelCode;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum00;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum1;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnClear;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum6;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum5;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnClose;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum4;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum0;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum9;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnOk;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnNum8;
        private SignIn.Components.BaseControls.MouseEnterStyleExButton btnBack;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMenu;
        private Button btnLightColor;
        private Button btnDefault;
        private Button btnDarkColor;
        private Timer timerHideMenu;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerHideMenu = new System.Windows.Forms.Timer(this.components);
            this.panelNote = new System.Windows.Forms.Panel();
            this.lblNoteTitle = new System.Windows.Forms.Label();
            this.labNote = new System.Windows.Forms.Label();
            this.panelKeyB = new System.Windows.Forms.Panel();
            this.btnNum7 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnNum3 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnClose2 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnNum2 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.labelCode = new System.Windows.Forms.Label();
            this.btnNum00 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnNum1 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnClear = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnNum6 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnNum5 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnClose = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnNum4 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnNum0 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnNum9 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnOk = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnNum8 = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.btnBack = new SignIn.Components.BaseControls.MouseEnterStyleExButton();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tableLayoutPanelMenu = new System.Windows.Forms.TableLayoutPanel();
            this.btnDarkColor = new System.Windows.Forms.Button();
            this.btnLightColor = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.panelNote.SuspendLayout();
            this.panelKeyB.SuspendLayout();
            this.tableLayoutPanelMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLeftShrink
            // 
            this.btnLeftShrink.FlatAppearance.BorderSize = 0;
            this.btnLeftShrink.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLeftShrink.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // panelEditorContianer
            // 
            this.panelEditorContianer.IsReadOnly = false;
            this.panelEditorContianer.Size = new System.Drawing.Size(1920, 1080);
            // 
            // timerHideMenu
            // 
            this.timerHideMenu.Interval = 1000;
            this.timerHideMenu.Tick += new System.EventHandler(this.timerHideMenu_Tick);
            // 
            // panelNote
            // 
            this.panelNote.BackColor = System.Drawing.Color.Transparent;
            this.panelNote.BackgroundImage = ((System.Drawing.Image)(Resources.qdNote));
            this.panelNote.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelNote.Controls.Add(this.lblNoteTitle);
            this.panelNote.Controls.Add(this.labNote);
            this.panelNote.Location = new System.Drawing.Point(416, 280);
            this.panelNote.Name = "panelNote";
            this.panelNote.Size = new System.Drawing.Size(427, 411);
            this.panelNote.TabIndex = 30;
            // 
            // lblNoteTitle
            // 
            this.lblNoteTitle.AutoSize = true;
            this.lblNoteTitle.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.lblNoteTitle.ForeColor = System.Drawing.Color.White;
            this.lblNoteTitle.Location = new System.Drawing.Point(29, 36);
            this.lblNoteTitle.Name = "lblNoteTitle";
            this.lblNoteTitle.Size = new System.Drawing.Size(227, 39);
            this.lblNoteTitle.TabIndex = 28;
            this.lblNoteTitle.Text = "自助签到须知：";
            // 
            // labNote
            // 
            this.labNote.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labNote.BackColor = System.Drawing.Color.Transparent;
            this.labNote.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labNote.ForeColor = System.Drawing.Color.White;
            this.labNote.Location = new System.Drawing.Point(30, 102);
            this.labNote.Name = "labNote";
            this.labNote.Size = new System.Drawing.Size(380, 282);
            this.labNote.TabIndex = 26;
            // 
            // panelKeyB
            // 
            this.panelKeyB.BackColor = System.Drawing.Color.Transparent;
            this.panelKeyB.BackgroundImage = ((System.Drawing.Image)(Resources.keyboardBg1));
            this.panelKeyB.Controls.Add(this.btnNum7);
            this.panelKeyB.Controls.Add(this.btnNum3);
            this.panelKeyB.Controls.Add(this.btnClose2);
            this.panelKeyB.Controls.Add(this.btnNum2);
            this.panelKeyB.Controls.Add(this.labelCode);
            this.panelKeyB.Controls.Add(this.btnNum00);
            this.panelKeyB.Controls.Add(this.btnNum1);
            this.panelKeyB.Controls.Add(this.btnClear);
            this.panelKeyB.Controls.Add(this.btnNum6);
            this.panelKeyB.Controls.Add(this.btnNum5);
            this.panelKeyB.Controls.Add(this.btnClose);
            this.panelKeyB.Controls.Add(this.btnNum4);
            this.panelKeyB.Controls.Add(this.btnNum0);
            this.panelKeyB.Controls.Add(this.btnNum9);
            this.panelKeyB.Controls.Add(this.btnOk);
            this.panelKeyB.Controls.Add(this.btnNum8);
            this.panelKeyB.Controls.Add(this.btnBack);
            this.panelKeyB.Controls.Add(this.lblMessage);
            this.panelKeyB.Location = new System.Drawing.Point(887, 243);
            this.panelKeyB.Name = "panelKeyB";
            this.panelKeyB.Size = new System.Drawing.Size(750, 750);
            this.panelKeyB.TabIndex = 27;
            // 
            // btnNum7
            // 
            this.btnNum7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum7.BackColor = System.Drawing.Color.Transparent;
            this.btnNum7.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum7.FlatAppearance.BorderSize = 0;
            this.btnNum7.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum7.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum7.ForeColor = System.Drawing.Color.White;
            this.btnNum7.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum7.Location = new System.Drawing.Point(58, 459);
            this.btnNum7.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum7.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum7.MouseEnterFont = null;
            this.btnNum7.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.NotSupportBackgroundImage = null;
            this.btnNum7.NotSupportFont = null;
            this.btnNum7.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum7.NotSupportLanClientModel = false;
            this.btnNum7.NotSupportOfflineModel = false;
            this.btnNum7.NotSupportPartialClientModel = false;
            this.btnNum7.Selectable = false;
            this.btnNum7.Size = new System.Drawing.Size(114, 112);
            this.btnNum7.TabIndex = 12;
            this.btnNum7.Tag = "7";
            this.btnNum7.Text = "7";
            this.btnNum7.ToolTipText = null;
            this.btnNum7.UseVisualStyleBackColor = true;
            this.btnNum7.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnNum3
            // 
            this.btnNum3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum3.BackColor = System.Drawing.Color.Transparent;
            this.btnNum3.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum3.FlatAppearance.BorderSize = 0;
            this.btnNum3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum3.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum3.ForeColor = System.Drawing.Color.White;
            this.btnNum3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum3.Location = new System.Drawing.Point(315, 225);
            this.btnNum3.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum3.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum3.MouseEnterFont = null;
            this.btnNum3.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.NotSupportBackgroundImage = null;
            this.btnNum3.NotSupportFont = null;
            this.btnNum3.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum3.NotSupportLanClientModel = false;
            this.btnNum3.NotSupportOfflineModel = false;
            this.btnNum3.NotSupportPartialClientModel = false;
            this.btnNum3.Selectable = false;
            this.btnNum3.Size = new System.Drawing.Size(111, 112);
            this.btnNum3.TabIndex = 3;
            this.btnNum3.Tag = "3";
            this.btnNum3.Text = "3";
            this.btnNum3.ToolTipText = null;
            this.btnNum3.UseVisualStyleBackColor = true;
            this.btnNum3.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnClose2
            // 
            this.btnClose2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose2.BackColor = System.Drawing.Color.Transparent;
            this.btnClose2.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnClose2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose2.FlatAppearance.BorderSize = 0;
            this.btnClose2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose2.Font = new System.Drawing.Font("微软雅黑", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose2.Image = ((System.Drawing.Image)(Resources.btnCloseBg1));
            this.btnClose2.Location = new System.Drawing.Point(61, 579);
            this.btnClose2.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose2.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnClose2.MouseEnterFont = null;
            this.btnClose2.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnClose2.Name = "btnClose2";
            this.btnClose2.NotSupportBackgroundImage = null;
            this.btnClose2.NotSupportFont = null;
            this.btnClose2.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnClose2.NotSupportLanClientModel = false;
            this.btnClose2.NotSupportOfflineModel = false;
            this.btnClose2.NotSupportPartialClientModel = false;
            this.btnClose2.Selectable = false;
            this.btnClose2.Size = new System.Drawing.Size(114, 112);
            this.btnClose2.TabIndex = 20;
            this.btnClose2.Tag = "0";
            this.btnClose2.ToolTipText = null;
            this.btnClose2.UseVisualStyleBackColor = true;
            this.btnClose2.Click += new System.EventHandler(this.btnClose2_Click);
            // 
            // btnNum2
            // 
            this.btnNum2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum2.BackColor = System.Drawing.Color.Transparent;
            this.btnNum2.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum2.FlatAppearance.BorderSize = 0;
            this.btnNum2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum2.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum2.ForeColor = System.Drawing.Color.White;
            this.btnNum2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum2.Location = new System.Drawing.Point(188, 225);
            this.btnNum2.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum2.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum2.MouseEnterFont = null;
            this.btnNum2.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.NotSupportBackgroundImage = null;
            this.btnNum2.NotSupportFont = null;
            this.btnNum2.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum2.NotSupportLanClientModel = false;
            this.btnNum2.NotSupportOfflineModel = false;
            this.btnNum2.NotSupportPartialClientModel = false;
            this.btnNum2.Selectable = false;
            this.btnNum2.Size = new System.Drawing.Size(111, 112);
            this.btnNum2.TabIndex = 5;
            this.btnNum2.Tag = "2";
            this.btnNum2.Text = "2";
            this.btnNum2.ToolTipText = null;
            this.btnNum2.UseVisualStyleBackColor = true;
            this.btnNum2.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.BackColor = System.Drawing.Color.White;
            this.labelCode.Font = new System.Drawing.Font("Verdana", 42F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCode.Location = new System.Drawing.Point(74, 113);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(0, 67);
            this.labelCode.TabIndex = 17;
            // 
            // btnNum00
            // 
            this.btnNum00.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum00.BackColor = System.Drawing.Color.Transparent;
            this.btnNum00.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum00.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum00.FlatAppearance.BorderSize = 0;
            this.btnNum00.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum00.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum00.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum00.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum00.ForeColor = System.Drawing.Color.White;
            this.btnNum00.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum00.Location = new System.Drawing.Point(315, 580);
            this.btnNum00.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum00.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum00.MouseEnterFont = null;
            this.btnNum00.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum00.Name = "btnNum00";
            this.btnNum00.NotSupportBackgroundImage = null;
            this.btnNum00.NotSupportFont = null;
            this.btnNum00.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum00.NotSupportLanClientModel = false;
            this.btnNum00.NotSupportOfflineModel = false;
            this.btnNum00.NotSupportPartialClientModel = false;
            this.btnNum00.Selectable = false;
            this.btnNum00.Size = new System.Drawing.Size(114, 112);
            this.btnNum00.TabIndex = 19;
            this.btnNum00.Tag = "00";
            this.btnNum00.Text = "00";
            this.btnNum00.ToolTipText = null;
            this.btnNum00.UseVisualStyleBackColor = true;
            this.btnNum00.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnNum1
            // 
            this.btnNum1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum1.BackColor = System.Drawing.Color.Transparent;
            this.btnNum1.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum1.FlatAppearance.BorderSize = 0;
            this.btnNum1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum1.Font = new System.Drawing.Font("微软雅黑", 42F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNum1.ForeColor = System.Drawing.Color.White;
            this.btnNum1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum1.Location = new System.Drawing.Point(61, 225);
            this.btnNum1.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum1.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum1.MouseEnterFont = null;
            this.btnNum1.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.NotSupportBackgroundImage = null;
            this.btnNum1.NotSupportFont = null;
            this.btnNum1.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum1.NotSupportLanClientModel = false;
            this.btnNum1.NotSupportOfflineModel = false;
            this.btnNum1.NotSupportPartialClientModel = false;
            this.btnNum1.Selectable = false;
            this.btnNum1.Size = new System.Drawing.Size(111, 112);
            this.btnNum1.TabIndex = 6;
            this.btnNum1.Tag = "1";
            this.btnNum1.Text = "1";
            this.btnNum1.ToolTipText = null;
            this.btnNum1.UseVisualStyleBackColor = false;
            this.btnNum1.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.BackColor = System.Drawing.Color.Transparent;
            this.btnClear.BackgroundImage = ((System.Drawing.Image)(Resources.btn2NumBg1));
            this.btnClear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnClear.ForeColor = System.Drawing.Color.White;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClear.Location = new System.Drawing.Point(447, 347);
            this.btnClear.Margin = new System.Windows.Forms.Padding(0);
            this.btnClear.MouseEnterBackgroundImage = null;
            this.btnClear.MouseEnterFont = null;
            this.btnClear.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnClear.Name = "btnClear";
            this.btnClear.NotSupportBackgroundImage = null;
            this.btnClear.NotSupportFont = null;
            this.btnClear.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnClear.NotSupportLanClientModel = false;
            this.btnClear.NotSupportOfflineModel = false;
            this.btnClear.NotSupportPartialClientModel = false;
            this.btnClear.Selectable = false;
            this.btnClear.Size = new System.Drawing.Size(234, 112);
            this.btnClear.TabIndex = 18;
            this.btnClear.Tag = "";
            this.btnClear.Text = "清除";
            this.btnClear.ToolTipText = null;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnNum6
            // 
            this.btnNum6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum6.BackColor = System.Drawing.Color.Transparent;
            this.btnNum6.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum6.FlatAppearance.BorderSize = 0;
            this.btnNum6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum6.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum6.ForeColor = System.Drawing.Color.White;
            this.btnNum6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum6.Location = new System.Drawing.Point(312, 347);
            this.btnNum6.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum6.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum6.MouseEnterFont = null;
            this.btnNum6.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.NotSupportBackgroundImage = null;
            this.btnNum6.NotSupportFont = null;
            this.btnNum6.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum6.NotSupportLanClientModel = false;
            this.btnNum6.NotSupportOfflineModel = false;
            this.btnNum6.NotSupportPartialClientModel = false;
            this.btnNum6.Selectable = false;
            this.btnNum6.Size = new System.Drawing.Size(114, 112);
            this.btnNum6.TabIndex = 7;
            this.btnNum6.Tag = "6";
            this.btnNum6.Text = "6";
            this.btnNum6.ToolTipText = null;
            this.btnNum6.UseVisualStyleBackColor = true;
            this.btnNum6.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnNum5
            // 
            this.btnNum5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum5.BackColor = System.Drawing.Color.Transparent;
            this.btnNum5.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum5.FlatAppearance.BorderSize = 0;
            this.btnNum5.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum5.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum5.ForeColor = System.Drawing.Color.White;
            this.btnNum5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum5.Location = new System.Drawing.Point(188, 347);
            this.btnNum5.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum5.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum5.MouseEnterFont = null;
            this.btnNum5.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.NotSupportBackgroundImage = null;
            this.btnNum5.NotSupportFont = null;
            this.btnNum5.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum5.NotSupportLanClientModel = false;
            this.btnNum5.NotSupportOfflineModel = false;
            this.btnNum5.NotSupportPartialClientModel = false;
            this.btnNum5.Selectable = false;
            this.btnNum5.Size = new System.Drawing.Size(114, 112);
            this.btnNum5.TabIndex = 8;
            this.btnNum5.Tag = "5";
            this.btnNum5.Text = "5";
            this.btnNum5.ToolTipText = null;
            this.btnNum5.UseVisualStyleBackColor = true;
            this.btnNum5.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClose.Location = new System.Drawing.Point(684, 7);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.MouseEnterBackgroundImage = null;
            this.btnClose.MouseEnterFont = null;
            this.btnClose.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnClose.Name = "btnClose";
            this.btnClose.NotSupportBackgroundImage = null;
            this.btnClose.NotSupportFont = null;
            this.btnClose.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnClose.NotSupportLanClientModel = false;
            this.btnClose.NotSupportOfflineModel = false;
            this.btnClose.NotSupportPartialClientModel = false;
            this.btnClose.Selectable = false;
            this.btnClose.Size = new System.Drawing.Size(54, 53);
            this.btnClose.TabIndex = 16;
            this.btnClose.Tag = "";
            this.btnClose.ToolTipText = null;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose2_Click);
            // 
            // btnNum4
            // 
            this.btnNum4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum4.BackColor = System.Drawing.Color.Transparent;
            this.btnNum4.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum4.FlatAppearance.BorderSize = 0;
            this.btnNum4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum4.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum4.ForeColor = System.Drawing.Color.White;
            this.btnNum4.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum4.Location = new System.Drawing.Point(58, 347);
            this.btnNum4.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum4.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum4.MouseEnterFont = null;
            this.btnNum4.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.NotSupportBackgroundImage = null;
            this.btnNum4.NotSupportFont = null;
            this.btnNum4.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum4.NotSupportLanClientModel = false;
            this.btnNum4.NotSupportOfflineModel = false;
            this.btnNum4.NotSupportPartialClientModel = false;
            this.btnNum4.Selectable = false;
            this.btnNum4.Size = new System.Drawing.Size(114, 112);
            this.btnNum4.TabIndex = 9;
            this.btnNum4.Tag = "4";
            this.btnNum4.Text = "4";
            this.btnNum4.ToolTipText = null;
            this.btnNum4.UseVisualStyleBackColor = true;
            this.btnNum4.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnNum0
            // 
            this.btnNum0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum0.BackColor = System.Drawing.Color.Transparent;
            this.btnNum0.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum0.FlatAppearance.BorderSize = 0;
            this.btnNum0.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum0.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum0.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum0.ForeColor = System.Drawing.Color.White;
            this.btnNum0.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum0.Location = new System.Drawing.Point(188, 580);
            this.btnNum0.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum0.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum0.MouseEnterFont = null;
            this.btnNum0.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.NotSupportBackgroundImage = null;
            this.btnNum0.NotSupportFont = null;
            this.btnNum0.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum0.NotSupportLanClientModel = false;
            this.btnNum0.NotSupportOfflineModel = false;
            this.btnNum0.NotSupportPartialClientModel = false;
            this.btnNum0.Selectable = false;
            this.btnNum0.Size = new System.Drawing.Size(114, 112);
            this.btnNum0.TabIndex = 15;
            this.btnNum0.Tag = "0";
            this.btnNum0.Text = "0";
            this.btnNum0.ToolTipText = null;
            this.btnNum0.UseVisualStyleBackColor = true;
            this.btnNum0.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnNum9
            // 
            this.btnNum9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum9.BackColor = System.Drawing.Color.Transparent;
            this.btnNum9.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum9.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum9.FlatAppearance.BorderSize = 0;
            this.btnNum9.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum9.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum9.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum9.ForeColor = System.Drawing.Color.White;
            this.btnNum9.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum9.Location = new System.Drawing.Point(315, 459);
            this.btnNum9.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum9.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum9.MouseEnterFont = null;
            this.btnNum9.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.NotSupportBackgroundImage = null;
            this.btnNum9.NotSupportFont = null;
            this.btnNum9.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum9.NotSupportLanClientModel = false;
            this.btnNum9.NotSupportOfflineModel = false;
            this.btnNum9.NotSupportPartialClientModel = false;
            this.btnNum9.Selectable = false;
            this.btnNum9.Size = new System.Drawing.Size(114, 112);
            this.btnNum9.TabIndex = 10;
            this.btnNum9.Tag = "9";
            this.btnNum9.Text = "9";
            this.btnNum9.ToolTipText = null;
            this.btnNum9.UseVisualStyleBackColor = true;
            this.btnNum9.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(Resources.btnEnterBg1));
            this.btnOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOk.FlatAppearance.BorderSize = 0;
            this.btnOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOk.Location = new System.Drawing.Point(447, 459);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.MouseEnterBackgroundImage = null;
            this.btnOk.MouseEnterFont = null;
            this.btnOk.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnOk.Name = "btnOk";
            this.btnOk.NotSupportBackgroundImage = null;
            this.btnOk.NotSupportFont = null;
            this.btnOk.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnOk.NotSupportLanClientModel = false;
            this.btnOk.NotSupportOfflineModel = false;
            this.btnOk.NotSupportPartialClientModel = false;
            this.btnOk.Selectable = false;
            this.btnOk.Size = new System.Drawing.Size(234, 233);
            this.btnOk.TabIndex = 14;
            this.btnOk.Tag = "";
            this.btnOk.Text = "确认";
            this.btnOk.ToolTipText = null;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnNum8
            // 
            this.btnNum8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNum8.BackColor = System.Drawing.Color.Transparent;
            this.btnNum8.BackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1));
            this.btnNum8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNum8.FlatAppearance.BorderSize = 0;
            this.btnNum8.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNum8.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNum8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNum8.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnNum8.ForeColor = System.Drawing.Color.White;
            this.btnNum8.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNum8.Location = new System.Drawing.Point(188, 459);
            this.btnNum8.Margin = new System.Windows.Forms.Padding(0);
            this.btnNum8.MouseEnterBackgroundImage = ((System.Drawing.Image)(Resources.btnNumBg1_over));
            this.btnNum8.MouseEnterFont = null;
            this.btnNum8.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.NotSupportBackgroundImage = null;
            this.btnNum8.NotSupportFont = null;
            this.btnNum8.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnNum8.NotSupportLanClientModel = false;
            this.btnNum8.NotSupportOfflineModel = false;
            this.btnNum8.NotSupportPartialClientModel = false;
            this.btnNum8.Selectable = false;
            this.btnNum8.Size = new System.Drawing.Size(114, 112);
            this.btnNum8.TabIndex = 11;
            this.btnNum8.Tag = "8";
            this.btnNum8.Text = "8";
            this.btnNum8.ToolTipText = null;
            this.btnNum8.UseVisualStyleBackColor = true;
            this.btnNum8.Click += new System.EventHandler(this.btnNum1_Click);
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.BackgroundImage = ((System.Drawing.Image)(Resources.btn2NumBg1));
            this.btnBack.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("微软雅黑", 42F);
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBack.Location = new System.Drawing.Point(447, 225);
            this.btnBack.Margin = new System.Windows.Forms.Padding(0);
            this.btnBack.MouseEnterBackgroundImage = null;
            this.btnBack.MouseEnterFont = null;
            this.btnBack.MouseEnterForeColor = System.Drawing.Color.Empty;
            this.btnBack.Name = "btnBack";
            this.btnBack.NotSupportBackgroundImage = null;
            this.btnBack.NotSupportFont = null;
            this.btnBack.NotSupportForeColor = System.Drawing.Color.Empty;
            this.btnBack.NotSupportLanClientModel = false;
            this.btnBack.NotSupportOfflineModel = false;
            this.btnBack.NotSupportPartialClientModel = false;
            this.btnBack.Selectable = false;
            this.btnBack.Size = new System.Drawing.Size(234, 112);
            this.btnBack.TabIndex = 13;
            this.btnBack.Tag = "";
            this.btnBack.Text = "退格";
            this.btnBack.ToolTipText = null;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("微软雅黑", 32F);
            this.lblMessage.ForeColor = System.Drawing.SystemColors.InfoText;
            this.lblMessage.Location = new System.Drawing.Point(55, 40);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 57);
            this.lblMessage.TabIndex = 21;
            // 
            // tableLayoutPanelMenu
            // 
            this.tableLayoutPanelMenu.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanelMenu.ColumnCount = 1;
            this.tableLayoutPanelMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMenu.Controls.Add(this.btnDarkColor, 0, 2);
            this.tableLayoutPanelMenu.Controls.Add(this.btnLightColor, 0, 1);
            this.tableLayoutPanelMenu.Controls.Add(this.btnDefault, 0, 0);
            this.tableLayoutPanelMenu.Location = new System.Drawing.Point(122, 447);
            this.tableLayoutPanelMenu.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMenu.Name = "tableLayoutPanelMenu";
            this.tableLayoutPanelMenu.RowCount = 3;
            this.tableLayoutPanelMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanelMenu.Size = new System.Drawing.Size(102, 150);
            this.tableLayoutPanelMenu.TabIndex = 34;
            this.tableLayoutPanelMenu.Visible = false;
            // 
            // btnDarkColor
            // 
            this.btnDarkColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(252)))));
            this.btnDarkColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDarkColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDarkColor.FlatAppearance.BorderSize = 0;
            this.btnDarkColor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnDarkColor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnDarkColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDarkColor.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDarkColor.Location = new System.Drawing.Point(1, 101);
            this.btnDarkColor.Margin = new System.Windows.Forms.Padding(1);
            this.btnDarkColor.Name = "btnDarkColor";
            this.btnDarkColor.Size = new System.Drawing.Size(100, 48);
            this.btnDarkColor.TabIndex = 2;
            this.btnDarkColor.Text = "深色键盘适用";
            this.btnDarkColor.UseVisualStyleBackColor = false;
            this.btnDarkColor.Click += new System.EventHandler(this.btnDarkColor_Click);
            this.btnDarkColor.MouseEnter += new System.EventHandler(this.btnKeyboardTemplet_MouseEnter);
            this.btnDarkColor.MouseLeave += new System.EventHandler(this.btnKeyboardTemplet_MouseLeave);
            // 
            // btnLightColor
            // 
            this.btnLightColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(252)))));
            this.btnLightColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLightColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLightColor.FlatAppearance.BorderSize = 0;
            this.btnLightColor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnLightColor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnLightColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLightColor.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLightColor.Location = new System.Drawing.Point(1, 51);
            this.btnLightColor.Margin = new System.Windows.Forms.Padding(1);
            this.btnLightColor.Name = "btnLightColor";
            this.btnLightColor.Size = new System.Drawing.Size(100, 48);
            this.btnLightColor.TabIndex = 1;
            this.btnLightColor.Text = "浅色键盘适用";
            this.btnLightColor.UseVisualStyleBackColor = false;
            this.btnLightColor.Click += new System.EventHandler(this.btnLightColor_Click);
            this.btnLightColor.MouseEnter += new System.EventHandler(this.btnKeyboardTemplet_MouseEnter);
            this.btnLightColor.MouseLeave += new System.EventHandler(this.btnKeyboardTemplet_MouseLeave);
            // 
            // btnDefault
            // 
            this.btnDefault.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(246)))), ((int)(((byte)(252)))));
            this.btnDefault.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDefault.FlatAppearance.BorderSize = 0;
            this.btnDefault.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnDefault.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(131)))), ((int)(((byte)(201)))));
            this.btnDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDefault.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDefault.Location = new System.Drawing.Point(1, 1);
            this.btnDefault.Margin = new System.Windows.Forms.Padding(1);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(100, 48);
            this.btnDefault.TabIndex = 0;
            this.btnDefault.Text = "默认键盘";
            this.btnDefault.UseVisualStyleBackColor = false;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            this.btnDefault.MouseEnter += new System.EventHandler(this.btnKeyboardTemplet_MouseEnter);
            this.btnDefault.MouseLeave += new System.EventHandler(this.btnKeyboardTemplet_MouseLeave);
            // 
            // UcKeyboardSignInScreenStyleEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelNote);
            this.Controls.Add(this.panelKeyB);
            this.Controls.Add(this.tableLayoutPanelMenu);
            this.Name = "UcKeyboardSignInScreenStyleEditor";
            this.Size = new System.Drawing.Size(1920, 1080);
            this.Controls.SetChildIndex(this.panelEditorContianer, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanelMenu, 0);
            this.Controls.SetChildIndex(this.btnLeftShrink, 0);
            this.Controls.SetChildIndex(this.panelKeyB, 0);
            this.Controls.SetChildIndex(this.panelNote, 0);
            this.panelNote.ResumeLayout(false);
            this.panelNote.PerformLayout();
            this.panelKeyB.ResumeLayout(false);
            this.panelKeyB.PerformLayout();
            this.tableLayoutPanelMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
