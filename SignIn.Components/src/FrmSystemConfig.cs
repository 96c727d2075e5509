/*
 * Edits the shared `ApplicationFramework.CurrentParameter.SystemSetting` object. On Load,
 * `LoadConfig` copies each setting into its control, lists the DirectShow video input devices, and
 * wires the clear-clients worker. Save writes every control back into that same object, persists
 * it with `SaveSystemSettingToConfig`, and sets `DialogResult` to OK, which closes the form when
 * it is shown as a dialog. Clearing other clients runs on a `BackgroundWorker` and keeps the whole
 * form disabled until it completes.
 */
using AForge.Video.DirectShow;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SignIn.Components.BaseControls;
using SignIn.Framework;
using SignIn.Presenters.Monitors;

namespace SignIn.Components
{
    public partial class FrmSystemConfig : RoundForm
    {
        #region 构造函数

        public FrmSystemConfig()
        {
            InitializeComponent();
        }

        #endregion 构造函数

        /// <summary>
        /// Both the title-bar close button and the Cancel button are wired here. Setting Cancel
        /// ends the dialog without writing any setting back.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void FrmSystemConfig_Load(object sender, EventArgs e)
        {
            LoadConfig();
            lblClearClients.Visible = ApplicationFramework.CurrentParameter.SystemSetting.IsLocalServer;
            // The worker handlers are attached on Load, so the clear-clients link depends on Load
            // having run first.
            _clearOtherClientsWorker.DoWork += _clearOtherClientsWorker_DoWork;
            _clearOtherClientsWorker.RunWorkerCompleted += _clearOtherClientsWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Each `NumericUpDown` throws if given a value outside its designer range. The ranges are
        /// 1–12 threads, 100–10000 page size, and 0–3000 for the interval fields.
        /// </summary>
        private void LoadConfig()
        {
            // Both radio buttons are assigned explicitly. Any resulting change raises
            // `rbtnEnableCache_CheckedChanged`, which restyles the bold font.
            rbtnDisableCache.Checked = ApplicationFramework.CurrentParameter.SystemSetting.DisabledCache;
            rbtnEnableCache.Checked = !ApplicationFramework.CurrentParameter.SystemSetting.DisabledCache;
            rbtnShowLogo.Checked = ApplicationFramework.CurrentParameter.SystemSetting.IsShowLogo;
            rbtnHideLogo.Checked = !ApplicationFramework.CurrentParameter.SystemSetting.IsShowLogo;
            cbOnlineEnableAutoDown.Checked = ApplicationFramework.CurrentParameter.SystemSetting.OnlineModeEanbleDataSynch;
            // Set directly because assigning `Checked` raises `CheckedChanged` only on a change.
            // The checkbox starts unchecked, so a stored false would otherwise leave the interval
            // box enabled.
            ntbOnlineModeDataSynchIntervalSeconds.Enabled = ApplicationFramework.CurrentParameter.SystemSetting.OnlineModeEanbleDataSynch;
            ntbOnlineModeDataSynchIntervalSeconds.Value = ApplicationFramework.CurrentParameter.SystemSetting.OnlineModeDataSynchIntervalSeconds;
            ntbAutoModeDataSynchIntervalSeconds.Value = ApplicationFramework.CurrentParameter.SystemSetting.AutoModeDataSynchIntervalSeconds;
            ntbMaxDownloadDataThreadCount.Value = ApplicationFramework.CurrentParameter.SystemSetting.MaxDownloadDataThreadCount;
            ntbMaxDownloadDataPageSize.Value = ApplicationFramework.CurrentParameter.SystemSetting.MaxDownloadDataPageSize;
            ntbMinSignInIntervalSeconds.Value = ApplicationFramework.CurrentParameter.SystemSetting.SignInMinIntervalSeconds;
            //处理设备信息
            int cameraindex = ApplicationFramework.CurrentParameter.SystemSetting.InputVideoDeviceIndexId;
            FilterInfoCollection videoDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            if (videoDevices.Count > 0)
            {
                for (int i = 0; i < videoDevices.Count; i++)
                {
                    cbInputVideoDeviceId.Items.Add(videoDevices[i].Name);
                }
                // Example: with 2 cameras and a stored index of 3, the warning shows and the first
                // camera is selected. With a stored index of 1, the second camera is selected and
                // the warning is cleared.
                if (cameraindex >= videoDevices.Count)
                {
                    lblVideoErrMsg.Text = Resource.SR.GetResource("没有找到配置的视频输入设备！");
                    lblVideoErrMsg.Visible = true;
                    cbInputVideoDeviceId.SelectedIndex = 0;
                }
                else
                {
                    cbInputVideoDeviceId.SelectedIndex = cameraindex;
                    lblVideoErrMsg.Text = "";
                    lblVideoErrMsg.Visible = false;
                }
            }
            else
            {
                // With no devices the list stays empty and `SelectedIndex` is -1. `SaveConfig`
                // then stores 0.
                lblVideoErrMsg.Text = Resource.SR.GetResource("没有找到视频输入设备！");
                lblVideoErrMsg.Visible = true;
            }
            //处理签到码提取规则
            cbEnableCustomSignInCodeExtract.Checked = ApplicationFramework.CurrentParameter.SystemSetting.EnableCustomSignInCodeExtract;
            tbCustomSignInCodeExtractRegex.Text = ApplicationFramework.CurrentParameter.SystemSetting.CustomSignInCodeExtractRegex;
            ntbCustomSignInCodeExtractResultIndex.Value = ApplicationFramework.CurrentParameter.SystemSetting.CustomSignInCodeExtractResultIndex;
            // Called by hand for the same reason as above. An unchecked stored value raises no
            // event, and without this call the regex, index and test controls would stay enabled.
            cbEnableCustomSignInCodeExtract_CheckedChanged(null, null);
        }

        /// <summary>
        /// Only wired to `rbtnEnableCache`, but the two buttons share a group, so every change
        /// flips this one. The handler therefore fires for either choice and bolds whichever is
        /// checked.
        /// </summary>
        private void rbtnEnableCache_CheckedChanged(object sender, EventArgs e)
        {
            rbtnDisableCache.Font = new Font(rbtnDisableCache.Font, rbtnDisableCache.Checked ? FontStyle.Bold : FontStyle.Regular);
            rbtnEnableCache.Font = new Font(rbtnEnableCache.Font, rbtnEnableCache.Checked ? FontStyle.Bold : FontStyle.Regular);
        }

        private void rbtnShowLogo_CheckedChanged(object sender, EventArgs e)
        {
            rbtnShowLogo.Font = new Font(rbtnShowLogo.Font, rbtnShowLogo.Checked ? FontStyle.Bold : FontStyle.Regular);
            rbtnHideLogo.Font = new Font(rbtnHideLogo.Font, rbtnHideLogo.Checked ? FontStyle.Bold : FontStyle.Regular);
        }

        private void cbOnlineEnableAutoDown_CheckedChanged(object sender, EventArgs e)
        {
            ntbOnlineModeDataSynchIntervalSeconds.Enabled = cbOnlineEnableAutoDown.Checked;
        }

        /// <summary>
        /// Turning the custom rule off only disables its controls. Their values are still saved.
        /// </summary>
        private void cbEnableCustomSignInCodeExtract_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = cbEnableCustomSignInCodeExtract.Checked;
            tbCustomSignInCodeExtractRegex.Enabled = enable;
            ntbCustomSignInCodeExtractResultIndex.Enabled = enable;
            lblTestCustomRegex.Enabled = enable;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.SaveConfig();
        }

        /// <summary>
        /// Settings are written into the shared in-memory object one by one before persisting. If
        /// persisting throws, those in-memory values stay changed, `DialogResult` is not set, and
        /// the form stays open showing the error.
        /// </summary>
        private void SaveConfig()
        {
            try
            {
                ApplicationFramework.CurrentParameter.SystemSetting.DisabledCache = rbtnDisableCache.Checked;
                ApplicationFramework.CurrentParameter.SystemSetting.IsShowLogo = rbtnShowLogo.Checked;
                ApplicationFramework.CurrentParameter.SystemSetting.OnlineModeEanbleDataSynch = cbOnlineEnableAutoDown.Checked;
                ApplicationFramework.CurrentParameter.SystemSetting.OnlineModeDataSynchIntervalSeconds = (int)ntbOnlineModeDataSynchIntervalSeconds.Value;
                ApplicationFramework.CurrentParameter.SystemSetting.AutoModeDataSynchIntervalSeconds = (int)ntbAutoModeDataSynchIntervalSeconds.Value;
                // Maps the empty-list value -1 to 0, so a stored index is never negative.
                ApplicationFramework.CurrentParameter.SystemSetting.InputVideoDeviceIndexId = cbInputVideoDeviceId.SelectedIndex <= 0 ? 0 : cbInputVideoDeviceId.SelectedIndex;
                ApplicationFramework.CurrentParameter.SystemSetting.MaxDownloadDataThreadCount = (int)ntbMaxDownloadDataThreadCount.Value;
                ApplicationFramework.CurrentParameter.SystemSetting.MaxDownloadDataPageSize = (int)ntbMaxDownloadDataPageSize.Value;
                ApplicationFramework.CurrentParameter.SystemSetting.SignInMinIntervalSeconds = (int)ntbMinSignInIntervalSeconds.Value;
                //处理签到码提取规则
                ApplicationFramework.CurrentParameter.SystemSetting.EnableCustomSignInCodeExtract = cbEnableCustomSignInCodeExtract.Checked;
                ApplicationFramework.CurrentParameter.SystemSetting.CustomSignInCodeExtractRegex = tbCustomSignInCodeExtractRegex.Text;
                ApplicationFramework.CurrentParameter.SystemSetting.CustomSignInCodeExtractResultIndex = (int)ntbCustomSignInCodeExtractResultIndex.Value;

                ApplicationFramework.CurrentParameter.SaveSystemSettingToConfig();
                // The message tells the user that the changes take effect only after a restart.
                this.ShowMessage(Resource.SR.GetResource("保存成功，重启程序后生效！"), "提示");
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                this.ShowError(Resource.SR.GetResource("保存失败，") + ex.Message, "错误");
            }
        }

        /// <summary>
        /// The tester starts from the current, unsaved regex and index. Its results are copied back
        /// only when it returns OK, and nothing is persisted until Save.
        /// </summary>
        private void lblTestCustomRegex_Click(object sender, EventArgs e)
        {
            FrmTestCustomSignInCodeExtractRegex frm = new FrmTestCustomSignInCodeExtractRegex(this.tbCustomSignInCodeExtractRegex.Text, (int)this.ntbCustomSignInCodeExtractResultIndex.Value);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                this.tbCustomSignInCodeExtractRegex.Text = frm.CustomRegex;
                ntbCustomSignInCodeExtractResultIndex.Value = frm.CustomRegexValueIndex;
            }
        }

        readonly BackgroundWorker _clearOtherClientsWorker = new BackgroundWorker();

        /// <summary>
        /// Checking `Enabled` stops a second click from calling `RunWorkerAsync` while the worker
        /// is busy, which would throw. Disabling the form blocks other input until the completed
        /// handler re-enables it.
        /// </summary>
        private void lblClearClients_Click(object sender, EventArgs e)
        {
            if (ApplicationFramework.CurrentParameter.SystemSetting.IsLocalServer && Enabled)
            {
                Enabled = false;
                _clearOtherClientsWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs off the UI thread. The exception is caught and placed in `e.Result`, so `e.Error`
        /// stays null and reading `Result` in the completed handler does not rethrow.
        /// </summary>
        private void _clearOtherClientsWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                OnlineDeviceStatusMonitor.Instance.ClearOtherClients();
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Raised on the UI thread. The form is re-enabled first so it becomes usable whatever the
        /// outcome.
        /// </summary>
        private void _clearOtherClientsWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Enabled = true;
            if (e.Result is Exception exception)
            {
                ShowError($"清除失败，错误：{exception.Message}", "错误");
            }
            else
            {
                ShowMessage("清除成功！", "提示");
            }
        }
    }
}
