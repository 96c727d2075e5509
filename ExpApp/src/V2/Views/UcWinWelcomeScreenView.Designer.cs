using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExpApp.Classes;
using ExpApp.GraphElement;
using ExpApp.V2.Editors;
using SignIn.Framework;

namespace ExpApp.V2.Views {
    public class UcWinWelcomeScreenView : UcWinScreenView {
        protected Button KeyboardSignInButton;
        protected Button ScanQrcodeSignInButton;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        public UcWinWelcomeScreenView(StyleManager manager, IList<string> fields=null)
            : base("WelComeSrc", manager, fields) {
            InitializeComponent();
        }
        protected override void ApplyStyleItems(ScreenStyle style) {
            if (style.StyleItems != null && style.StyleItems.Any()) {
                panelEditorContianer.SuspendLayout();
                panelEditorContianer.Controls.Clear();
                foreach (var geBase in style.StyleItems) {
                    var control = geBase.ConvertToControl(false);
                    if (!panelEditorContianer.Controls.ContainsKey(control.Name)) {
                        // 以下按钮在本UserControl中有特定设置，需保留
                        if (control.Name == "btnJianPan") {
                            KeyboardSignInButton = control as Button;
                            control.Click += _keyboardSignInButton_Click;
                        }
                        else if (control.Name == "btnSaoma")
                        {
                            ScanQrcodeSignInButton = control as Button;
                            control.Click += _scanQrcodeSignInButton_Click;
                        }
                        panelEditorContianer.Controls.Add(control);
                    }
                }
                panelEditorContianer.ResumeLayout(false);
            }
            if (ScanQrcodeSignInButton != null)
                ScanQrcodeSignInButton.Visible = IniHelper.IniReadValueDefault("Setting", "ckbSm", FrmMain.Current.CurrentParameter.ConfigPath).Equals("1");
            if (!FrmMain.Current.CurrentParameter.IsTouch) {
                if (KeyboardSignInButton != null)
                    KeyboardSignInButton.Visible = false;
                if (ScanQrcodeSignInButton != null)
                    ScanQrcodeSignInButton.Visible = false;
            }
        }
        protected void _scanQrcodeSignInButton_Click(object sender, System.EventArgs e) {
            FrmMain.Current.GotoScanQrcodeSignInScreen();
        }
        protected void _keyboardSignInButton_Click(object sender, System.EventArgs e) {
            FrmMain.Current.GotoKeyboardSignInScreen();
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer morements

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
