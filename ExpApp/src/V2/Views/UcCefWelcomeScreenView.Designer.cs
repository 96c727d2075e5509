using System;
using System.Linq;
using System.Windows.Forms;
using ExpApp.Classes;
using ExpApp.GraphElement;
using SignIn.Cef;
using SignIn.Framework;
using IniHelper = ExpApp.IniHelper;

namespace ExpApp.V2.Views {
    public class UcCefWelcomeScreenView : UcWinWelcomeScreenView {
        private readonly UcCefBrowser _ucCefBrowser;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        public UcCefWelcomeScreenView(StyleManager manager) : base(manager, null) {
            InitializeComponent();
            _ucCefBrowser = new UcCefBrowser();
            _ucCefBrowser.Dock = DockStyle.Fill;
        }

        protected override void ApplyScreenBackgroundSetting(ScreenStyle style) {
            base.ApplyScreenBackgroundSetting(style);
            _ucCefBrowser.LoadPage(StyleHtmlFullPath);
        }

        protected override void ApplyStyleItems(ScreenStyle style) {
            if (style.StyleItems != null && style.StyleItems.Any()) {
                panelEditorContianer.SuspendLayout();
                panelEditorContianer.Controls.Clear();
                foreach (var geBase in style.StyleItems)
                {
                    var control = geBase.ConvertToControl(false);
                    if (!panelEditorContianer.Controls.ContainsKey(control.Name)) {
                        // 以下按钮在本UserControl中有特定设置，需保留
                        if (control.Name == "btnJianPan")
                        {
                            KeyboardSignInButton = control as Button;
                            panelEditorContianer.Controls.Add(control);
                        }
                        else if (control.Name == "btnSaoma")
                        {
                            ScanQrcodeSignInButton = control as Button;
                            panelEditorContianer.Controls.Add(control);
                        }
                    }
                }
                panelEditorContianer.Controls.Add(_ucCefBrowser);
                _ucCefBrowser.Dock = DockStyle.Fill;
                panelEditorContianer.ResumeLayout(false);
            } else {
                panelEditorContianer.Controls.Add(_ucCefBrowser);
            }
            // 如果上述没有加载成功则创建新按钮
            if (style.StyleItems == null || !style.StyleItems.Exists(t => t.Name == "btnJianPan")) {
                if (IniHelper.IniReadValueDefault("Setting", "cbKbSignIn", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1")) {
                    // 创建签到按钮
                    KeyboardSignInButton = CreateOpButton("btnJianPan", "手动签到", new System.Drawing.Point(200, FrmMain.Current.Height-295)) as Button;
                }
            }
            if (style.StyleItems == null || !style.StyleItems.Exists(t => t.Name == "btnSaoma"))
            {
                if (IniHelper.IniReadValueDefault("Setting", "ckbSm", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1"))
                {
                    // 创建签到按钮
                    ScanQrcodeSignInButton = CreateOpButton("btnSaoma", "扫码签到", new System.Drawing.Point(365, FrmMain.Current.Height - 295)) as Button;
                }
            }
            if (ScanQrcodeSignInButton != null) {
                ScanQrcodeSignInButton.Click += _scanQrcodeSignInButton_Click;
                ScanQrcodeSignInButton.Visible = IniHelper.IniReadValueDefault("Setting", "ckbSm", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1");
            }
            if (KeyboardSignInButton != null) {
                KeyboardSignInButton.Click += _keyboardSignInButton_Click;
                KeyboardSignInButton.Visible = IniHelper.IniReadValueDefault("Setting", "cbKbSignIn", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1");
            }
        }

        public override void ShowRealInfo(string newText) {
            _ucCefBrowser.BringToFront();
            if (KeyboardSignInButton != null)
                KeyboardSignInButton.BringToFront();
            if (ScanQrcodeSignInButton != null)
                ScanQrcodeSignInButton.BringToFront();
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
            // UcCefScreenView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcCefScreenView";
            this.Size = new System.Drawing.Size(1027, 768);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
