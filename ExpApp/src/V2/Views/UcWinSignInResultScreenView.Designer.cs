using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ExpApp.Classes;
using ExpApp.GraphElement;
using ExpApp.V2.Editors;
using SignIn.Common.Extensions;
using SignIn.Framework;
using SignIn.Framework.Helper.LanService;
using IniHelper = ExpApp.IniHelper;

namespace ExpApp.V2.Views {
    public class UcWinSignInResultScreenView : UcWinScreenView {
        public UcWinSignInResultScreenView() {
            InitializeComponent();
        }

        public UcWinSignInResultScreenView(StyleManager manager, IList<string> fields = null)
            : base("SignSrc", manager, fields)
        {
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
                        if (control.Name == "btnPrint") {
                            PrintButton = control as Button;
                            control.Click += _printButton_Click;
                        }
                        else if (control.Name == "btnSrcWel") {
                            GoBackButton = control as Button;
                            control.Click += _goBackButton_Click;
                        }
                        panelEditorContianer.Controls.Add(control);
                    }
                }
                panelEditorContianer.ResumeLayout(false);
            }
        }

        public override void ShowRealInfo(string newText) {
            if (PrintButton != null) {
                PrintButton.Visible = newText.Contains("^{IfPrint}~1");
                if (PrintButton.Visible)
                    DoParsePrintInfo(newText);
            }
            base.ShowRealInfo(newText);
            this.SafeRunMethod(StartWaitting);
        }

        protected void _goBackButton_Click(object sender, EventArgs e) {
            StopWaitting();
            GoBack();
        }

        protected void _printButton_Click(object sender, EventArgs e) {
            StopWaitting();
            var ds = new FrmPrintNotice();
            if (ds.ShowDialog(this) == DialogResult.OK)
            {
                DoPrint();
                PrintButton.Visible = false;
                if (GoBackButton != null)
                    GoBackButton.Visible = true;
            }
            StartWaitting();
        }

        protected void DoPrint()
        {
            if (PrintButton != null && PrintButton.Tag != null && PrintButton.Tag is PrintUserInfo)
            {
                var pu = (PrintUserInfo) PrintButton.Tag;
                QDServiceHelper.PushPrintOneUser(pu.EventId, pu.SpotId, pu.JoinId);
            }
        }

        protected void DoParsePrintInfo(string newText) {
            if (PrintButton != null) {
                Button btn = PrintButton;
                long joinId, spotId, eventId;
                if (!string.IsNullOrEmpty(FrmMain.Current.CurrentParameter.EventId) && long.TryParse(FrmMain.Current.CurrentParameter.EventId, out eventId) && eventId>0&& newText.Contains("^{spotId}~")) {
                    var fi = newText.LastIndexOf("^{spotId}~");
                    var se = newText.IndexOf("^", fi + "^{spotId}~".Length);
                    if (se > fi) {
                        var spotIdStr = newText.Substring(fi + "^{spotId}~".Length, se - fi - "^{spotId}~".Length);
                        if (!string.IsNullOrEmpty(spotIdStr) && long.TryParse(spotIdStr, out spotId) && spotId > 0&& newText.Contains("^{joinId}~")) {
                            var jfi = newText.LastIndexOf("^{joinId}~");
                            var joinIdStr = newText.Substring(jfi + "^{joinId}~".Length);
                            if (!string.IsNullOrEmpty(joinIdStr) && long.TryParse(joinIdStr, out joinId) && joinId > 0)
                            {
                                btn.Tag = new PrintUserInfo() {EventId = eventId, SpotId = spotId, JoinId = joinId};
                                return;
                            }
                        }
                    }
                }
                btn.Tag = null;
            }
        }

        public void StartWaitting() {
            if (!timerAutoBack.Enabled) {
                _waittedSeconds = 0;
                timerAutoBack.Enabled = true;
            }
        }

        public void StopWaitting() {
            timerAutoBack.Enabled = false;
            _waittedSeconds = 0;
        }

        private const string GoBackTitle = "返回";
        protected Button PrintButton;
        protected Button GoBackButton;
        private int _waittedSeconds;

        public void GoBack() {
            StopWaitting();

            if (GoBackButton != null) {
                GoBackButton.Text = GoBackTitle;
            }
            Visible = false;
            FrmMain.Current.Goback();
        }

        private void timerAutoBack_Tick(object sender, EventArgs e) {
            _waittedSeconds += 1;
            int timeoutInterval = UcScreenStyleEditor.SafeGetInt(IniHelper.IniReadValueDefault("Setting", "txtYs", FrmMain.Current.CurrentParameter.ConfigPath));
            timeoutInterval = timeoutInterval == 0 ? 8 : timeoutInterval;
            if (timeoutInterval <= _waittedSeconds) {
                GoBack();
            }
            else {
                if (GoBackButton != null) {
                    GoBackButton.Text = string.Format("{0}({1})秒", GoBackTitle, timeoutInterval - _waittedSeconds);
                }
            }
        }

        protected class PrintUserInfo {
            internal long EventId { get; set; }
            internal long SpotId { get; set; }
            internal long JoinId { get; set; }
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer timerAutoBack;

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

        #region Designer morements

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timerAutoBack = new System.Windows.Forms.Timer(this.components);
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
            // 
            // timerAutoBack
            // 
            this.timerAutoBack.Interval = 1000;
            this.timerAutoBack.Tick += new System.EventHandler(this.timerAutoBack_Tick);
            // 
            // UcWinSignInResultScreenView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UcWinSignInResultScreenView";
            this.Controls.SetChildIndex(this.panelEditorContianer, 0);
            this.Controls.SetChildIndex(this.btnLeftShrink, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
