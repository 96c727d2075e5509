/*
 * Shows the event sign-in report page inside a UcCefBrowser that fills panelWeb. The constructor
 * builds the browser and wires its events. OnLoad then checks for a current event, shows the
 * waiting indicator and starts the load, and either the completion or the error handler hides the
 * indicator again. A finished download asks whether to open the file.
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
using SignIn.Framework.Resource;
using Application = SignIn.Framework.Builtin.Application;

namespace SignIn.Components.V6.Report
{
    public class UcCefSignInReport : UcBase
    {
        private readonly UcCefBrowser _cefBrowser;
        /// <summary>
        /// {0} is Application.EventReportUri and {1} is the current event's id, so base R and id 42
        /// give R/42/signin/report/signinreports.
        /// </summary>
        private const string SignInReportsUrl = "{0}/{1}/signin/report/signinreports";

        public UcCefSignInReport()
        {
            // panelWeb must exist before the browser is added to it, so this call comes first.
            InitializeComponent();

            _cefBrowser = new UcCefBrowser();
            panelWeb.Controls.Add(_cefBrowser);
            _cefBrowser.Dock = DockStyle.Fill;

            _cefBrowser.DownloadFileSuccessed += _cefBrowser_DownloadFileSuccessed;
            _cefBrowser.LoadPageCompleted += _cefBrowser_LoadPageCompleted;
            _cefBrowser.LoadError += _cefBrowser_LoadError;
        }

        /// <summary>
        /// A failed load hides the indicator too, so it does not stay up when the page never
        /// completes.
        /// </summary>
        void _cefBrowser_LoadError(object sender, LoadErrorEventArgs e)
        {
            HideWaiting();
        }

        void _cefBrowser_LoadPageCompleted(object sender, LoadPageCompletedEventArgs e)
        {
            HideWaiting();
        }

        void _cefBrowser_DownloadFileSuccessed(object sender, DownloadFileSuccessedEventArgs e)
        {
            // Only a Yes answer starts the downloaded file; any other answer leaves it unopened.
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

            // With no current event, the waiting indicator is never shown, so nothing waits on a
            // load event.
            if (ApplicationFramework.CurrentEvent == null)
            {
                ShowMessage(SR.GetResource("请先选择一场会议！"), "提示");
                return;
            }
            // Shown only after the event check, so each indicator shown here is cleared by the
            // completion or error handler.
            ShowWaiting();
            var url = string.Format(SignInReportsUrl, Application.EventReportUri, ApplicationFramework.CurrentEvent.EventId);
            // Unlike the SMS/e-mail screen, no cookie or hash is added to this address; it is
            // loaded through LoadPageSSORedirectUrl.
            _cefBrowser.LoadPageSSORedirectUrl(url);
        }
        /// <summary>
        /// Disposing removes this control from its parent and releases the browser inside panelWeb
        /// with it.
        /// </summary>
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        #region 组件设计器生成的代码
        private IContainer components;
        private TableLayoutPanel tableLayoutPanelAll;
        private ToolTip toolTip;
        private Panel panelWeb;

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip, which is released only on an explicit dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The browser sits inside panelWeb, so base.Dispose disposes it along with the other
            // child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out one full-width column whose cell (0,0) holds panelWeb, docked to fill, so the
        /// browser added later covers the whole 1024 by 604 area.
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
            // UcCefSignInReport
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(tableLayoutPanelAll);
            Margin = new Padding(0);
            Name = "UcCefSignInReport";
            Size = new Size(1024, 604);
            tableLayoutPanelAll.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
