/*
 * Dialog that names an external-screen style, zips the style's detail folder, uploads the archive
 * and saves the returned path with the style through EventScreenStyleManager and to a local file.
 * Save and Save As both go through DoSave, which copies the typed name into the style, disables
 * the form and starts a BackgroundWorker. DoWork checks the name, compresses, uploads and saves
 * while reporting progress into the title bar, and hands any failure back through e.Result instead
 * of throwing. RunWorkerCompleted shows that error and re-enables the form, or closes the dialog
 * with OK on success.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Specialized;
using SignIn.ExternalScreen.Classes;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;

namespace SignIn.ExternalScreen
{
    public partial class FrmUploadStyle : Form
    {
        private readonly ExternalScreenStyle _style;
        private readonly string _styleDetailFileDir;
        private readonly string _currentStyleBinFilePath;
        private readonly BackgroundWorker _uploadWorker = new BackgroundWorker();
        /// <summary>
        /// Captured before any edit so a failed Save As can put the style's id and name back.
        /// </summary>
        private readonly string _styleOldId;
        private readonly string _styleOldName;
        /// <summary>
        /// Set on the UI thread just before the worker starts and read by DoWork and
        /// RunWorkerCompleted.
        /// </summary>
        private bool _saveAs;

        public FrmUploadStyle(ExternalScreenStyle style, string styleDetailFileDir, string currentStyleBinFilePath)
        {
            if (style == null)
                throw new ArgumentNullException("style");

            _currentStyleBinFilePath = currentStyleBinFilePath;
            _style = style;
            _styleOldId = style.FileConfigId;
            _styleOldName = style.FileConfigName;
            _styleDetailFileDir = styleDetailFileDir;
            InitializeComponent();
            _uploadWorker.DoWork += _uploadWorker_DoWork;
            _uploadWorker.WorkerReportsProgress = true;
            _uploadWorker.ProgressChanged += _uploadWorker_ProgressChanged;
            _uploadWorker.RunWorkerCompleted += _uploadWorker_RunWorkerCompleted;
            tbStyleName.Text = style.FileConfigName;
        }

        /// <summary>
        /// Runs on the worker thread; every exception is caught and stored in e.Result, so
        /// RunWorkerCompleted is the one place errors surface.
        /// </summary>
        private void _uploadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var zipFile = Path.Combine(_styleDetailFileDir, "tmpStyle.zip");
            try
            {
                _uploadWorker.ReportProgress(10, SR.GetResource("正在验证文件..."));

                // Save As clears the id before the duplicate check, so a stored style with the
                // same name and the old id now counts as a clash.
                if (_saveAs)
                {
                    _style.FileConfigId = "";
                }

                VerifyStyleNameRepeat();

                // Removes a zip left by an earlier run before compressing again.
                if (File.Exists(zipFile))
                {
                    File.Delete(zipFile);
                }

                _uploadWorker.ReportProgress(30, SR.GetResource("正在压缩样式文件..."));
                SignIn.Framework.Helper.CompressionHelper.ZipFile(_styleDetailFileDir, zipFile, 9, "");

                _uploadWorker.ReportProgress(50, SR.GetResource("正在上传样式文件到服务器..."));
                var resultFile = UploadLocalFile(zipFile);
                // An empty path means the file was missing or the upload returned no entries; this
                // becomes an error instead of saving a blank path.
                if (!string.IsNullOrEmpty(resultFile))
                {
                    _uploadWorker.ReportProgress(80, SR.GetResource("正在保存样式配置信息..."));
                    _style.FileConfigPath = resultFile;
                    EventScreenStyleManager.SaveEventScreenStyle(_style);

                    _uploadWorker.ReportProgress(90, SR.GetResource("正在保存样式配置信息..."));
                    EventScreenStyleManager.SaveStyleToLocal(_style, _currentStyleBinFilePath);
                }
                else
                {
                    e.Result = new Exception(SR.GetResource("上传样式文件到服务器失败，没有有效返回结果！"));
                }
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
            finally
            {
                // Runs on success and failure alike; errors while deleting the temporary zip are
                // swallowed so they never replace the real result.
                _uploadWorker.ReportProgress(95, SR.GetResource("正在清除旧配置文件..."));
                try
                {
                    if (File.Exists(zipFile))
                    {
                        File.Delete(zipFile);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Throws if the event already has this name on another style. Example: two stored styles
        /// named A give count 2 and throw; one named A whose id equals ours passes as a resave; one
        /// named A with a different id throws.
        /// </summary>
        private void VerifyStyleNameRepeat()
        {
            var list =
                EventScreenStyleManager.GetEventScreenStyles(_style.EventId)
                    .Where(t => t.FileConfigName == _style.FileConfigName)
                    .ToList();

            //名称重复，
            if (list.Count > 1 ||
                //根据名称存在，且ID不相等
                (list.Count == 1 && list[0].FileConfigId != _style.FileConfigId))
                throw new InvalidOperationException(SR.GetResource("名称重复，请重新输入"));
        }

        private void _uploadWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shows the step text followed by the percentage, so 50 appends 50%.
            Text = e.UserState.ToString() + e.ProgressPercentage + "%";
        }
        private void _uploadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Text = SR.GetResource("保存样式");


            // Non-null only when DoWork stored an exception, so the cast holds.
            if (e.Result != null)
            {
                System.Windows.Forms.MessageBox.Show(((Exception)e.Result).Message, SR.GetResource("错误"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (_saveAs)
                {
                    _style.FileConfigId = _styleOldId;
                    _style.FileConfigName = _styleOldName;
                    this._saveAs = false;
                }
                Enabled = true;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns the Path of the first entry from the upload helper, or an empty string when the
        /// file is absent or nothing comes back.
        /// </summary>
        private string UploadLocalFile(string sourceFile)
        {
            if (string.IsNullOrEmpty(sourceFile) || !File.Exists(sourceFile))
                return "";

            var url = OAuthBase.BuildUri("/common/FileUploadHandler.ashx");
            var fileNamePaths = HttpUploadHelper.MongoUpload(url.AbsoluteUri, sourceFile, new NameValueCollection(), _uploadWorker);

            if (fileNamePaths == null || fileNamePaths.Count < 1)
                return "";

            return fileNamePaths[0].Path;
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            DoSave();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            DoSave(true);
        }

        /// <summary>
        /// An empty name is rejected before the style is touched. Disabling the form blocks further
        /// clicks until RunWorkerCompleted re-enables it; the busy check covers a click arriving
        /// anyway.
        /// </summary>
        private void DoSave(bool saveAs = false)
        {
            if (string.IsNullOrEmpty(tbStyleName.Text))
            {
                System.Windows.Forms.MessageBox.Show(SR.GetResource("保存名称不能为空"));
                return;
            }
            _style.FileConfigName = tbStyleName.Text;

            if (!_uploadWorker.IsBusy)
            {
                this._saveAs = saveAs;
                Enabled = false;
                _uploadWorker.RunWorkerAsync();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(SR.GetResource("正在处理，请不要重复操作！"));
            }
        }
    }
}
