/*
 * Shows a fixed-size, topmost window whose client area is filled by an embedded Chromium browser
 * showing a local HTML page; the constructor runs the designer setup before adding the browser.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SignIn.Cef;
using SignIn.Framework.Resource;

namespace SignIn.ExternalScreen
{
    public class FrmVideo : Form
    {
        private readonly UcCefBrowser _cefBrowser;

        public FrmVideo()
        {
            InitializeComponent();

            // Resolving against the application base directory, not the working directory, finds
            // the page however the program is started.
            var htmlPath =
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    @"htmls\html\videoscreen.html");
            _cefBrowser = new UcCefBrowser(htmlPath);
            // Fill docking keeps the browser sized to the 652x490 client area.
            _cefBrowser.Dock = DockStyle.Fill;
            Controls.Add(_cefBrowser);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #region Windows 窗体设计器生成的代码

        private readonly System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The title goes through the resource lookup, while AccessibleName keeps the raw key text.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(652, 490);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmVideo";
            StartPosition = FormStartPosition.CenterScreen;
            Text = SR.GetResource("摄像头");
            AccessibleName = "摄像头";
            TopMost = true;
            ResumeLayout(false);
        }

        #endregion
    }
}
