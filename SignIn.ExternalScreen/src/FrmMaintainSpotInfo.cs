/*
 * Lets the user pick which sign-in spot of an event is active and whether it is linked to a WeChat
 * sign-in, then saves that choice in the background. On load a worker fetches the non-recycled
 * spots and the event's WeChat sign-ins and binds both combo boxes, each headed by a placeholder
 * with id -1. Picking a spot syncs the WeChat checkbox and list to that spot's stored binding.
 * Ticking the checkbox when no WeChat sign-ins exist offers to create one through a second worker.
 * Confirm builds a BindInfo and hands it to a third worker, which switches the active spot and/or
 * saves the binding, closing with OK on success.
 */
using SignIn.Entity;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SignIn.ExternalScreen
{
    public partial class FrmMaintainSpotInfo : Form
    {
        /// <summary>
        /// Required by the constructor; its EventId scopes every service call made here.
        /// </summary>
        private readonly CLEvent _currentEvent = null;
        /// <summary>
        /// May be null; then the placeholder is selected on load, and confirming any real spot
        /// counts as a switch.
        /// </summary>
        private readonly CLSpot _activedSpot = null;
        /// <summary>
        /// Filled by the load worker off the UI thread and read only after the matching
        /// RunWorkerCompleted, when binding runs.
        /// </summary>
        private readonly System.Collections.Generic.List<CLSpot> _spots = new System.Collections.Generic.List<CLSpot>();
        /// <summary>
        /// Filled on load and replaced entirely after a create. An empty list is what triggers the
        /// create prompt.
        /// </summary>
        private readonly System.Collections.Generic.List<WxSignInSpot> _wxSpots = new System.Collections.Generic.List<WxSignInSpot>();
        private readonly BackgroundWorker _loadSpotWorker = new BackgroundWorker() { WorkerReportsProgress = true };
        private readonly BackgroundWorker _createWxSignInWorker = new BackgroundWorker() { WorkerReportsProgress = true };
        private readonly BackgroundWorker _doSaveWorker = new BackgroundWorker() { WorkerReportsProgress = true };
        /// <summary>
        /// Title saved before a worker starts, because progress messages overwrite lblTitle; each
        /// completed handler puts it back.
        /// </summary>
        private string _oldTitle;

        public FrmMaintainSpotInfo(CLEvent currentEvent, CLSpot activedSpot)
        {
            if (currentEvent == null)
            {
                throw new ArgumentNullException("currentEvent");
            }

            _currentEvent = currentEvent;
            _activedSpot = activedSpot;

            // Handlers are attached after InitializeComponent. All three workers share one
            // ProgressChanged handler, so status text goes to the title the same way.
            InitializeComponent();

            _doSaveWorker.DoWork += _doSaveWorker_DoWork;
            _doSaveWorker.ProgressChanged += _loadSpotWorker_ProgressChanged;
            _doSaveWorker.RunWorkerCompleted += _doSaveWorker_RunWorkerCompleted;
            
            _loadSpotWorker.DoWork += _loadSpotWorker_DoWork;
            _loadSpotWorker.RunWorkerCompleted += _loadSpotWorker_RunWorkerCompleted;
            _loadSpotWorker.ProgressChanged += _loadSpotWorker_ProgressChanged;

            _createWxSignInWorker.DoWork += _createWxSignInWorker_DoWork;
            _createWxSignInWorker.ProgressChanged += _loadSpotWorker_ProgressChanged;
            _createWxSignInWorker.RunWorkerCompleted += _createWxSignInWorker_RunWorkerCompleted;
        }

        private void FrmMaintainSpotInfo_Load(object sender, EventArgs e)
        {
            // Disables the whole form until the completed handler re-enables it, so no combo box
            // is used before it has data.
            if (!this._loadSpotWorker.IsBusy)
            {
                _oldTitle = this.lblTitle.Text;
                this.Enabled = false;
                this._loadSpotWorker.RunWorkerAsync();
            }
        }

        void _loadSpotWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread because each worker is started from it; UserState is always
            // the status string passed to ReportProgress.
            lblTitle.Text = e.UserState.ToString();
        }

        void _loadSpotWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                _loadSpotWorker.ReportProgress(50, SignIn.Framework.Resource.SR.GetResource("正在加载签到点信息..."));
                // Recycled spots are dropped here, so they never appear in the list.
                var lstSpot = SignInHandler.DefaultSignInHandler.Instance.RefreshSpots().Where(t => !t.IsRecycled).ToList();
                _spots.AddRange(lstSpot);

                _loadSpotWorker.ReportProgress(80, SignIn.Framework.Resource.SR.GetResource("正在加载微信签到信息..."));
                var lstWxSignInSpot = QDServiceHelper.GetWxSignInSpots(_currentEvent.EventId);
                _wxSpots.AddRange(lstWxSignInSpot);
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
                // Exceptions are returned through e.Result, not rethrown; the completed handler
                // tests for an Exception there.
                e.Result = ex;
            }
        }

        void _loadSpotWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null && e.Result is Exception)
            {
                MessageBox.Show(Framework.Resource.SR.GetResource("加载数据出错：") + ((Exception)e.Result).Message);
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            // Binding still runs after an error, so each box holds at least its placeholder and
            // SelectedIndex 0 below is always valid.
            this.BindSpots();
            BindWxSpots();

            if (_activedSpot != null)
            {
                // Matched against ValueMember SpotId set in BindSpots.
                cbSpots.SelectedValue = _activedSpot.SpotId;
            }
            else
            {
                cbSpots.SelectedIndex = 0;
            }
            this.lblTitle.Text = _oldTitle;
            this.Enabled = true;
        }

        private void BindSpots()
        {
            // Copies first, so the placeholder never enters _spots itself.
            var lst = _spots.ToList();
            // SpotId -1 marks "nothing chosen": later checks reject it through SpotId > 0 or
            // SelectedIndex > 0.
            lst.Insert(0, new CLSpot { SpotId = -1, Title = " 请选择签到点" });
            this.cbSpots.DisplayMember = "Title";
            this.cbSpots.ValueMember = "SpotId";
            this.cbSpots.DataSource = lst;
        }

        private void BindWxSpots()
        {
            var lst = _wxSpots.ToList();
            // WXSignId -1 placeholder; btnEnter_Click rejects any WXSignId <= 0.
            lst.Insert(0, new WxSignInSpot { Title = " 请选择微信签到点", WXSignId = -1 });
            this.cbWxSignIn.DisplayMember = "Title";
            this.cbWxSignIn.ValueMember = "WXSignId";
            this.cbWxSignIn.DataSource = lst;
        }
        /// <summary>
        /// 重绘大小
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Reapplied on every resize, including the 320/400 height switch in
            // ShowOrHideWxSpotList, so the rounded shape follows the new size.
            Framework.Helper.UIHelper.SetRoundRegion(this);
        }

        private void panelMain_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1 px light-gray line on the panel's top edge to separate it from the title
            // row.
            Framework.Helper.UIHelper.DrawTopBorder(panelSpot, Color.LightGray, 1, ButtonBorderStyle.Solid);
        }

        private void tableLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {
            Framework.Helper.UIHelper.DrawTopBorder(tableLayoutPanel2, Color.LightGray, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// The designer never wires CheckedChanged; it is attached only by
        /// BindEnableWxSignInEventHandler. Callers pair Release before Bind so the handler stays
        /// attached at most once.
        /// </summary>
        private void ReleaseEnableWxSignInEventHandler()
        {
            this.cbEnableWxSignIn.CheckedChanged -= cbEnableWxSignIn_CheckedChanged;
        }

        private void BindEnableWxSignInEventHandler()
        {
            this.cbEnableWxSignIn.CheckedChanged += cbEnableWxSignIn_CheckedChanged;
        }

        private void cbSpots_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Detached while Checked is set from code, so restoring a spot's saved state never
            // raises the create prompt.
            ReleaseEnableWxSignInEventHandler();
            try
            {
                var spot = cbSpots.SelectedItem as CLSpot;
                // Only a real spot with the flag on and a positive linked id counts as linked;
                // otherwise the checkbox is cleared and the list returns to its placeholder.
                if (spot != null && spot.SpotId > 0 && spot.IsOpenConnectWxSingIn && spot.ConnectWxSingInId > 0)
                {
                    cbEnableWxSignIn.Checked = true;
                    cbWxSignIn.SelectedValue = spot.ConnectWxSingInId;
                }
                else
                {
                    cbEnableWxSignIn.Checked = false;
                    if (cbWxSignIn.Items.Count > 0)
                    {
                        cbWxSignIn.SelectedIndex = 0;
                    }
                }
                // Index 0 is the placeholder, so the checkbox shows only once a real spot is
                // chosen.
                cbEnableWxSignIn.Visible = cbSpots.SelectedIndex > 0;
                // A null sender skips the prompt branch in the handler and only refreshes the
                // WeChat list's visibility and the form height.
                cbEnableWxSignIn_CheckedChanged(null, null);
            }
            finally
            {
                // Reattached in finally so an exception above cannot leave the checkbox without
                // its handler.
                BindEnableWxSignInEventHandler();
            }
        }

        private void cbEnableWxSignIn_CheckedChanged(object sender, EventArgs e)
        {
            // Only a real user tick (non-null sender) can open the create prompt.
            if (sender != null && cbEnableWxSignIn.Checked)
            {
                var spot = cbSpots.SelectedItem as CLSpot;
                if (spot != null)
                {
                    if (_wxSpots.Count <= 0)
                    {
                        if (MessageBox.Show(SignIn.Framework.Resource.SR.GetResource("当前关联的微信签到为空，是否创建一个微信签到？"), SignIn.Framework.Resource.SR.GetResource("提示"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            if (!_createWxSignInWorker.IsBusy)
                            {
                                this.Enabled = false;
                                _oldTitle = this.lblTitle.Text;
                                // The completed handler later rebinds the list and shows it.
                                // Returning below skips ShowOrHideWxSpotList until then.
                                _createWxSignInWorker.RunWorkerAsync(spot.SpotId);
                            }
                        }
                        else
                        {
                            // Declining unticks the box with the handler detached, so this method
                            // is not run again for the change it makes.
                            ReleaseEnableWxSignInEventHandler();
                            cbEnableWxSignIn.Checked = false;
                            BindEnableWxSignInEventHandler();
                        }
                        return;
                    }
                }
            }
            ShowOrHideWxSpotList();
        }

        private void _createWxSignInWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Sits outside the try; progress reporting here does not depend on the service call.
            _createWxSignInWorker.ReportProgress(0, SignIn.Framework.Resource.SR.GetResource("正在创建微信签到..."));
            try
            {
                // Unboxes the spot id that the checkbox handler passed to RunWorkerAsync.
                long spotId = (long)e.Argument;
                var result = QDServiceHelper.GetOrCreateWxSignInSpots(_currentEvent.EventId, spotId);
                // The service result replaces the whole list rather than being added to it.
                _wxSpots.Clear();
                _wxSpots.AddRange(result);
            }
            catch (Exception ex)
            {
                Common.Logger.Error(ex);
                e.Result = ex;
            }
        }

        private void _createWxSignInWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any non-null Result here is an exception set by DoWork; the tick is undone quietly,
            // as on a declined prompt.
            if (e.Result != null)
            {
                MessageBox.Show(SignIn.Framework.Resource.SR.GetResource("创建失败：") + ((Exception)e.Result).Message);
                ReleaseEnableWxSignInEventHandler();
                cbEnableWxSignIn.Checked = false;
                BindEnableWxSignInEventHandler();
            }
            else
            {
                BindWxSpots();
                ShowOrHideWxSpotList();
            }
            lblTitle.Text = _oldTitle;
            this.Enabled = true;
        }

        private void ShowOrHideWxSpotList()
        {
            if (cbEnableWxSignIn.Checked)
            {
                cbWxSignIn.Visible = true;
                // Example: 320 matches the designer's client height (54 title + 188 spot panel +
                // 78 buttons). At 400 the spot panel, the only percent row, grows to 268, enough
                // for cbWxSignIn at y=145 with height 60.
                this.Size = new Size(this.Size.Width, 400);
            }
            else
            {
                cbWxSignIn.Visible = false;
                this.Size = new Size(this.Size.Width, 320);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Used by both the close icon and the cancel button; setting DialogResult ends a modal
            // dialog.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            var spot = cbSpots.SelectedItem as CLSpot;
            // Also catches the placeholder, whose SpotId is -1.
            if (spot == null || spot.SpotId <= 0)
            {
                MessageBox.Show(SignIn.Framework.Resource.SR.GetResource("请先选择一个签到点！"));
                return;
            }

            WxSignInSpot wxSpot = null;
            if (cbEnableWxSignIn.Checked)
            {
                wxSpot = cbWxSignIn.SelectedItem as WxSignInSpot;
                if (wxSpot == null || wxSpot.WXSignId <= 0)
                {
                    MessageBox.Show(SignIn.Framework.Resource.SR.GetResource("请先选择一个微信签到！"));
                    return;
                }
            }
            bool needChangeSpot = false;
            // The confirmation is asked only when the chosen spot differs from the active one (or
            // none was active).
            if (_activedSpot == null || _activedSpot.SpotId != spot.SpotId)
            {
                if (MessageBox.Show(string.Format(SignIn.Framework.Resource.SR.GetResource("当前操作将切换到签到点【{0}】进行签到，确定要进行此操作么？"), spot.Title), SignIn.Framework.Resource.SR.GetResource("提示"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                needChangeSpot = true;
            }

            var bindInfo = new BindInfo()
            {
                EnableWxSignIn = this.cbEnableWxSignIn.Checked,
                Spot = spot,
                EventId = _currentEvent.EventId,
                WxSignInId = wxSpot != null ? wxSpot.WXSignId : 0,
                NeedChangeSpot = needChangeSpot
            };

            // Example: active spot 5, spot 5 chosen again, box ticked, WeChat id 12 picked, and
            // the spot already stores true/12, so nothing differs and no request is sent.
            if (bindInfo.NeedChangeSpot || (bindInfo.EnableWxSignIn != bindInfo.Spot.IsOpenConnectWxSingIn || bindInfo.WxSignInId != bindInfo.Spot.ConnectWxSingInId))
            {
                if (!_doSaveWorker.IsBusy)
                {
                    this.Enabled = false;
                    _oldTitle = this.lblTitle.Text;
                    _doSaveWorker.RunWorkerAsync(bindInfo);
                }
            }
            else
            {
                MessageBox.Show(SignIn.Framework.Resource.SR.GetResource("没有任何更改！"));
            }
        }

        private void _doSaveWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var bindInfo = e.Argument as BindInfo;
                if (bindInfo != null)
                {
                    // Computed before the switch step below overwrites the spot's fields; compared
                    // after it, old and new would always match and the binding save would be
                    // skipped.
                    bool needUpdateBoundInfo = false;
                    if (bindInfo.Spot.IsOpenConnectWxSingIn != bindInfo.EnableWxSignIn)
                    {
                        needUpdateBoundInfo = true;
                    }
                    else
                    {
                        // When disabled the target id is 0, so a disabled spot that still stores
                        // an old id is also saved.
                        needUpdateBoundInfo = bindInfo.Spot.ConnectWxSingInId != (bindInfo.EnableWxSignIn ? bindInfo.WxSignInId : 0);
                    }
                    if (bindInfo.NeedChangeSpot)
                    {
                        _doSaveWorker.ReportProgress(0, SignIn.Framework.Resource.SR.GetResource("正在切换签到点..."));
                        var oldEnableWxSignIn = bindInfo.Spot.IsOpenConnectWxSingIn;
                        var oldConnectWxSingInId = bindInfo.Spot.ConnectWxSingInId;
                        // The spot object is set to the new binding before ChangeActivedSpot is
                        // sent, and restored below if the call fails, so the in-memory spot keeps
                        // its last confirmed state.
                        bindInfo.Spot.IsOpenConnectWxSingIn = bindInfo.EnableWxSignIn;
                        bindInfo.Spot.ConnectWxSingInId = bindInfo.EnableWxSignIn ? bindInfo.WxSignInId : 0;
                        var actionResult = Framework.Helper.LanService.QDServiceHelper.ChangeActivedSpot(bindInfo.Spot);
                        if (!actionResult.success)
                        {
                            bindInfo.Spot.IsOpenConnectWxSingIn = oldEnableWxSignIn;
                            bindInfo.Spot.ConnectWxSingInId = oldConnectWxSingInId;
                            throw new Exception(SignIn.Framework.Resource.SR.GetResource("切换签到点失败：") + actionResult.msg);
                        }
                    }
                    if (needUpdateBoundInfo)
                    {
                        _doSaveWorker.ReportProgress(0, SignIn.Framework.Resource.SR.GetResource("正在保存微信签到绑定信息..."));
                        // Runs after a successful switch, if any. If the switch fails, the
                        // exception skips this save.
                        var actionResult = Framework.Helper.LanService.QDServiceHelper.SaveWxSignInSpotBound(bindInfo.EventId, bindInfo.Spot.SpotId, bindInfo.EnableWxSignIn ? bindInfo.WxSignInId : 0);
                        if (!actionResult.success)
                        {
                            throw new Exception(SignIn.Framework.Resource.SR.GetResource("保存微信签到绑定信息失败：") + actionResult.msg);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Both service failures and the exceptions thrown above reach the completed
                // handler as e.Result.
                e.Result = ex;
            }
        }

        private void _doSaveWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                MessageBox.Show(SignIn.Framework.Resource.SR.GetResource("操作失败：") + ((Exception)e.Result).Message);
            }
            else
            {
                MessageBox.Show(SignIn.Framework.Resource.SR.GetResource("保存成功！"));
                // Set only on success, which closes the dialog; after a failure it stays open and
                // is re-enabled for another try.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            lblTitle.Text = _oldTitle;
            this.cbSpots.Focus();
            this.Enabled = true;
        }

        /// <summary>
        /// Snapshot of the user's choice passed to _doSaveWorker, so DoWork reads no controls off
        /// the UI thread.
        /// </summary>
        private class BindInfo
        {
            public long EventId { get; set; }

            /// <summary>
            /// The same CLSpot instance bound in cbSpots; DoWork may change its WeChat fields.
            /// </summary>
            public CLSpot Spot { get; set; }

            public bool NeedChangeSpot { get; set; }

            public bool EnableWxSignIn { get; set; }

            public long WxSignInId { get; set; }
        }
    }
}
