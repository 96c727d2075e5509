/*
 * Shows a borderless, taskbar-hidden window whose whole area is a Cef browser, used to preview
 * seat allocation on the last screen the system reports. The constructor builds the browser before
 * the JS proxy that wraps it, and OnLoad sizes the window to that screen before loading a local
 * HTML page tagged with the current event's encoded id. Callers then push a sign-in join record to
 * the page through WaitingSelectSeat.
 */
using SignIn.Cef;
using SignIn.Entity;
using SignIn.Framework;
using System;
using System.IO;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SignInRegion.AllocateSeats
{
    /// <summary>
    /// 座位分配预览窗口（Cef）
    /// </summary>
    public class FrmAllocatedSeatsPreview : Form, ICefWebView
    {
        /// <summary>
        /// cef浏览器
        /// </summary>
        private readonly UcCefBrowser _ucCefBrowser;
        /// <summary>
        /// cef浏览器
        /// </summary>
        public UcCefBrowser CoreBrowser
        {
            get
            {
                return _ucCefBrowser;
            }
        }
        /// <summary>
        /// JS代理
        /// </summary>
        private readonly AllocateSeatsCefJsProxy _cefJsProxy;
        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmAllocatedSeatsPreview()
        {
            // Designer settings (no border, 800x600, centered) are applied first; OnLoad later
            // replaces the location and size.
            InitializeComponent();
            _ucCefBrowser = new UcCefBrowser();
            Controls.Add(_ucCefBrowser);
            _ucCefBrowser.Dock = DockStyle.Fill;
            // The proxy gets the same browser instance that is docked in the form, so script calls
            // reach the visible page.
            _cefJsProxy = new AllocateSeatsCefJsProxy(_ucCefBrowser);
        }
        /// <summary>
        /// OnLoad
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Takes the last entry of Screen.AllScreens; with a single monitor this is that
            // monitor.
            Screen thirdScreen = Screen.AllScreens[Screen.AllScreens.Length - 1];
            //设置窗口出现在副屏幕
            this.Location = new System.Drawing.Point(thirdScreen.Bounds.Location.X, thirdScreen.Bounds.Location.Y);
            // Matching the screen's full bounds lets the borderless window cover the entire
            // screen.
            this.Size = new System.Drawing.Size(thirdScreen.Bounds.Size.Width, thirdScreen.Bounds.Size.Height);
            RefreshWeb();
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshWeb()
        {
            // The page is resolved against the application's base directory, not the current
            // working directory.
            string localPath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, @"htmls\AllocateSeats\demo.html");
            // Appends the encoded event id as the enceventid query parameter, e.g.
            // "...\demo.html?enceventid=<encoded id>"; this needs
            // ApplicationFramework.CurrentEvent to be set.
            localPath = string.Format("{0}?enceventid={1}", localPath, EncHelper.GetEncId(ApplicationFramework.CurrentEvent.EventId));
            _ucCefBrowser.LoadPage(localPath);
        }
        /// <summary>
        /// 等待选择座位
        /// </summary>
        /// <param name="join"></param>
        public void WaitingSelectSeat(CLEventUserJoin join)
        {
            _cefJsProxy.ShowSignInJoin(join);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗口布局
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmAllocateSeats";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmAllocateSeats";
            this.ResumeLayout(false);
        }
    }
}
