using System;
using System.Linq;
using System.Windows.Forms;
using ExpApp.Classes;
using ExpApp.GraphElement;
using SignIn.Cef;
using SignIn.Common.Extensions;
using SignIn.Framework;
using IniHelper = ExpApp.IniHelper;


namespace ExpApp.V2.Views {
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class UcCefSignInResultScreenView : UcWinSignInResultScreenView {
        private readonly UcCefBrowser _ucCefBrowser;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        public UcCefSignInResultScreenView() {
            InitializeComponent();
        }

        public UcCefSignInResultScreenView(StyleManager manager)
            : base(manager, null) {
            InitializeComponent();
            _ucCefBrowser = new UcCefBrowser();
            _ucCefBrowser.Dock = DockStyle.Fill;
        }

        protected override void ApplyStyleItems(ScreenStyle style) {
            if (style.StyleItems != null && style.StyleItems.Any()) {
                panelEditorContianer.SuspendLayout();
                panelEditorContianer.Controls.Clear();
                foreach (var geBase in style.StyleItems) {
                    var control = geBase.ConvertToControl(false);
                    if (!panelEditorContianer.Controls.ContainsKey(control.Name)) {
                        // 以下按钮在本UserControl中有特定设置，需保留
                        if (control.Name == "btnPrint") {
                            PrintButton = control as Button;
                            panelEditorContianer.Controls.Add(control);
                        }
                        else if (control.Name == "btnSrcWel") {
                            GoBackButton = control as Button;
                            panelEditorContianer.Controls.Add(control);
                        }
                    }
                }
                panelEditorContianer.Controls.Add(_ucCefBrowser);
                panelEditorContianer.ResumeLayout(false);
            }
            else {
                panelEditorContianer.Controls.Add(_ucCefBrowser);
            }
            // 如果上述没有加载成功则创建新按钮
            if (style.StyleItems == null || !style.StyleItems.Exists(t => t.Name == "btnPrint")) {
                // 创建打印按钮
                PrintButton = CreateOpButton("btnPrint", "打印", new System.Drawing.Point(FrmMain.Current.Width - 465, FrmMain.Current.Height - 295)) as Button;
            }
            if (style.StyleItems == null || !style.StyleItems.Exists(t => t.Name == "btnSrcWel")) {
                if (IniHelper.IniReadValueDefault("Setting", "cbKbSignIn", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1") || IniHelper.IniReadValueDefault("Setting", "ckbSm", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1")) {
                    // 创建返回签到页面按钮
                    GoBackButton = CreateOpButton("btnSrcWel", "返回", new System.Drawing.Point(FrmMain.Current.Width - 300, FrmMain.Current.Height - 295)) as Button;
                }
            }
            if (PrintButton != null) {
                PrintButton.Click += _printButton_Click;
            }
            if (GoBackButton != null) {
                GoBackButton.Click += _goBackButton_Click;
            }
        }

        protected override void ApplyScreenBackgroundSetting(ScreenStyle style) {
            base.ApplyScreenBackgroundSetting(style);
            _ucCefBrowser.LoadPage(StyleHtmlFullPath);
        }

        public override void ShowRealInfo(string newText) {
            _ucCefBrowser.BringToFront();
            if (PrintButton != null) {
                PrintButton.BringToFront();
                PrintButton.Visible = newText.Contains("^{IfPrint}~1");
                if (PrintButton.Visible)
                    DoParsePrintInfo(newText);
            }
            if (GoBackButton != null) {
                if (IniHelper.IniReadValueDefault("Setting", "ckbSm", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1") || IniHelper.IniReadValueDefault("Setting", "cbKbSignIn", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1")) {
                    GoBackButton.Visible = true;
                    GoBackButton.BringToFront();
                }
                else {
                    GoBackButton.Visible = false;
                }
            }
            this.SafeRunMethod(StartWaitting);
            ShowRealInfoToCefBrowser(newText, _ucCefBrowser);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // UcCefSignInResultScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcCefSignInResultScreenView";
            this.Size = new System.Drawing.Size(1024, 768);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
