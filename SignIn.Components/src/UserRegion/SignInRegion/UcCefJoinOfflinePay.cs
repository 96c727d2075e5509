/*
 * Shows one join record's order-detail web page in an embedded browser and lets the user mark that
 * join as paid offline. The constructor checks its arguments, creates the browser, subscribes to
 * its load events and docks it inside panelTable. OnLoad builds the page URL and starts loading
 * it. The pay button starts hidden, is shown after the page finishes loading, and is hidden again
 * if loading fails. Confirming the pay dialog passes the join id and the entered remark to the
 * presenter.
 */
using SignIn.Cef;
using SignIn.Cef.EventArgs;
using SignIn.Common.Extensions;
using SignIn.Components.BaseControls;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Resource;
using SignIn.Presenters;
using System;
using System.Windows.Forms;

namespace SignIn.Components.UserRegion.SignInRegion
{
    public partial class UcCefJoinOfflinePay : UcBase
    {
        #region 字段

        private readonly UcCefBrowser _cefBrowser;

        private readonly long _joinId;

        private readonly AddOrUpdateEventJoinPresenter _presenter;

        /// <summary>
        /// {0} takes the event base URI and {1} the join id; OnLoad fills both.
        /// </summary>
        private const string OrderDetailUrlFormater = "{0}/OrderSignAssistant/OrderDetailByJoinId/{1}";

        #endregion

        #region 构造函数

        public UcCefJoinOfflinePay(long joinId, AddOrUpdateEventJoinPresenter presenter)
        {
            // Zero and negative ids are rejected here, before any control is built.
            if (joinId <= 0)
            {
                throw new ArgumentNullException("joinId");
            }

            if (presenter == null)
            {
                throw new ArgumentNullException("presenter");
            }

            _presenter = presenter;

            this.InitializeComponent();
            _joinId = joinId;
            _cefBrowser = new UcCefBrowser()
            {
                Dock = DockStyle.Fill
            };
            _cefBrowser.LoadPageCompleted += _cefBrowser_LoadPageCompleted;
            _cefBrowser.LoadError += _cefBrowser_LoadError;
            // This runs after InitializeComponent, because panelTable must already exist to host
            // the browser.
            panelTable.Controls.Add(_cefBrowser);
        }

        void _cefBrowser_LoadError(object sender, LoadErrorEventArgs e)
        {
            // On a failed load the pay button is hidden and an error dialog follows.
            this.SafeRunMethod(() => btnPay.Visible = false);
            ShowError(SR.GetResource("连接失败，请检查网络连接是否正常！"), "错误");
        }

        void _cefBrowser_LoadPageCompleted(object sender, LoadPageCompletedEventArgs e)
        {
            this.SafeRunMethod(() => btnPay.Visible = true);
        }

        #endregion

        #region 窗体事件响应方法

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblNavInfo.Text = string.Format(SR.GetResource("主页 > {0} > 线下付款"), ApplicationFramework.CurrentEvent.Title);
            string url = string.Format(OrderDetailUrlFormater, SignIn.Framework.Builtin.Application.EventUri, _joinId);
            _cefBrowser.LoadPageSSORedirectUrl(url);
        }

        private void btnGoBack_Click(object sender, EventArgs e)
        {
            // Going back disposes this control instead of navigating elsewhere.
            this.Dispose();
        }

        #endregion

        #region 控件事件方法

        private void btnSave_Click(object sender, EventArgs e)
        {
            var frmPayConfirm = new FrmJoinOfflinePayConfirm();
            // Payment is recorded only when the confirm dialog returns OK; any other result leaves
            // the join unchanged.
            if (FrmProgress.ShowAnyForm(this.ParentForm, frmPayConfirm, System.Windows.Forms.DialogResult.None) == System.Windows.Forms.DialogResult.OK)
            {
                _presenter.SetJoinOfflinePayCompleted(_joinId, frmPayConfirm.Remark);
            }
        }

        #endregion
    }
}
