/*
 * Shows a dialog that lists the external-screen styles of one event and installs the one the user
 * picks. On load, one background worker fetches the style list into the list view. Confirming or
 * double-clicking a single item starts a second worker that downloads the style archive, extracts
 * it into the config directory, fills in missing face sign-in settings, and saves the style record
 * locally. Both workers write their progress into the window title, and the form stays disabled
 * while either one runs. The dialog closes with OK only after a successful install.
 */
using SignIn.ExternalScreen.Classes;
using SignIn.ExternalScreen.Services;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Resource = SignIn.Framework.Resource;

namespace SignIn.ExternalScreen
{
    public class FrmSyncStyle : Form
    {
        readonly string _configPath;
        readonly string _currentStyleBinFilePath;
        readonly BackgroundWorker _getStylesWorker = new BackgroundWorker();
        readonly BackgroundWorker _syncWorker = new BackgroundWorker();
        /// <summary>
        /// Converted to a string and used to request that event's style list.
        /// </summary>
        readonly long _currentEventId;

        private IContainer components;
        private ListView lvStyles;
        private Button btnSync;
        private Button btnCancel;

        public FrmSyncStyle(long eid,string configDirPath,string currentStyleBinFilePath)
        {
            // Only the config directory is checked; a null style record path reaches
            // SaveStyleToLocal unchanged.
            if (string.IsNullOrEmpty(configDirPath)) { throw new ArgumentNullException("configDirPath"); }

            _currentEventId = eid;
            _configPath = configDirPath;
            _currentStyleBinFilePath = currentStyleBinFilePath;
            InitializeComponent();
            _getStylesWorker.DoWork += _getStylesWorker_DoWork;
            _getStylesWorker.RunWorkerCompleted += _getStylesWorker_RunWorkerCompleted;
            _getStylesWorker.WorkerReportsProgress = true;
            // Both workers share one handler that writes the progress message and percentage into
            // the title.
            _getStylesWorker.ProgressChanged += _syncWorker_ProgressChanged;

            _syncWorker.DoWork += DownLoadConf;
            _syncWorker.RunWorkerCompleted += _syncWorker_RunWorkerCompleted;
            _syncWorker.WorkerReportsProgress = true;
            _syncWorker.ProgressChanged += _syncWorker_ProgressChanged;
        }

        private void _getStylesWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Text = Resource.SR.GetResource("选择同步");
            if (e.Result != null) // 有异常
            {
                // A result that is an Exception is reported as a failure; any other result is read
                // as the style list, and null becomes an empty list.
                if (e.Result is Exception)
                {
                    MessageBox.Show(this, Resource.SR.GetResource("同步失败：") + (e.Result as Exception).Message, Resource.SR.GetResource("错误"));
                }
                else
                {
                    var list = e.Result as List<ExternalScreenStyle>;
                    list = list ?? new List<ExternalScreenStyle>();
                    if (list.Any())
                    {
                        foreach (var style in list)
                        {
                            var item = new ListViewItem(style.FileConfigName);
                            item.Tag = style;
                            this.lvStyles.Items.Add(item);
                        }
                    }
                    this.lvStyles.MultiSelect = false;
                    // Double-click is wired only after the list is filled and goes through the
                    // same single-selection check as the confirm button.
                    this.lvStyles.MouseDoubleClick += btnSync_Click;
                }
            }
            // Re-enabled on every path so the user can still cancel after a failed or empty load.
            this.Enabled = true;
        }

        private void _getStylesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _getStylesWorker.ReportProgress(30, Resource.SR.GetResource("正在刷新样式配置信息..."));
            e.Result = EventScreenStyleManager.GetEventScreenStyles(_currentEventId.ToString());
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The form stays disabled until the completion handler runs, which blocks clicks on an
            // empty list.
            if (!_getStylesWorker.IsBusy)
            {
                this.Enabled = false;
                _getStylesWorker.RunWorkerAsync();
            }
        }

        private void DownLoadConf(object sender, DoWorkEventArgs e)
        {
            // The temporary archive lives inside the config directory, and any leftover copy is
            // deleted before downloading.
            var tmpFile = this._configPath + "\\_styleTemp.zip";
            try
            {
                // When the argument is not an ExternalScreenStyle, nothing runs and Result stays
                // null, which the completion handler treats as success.
                if (e.Argument is ExternalScreenStyle)
                {
                    var style = e.Argument as ExternalScreenStyle;
                    if (File.Exists(tmpFile))
                    {
                        File.Delete(tmpFile);
                    }
                    _syncWorker.ReportProgress(20, Resource.SR.GetResource("正在下载样式文件..."));
                    using (WebClient client = new WebClient())
                    {
                        // The download URL is the file API server root, a slash, and the style's
                        // FileConfigPath.
                        client.DownloadFile(SignIn.Framework.Builtin.Application.FileApiServerUri + "/" + style.FileConfigPath, tmpFile);
                    }
                    _syncWorker.ReportProgress(70, Resource.SR.GetResource("正在解压样式文件..."));

                    CompressionHelper.UnZipFile(tmpFile, this._configPath, "");
                    //删除压缩包
                    File.Delete(tmpFile);

                    _syncWorker.ReportProgress(95, Resource.SR.GetResource("正在生成应用记录..."));

                    // Runs before SaveStyleToLocal so the saved record already carries the
                    // filled-in defaults.
                    EnsureStyleHasFaceSignInScreenSetting(style);

                    EventScreenStyleManager.SaveStyleToLocal(style, _currentStyleBinFilePath);
                }
            }
            catch (Exception ex)
            {
                // Storing the exception as the result, instead of rethrowing it, lets the
                // completion handler tell failure (non-null) from success (null).
                e.Result = ex;
            }
            finally
            {
                // Removes the archive on every path, and ignores delete errors so they cannot
                // replace the real outcome.
                try
                {
                    if (File.Exists(tmpFile))
                    {
                        File.Delete(tmpFile);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// A missing settings model is replaced by the defaults as a whole. Otherwise each field is
        /// filled only when it is unset: numbers that are zero or negative, empty strings, empty
        /// colors, or null fonts. For example, a SuccessfulWaitInterval of 0m takes the default
        /// value, while 3m is kept.
        /// </summary>
        private void EnsureStyleHasFaceSignInScreenSetting(ExternalScreenStyle style)
        {
            if (style != null)
            {
                var defaultSetting = ExternalScreenSystemSetting.GetDefaultNewSystemSetting();
                if (style.SystemSettingModel == null)
                {
                    style.SystemSettingModel = defaultSetting;
                }
                else
                {
                    var mySetting = style.SystemSettingModel;
                    mySetting.SuccessfulWaitInterval = mySetting.SuccessfulWaitInterval <= 0m ? defaultSetting.SuccessfulWaitInterval : mySetting.SuccessfulWaitInterval;
                    mySetting.MustHaveFaceText = string.IsNullOrEmpty(mySetting.MustHaveFaceText) ? defaultSetting.MustHaveFaceText : mySetting.MustHaveFaceText;
                    mySetting.MustHaveFaceTextForeColor = mySetting.MustHaveFaceTextForeColor.IsEmpty ? defaultSetting.MustHaveFaceTextForeColor : mySetting.MustHaveFaceTextForeColor;
                    mySetting.MustHaveFaceTextFont = mySetting.MustHaveFaceTextFont ?? defaultSetting.MustHaveFaceTextFont;
                    mySetting.FaceIdentifyText = string.IsNullOrEmpty(mySetting.FaceIdentifyText) ? defaultSetting.FaceIdentifyText : mySetting.FaceIdentifyText;
                    mySetting.FaceIdentifyTextForeColor = mySetting.FaceIdentifyTextForeColor.IsEmpty ? defaultSetting.FaceIdentifyTextForeColor : mySetting.FaceIdentifyTextForeColor;
                    mySetting.FaceIdentifyTextFont = mySetting.FaceIdentifyTextFont ?? defaultSetting.FaceIdentifyTextFont;
                    mySetting.IdentifyMaxErrorCount = mySetting.IdentifyMaxErrorCount <= 0 ? defaultSetting.IdentifyMaxErrorCount : mySetting.IdentifyMaxErrorCount;
                    mySetting.IdentifyMaxErrorText = string.IsNullOrEmpty(mySetting.IdentifyMaxErrorText) ? defaultSetting.IdentifyMaxErrorText : mySetting.IdentifyMaxErrorText;
                    mySetting.FaceSignInSuccessWaitMessage = string.IsNullOrEmpty(mySetting.FaceSignInSuccessWaitMessage) ? defaultSetting.FaceSignInSuccessWaitMessage : mySetting.FaceSignInSuccessWaitMessage;
                }
            }
        }

        private void _syncWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The message is followed directly by the percentage and a percent sign, so a progress
            // of 20 shows the download message followed by "20%".
            this.Text = e.UserState.ToString() + e.ProgressPercentage + "%";
        }

        private void _syncWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Text = Resource.SR.GetResource("选择同步");
            // DownLoadConf sets Result only to an exception, so any non-null result is a failure.
            // The form is re-enabled so the user can retry or cancel.
            if (e.Result != null)
            {
                MessageBox.Show(this, Resource.SR.GetResource("同步失败：")  + (e.Result as Exception).Message, Resource.SR.GetResource("错误"));
                this.Enabled = true;
            }
            else
            {
                // Setting DialogResult on a modally shown form closes it and returns OK to the
                // caller.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            // Exactly one selected item is required. The item's Tag holds the ExternalScreenStyle
            // set when the list was filled.
            if (this.lvStyles.SelectedItems.Count == 1)
            {
                // A click while a sync is running is ignored instead of starting a second one.
                if (!this._syncWorker.IsBusy)
                {
                    this.Enabled = false;
                    this._syncWorker.RunWorkerAsync(lvStyles.SelectedItems[0].Tag);
                }
            }
            else
            {
                MessageBox.Show(Resource.SR.GetResource("请选择要还原的同步的样式！"));
            }       
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed-size dialog with the style list in List view and the confirm and cancel buttons
        /// beneath it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvStyles = new ListView();
            this.btnSync = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lvStyles
            // 
            this.lvStyles.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lvStyles.Location = new Point(13, 13);
            this.lvStyles.Name = "lvStyles";
            this.lvStyles.Size = new Size(267, 204);
            this.lvStyles.TabIndex = 0;
            this.lvStyles.UseCompatibleStateImageBehavior = false;
            this.lvStyles.View = View.List;
            // 
            // btnSync
            // 
            this.btnSync.Font = new Font("微软雅黑", 11F);
            this.btnSync.Location = new Point(51, 223);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new Size(97, 38);
            this.btnSync.TabIndex = 3;
            this.btnSync.Text = Resource.SR.GetResource("确 定");
            this.btnSync.AccessibleName = "确 定";
            this.btnSync.UseVisualStyleBackColor = true;
            this.btnSync.Click += new EventHandler(this.btnSync_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("微软雅黑", 11F);
            this.btnCancel.Location = new Point(164, 223);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(73, 38);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = Resource.SR.GetResource("取 消");
            this.btnCancel.AccessibleName = "取 消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FrmSyncStyle
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(292, 273);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSync);
            this.Controls.Add(this.lvStyles);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "FrmSyncStyle";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resource.SR.GetResource("选择同步");
            this.AccessibleName = "选择同步";
            this.ResumeLayout(false);
        }
    }
}
