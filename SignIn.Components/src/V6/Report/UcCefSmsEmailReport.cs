/*
 * Shows the page reached through the SSO address's Gotosmslist redirect for the current event,
 * inside a UcCefBrowser that fills panelWeb. The constructor builds the browser and wires its
 * events. OnLoad needs a current event, shows the waiting indicator and loads an address that
 * carries the user's cookies and a hash of the event id. The completion or error handler then
 * hides the indicator, and a finished download asks whether to open the file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SignIn.Cef;
using SignIn.Cef.EventArgs;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Components.UserRegion;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using Application = SignIn.Framework.Builtin.Application;

namespace SignIn.Components.V6.Report
{
    public class UcCefSmsEmailReport : UcBase
    {
        /// <summary>
        /// Created once in the constructor and held by panelWeb, so it is disposed with the other
        /// child controls.
        /// </summary>
        private readonly UcCefBrowser _cefBrowser;

        public UcCefSmsEmailReport()
        {
            InitializeComponent();

            _cefBrowser = new UcCefBrowser();
            panelWeb.Controls.Add(_cefBrowser);
            _cefBrowser.Dock = DockStyle.Fill;

            // These handlers are attached here, before OnLoad starts the load, so even an
            // immediate completion or error hides the waiting indicator.
            _cefBrowser.DownloadFileSuccessed += _cefBrowser_DownloadFileSuccessed;
            _cefBrowser.LoadPageCompleted += _cefBrowser_LoadPageCompleted;
            _cefBrowser.LoadError += _cefBrowser_LoadError;
        }

        /// <summary>
        /// A failed load must also hide the indicator, or it stays up.
        /// </summary>
        void _cefBrowser_LoadError(object sender, LoadErrorEventArgs e)
        {
            HideWaiting();
        }

        /// <summary>
        /// Clears the indicator that OnLoad showed once the page finishes.
        /// </summary>
        void _cefBrowser_LoadPageCompleted(object sender, LoadPageCompletedEventArgs e)
        {
            HideWaiting();
        }

        void _cefBrowser_DownloadFileSuccessed(object sender, DownloadFileSuccessedEventArgs e)
        {
            // Only a Yes answer starts the downloaded file; No leaves it unopened.
            this.SafeRunMethod(() =>
            {
                if (ShowQuestion(SR.GetResource("文件下载成功！是否打开文件？"), "提示") == DialogResult.Yes)
                {
                    Process.Start(e.FileName);
                }
            });
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without a current event no address can be built. Returning before ShowWaiting leaves
            // no indicator that nothing would hide.
            if (ApplicationFramework.CurrentEvent == null)
            {
                ShowMessage(SR.GetResource("请先选择一场会议！"), "提示");
                return;
            }
            ShowWaiting();
            // The placeholders are used out of order, and {3}, Application.SsoUri, leads the
            // address. With SsoUri S and event id 42 this gives
            // S/42/Redirect/Gotosmslist?cookie=<current user's cookies>&eventIdEnc=<MD5 of
            // "eventId_42">.
            var url = string.Format("{3}/{0}/Redirect/Gotosmslist?cookie={1}&eventIdEnc={2}",
                ApplicationFramework.CurrentEvent.EventId,
                HttpHelper.GetUserCookies(ApplicationFramework.CurrentUser.UserId),
                Security.GetMd5("eventId_" + ApplicationFramework.CurrentEvent.EventId),
                Application.SsoUri);
            // Plain LoadPage is used here, with the cookie and hash already in the query string.
            _cefBrowser.LoadPage(url);
        }

        #region 组件设计器生成的代码
        private IContainer components;
        private TableLayoutPanel tableLayoutPanelAll;
        private ToolTip toolTip;
        private Panel panelWeb;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns toolTip, and base.Dispose then releases the child controls, the
                // browser among them.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one full-width column whose cell (0,0) holds panelWeb, docked to fill, so the
        /// browser added later covers the whole 1024 by 604 control.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanelAll = new TableLayoutPanel();
            panelWeb = new Panel();
            toolTip = new ToolTip(components);
            tableLayoutPanelAll.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelAll
            // 
            tableLayoutPanelAll.ColumnCount = 1;
            tableLayoutPanelAll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelAll.Controls.Add(panelWeb, 0, 0);
            tableLayoutPanelAll.Dock = DockStyle.Fill;
            tableLayoutPanelAll.Location = new Point(0, 0);
            tableLayoutPanelAll.Margin = new Padding(0);
            tableLayoutPanelAll.Name = "tableLayoutPanelAll";
            tableLayoutPanelAll.RowCount = 1;
            tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelAll.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelAll.Size = new Size(1024, 604);
            tableLayoutPanelAll.TabIndex = 2;
            // 
            // panelWeb
            // 
            panelWeb.Dock = DockStyle.Fill;
            panelWeb.Location = new Point(0, 0);
            panelWeb.Margin = new Padding(0);
            panelWeb.Name = "panelWeb";
            panelWeb.Size = new Size(1024, 604);
            panelWeb.TabIndex = 2;
            // 
            // UcCefSmsEmailReport
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(tableLayoutPanelAll);
            Margin = new Padding(0);
            Name = "UcCefSmsEmailReport";
            Size = new Size(1024, 604);
            tableLayoutPanelAll.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
