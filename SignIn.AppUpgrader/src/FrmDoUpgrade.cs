/*
 * Runs a self-update: a WinForms window starts a BackgroundWorker that checks a downloaded zip
 * package against a size reported by the server, then extracts it over the application folder.
 * Before a file is overwritten, its old copy goes into a timestamped backup folder. If extraction
 * fails or is cancelled, the written files are deleted and the backups are copied back. The worker
 * reports progress to the UI through ProgressChanged and passes either an UpgradeResult or the
 * caught Exception as its result. The completion handler turns that result into a message and a
 * restart button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using SignIn.AppUpgrader.Properties;
using SignIn.Common.Enums;
using System.Text.RegularExpressions;

namespace SignIn.AppUpgrader
{
    /// <summary>
    /// 升级主窗体
    /// </summary>
    public class FrmDoUpgrade : SkinForm.SkinMain
    {
        /// <summary>
        /// Set from the server's version response in GetUpgradeFileSize; when true, the cancel and
        /// close buttons stay hidden so the user cannot interrupt the run.
        /// </summary>
        private bool _mustUpgrade;
        /// <summary>
        /// Reports progress and supports cancellation; CancelUpgrade sets its CancellationPending
        /// flag, and DoUpgrade polls that flag between buffer writes and between zip entries.
        /// </summary>
        private readonly BackgroundWorker _upgradeWorker = new BackgroundWorker();
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanelUserRegion;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panelTop;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblTitle;
        private Button btnCancel;
        private Panel panelMain;
        private ProgressBar progressBar;
        private System.Windows.Forms.Label lblUseState;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblProgressValue;

        /// <summary>
        /// Carries the paths and outcome of one run from DoWork through DoUpgrade and
        /// RestoreOldFiles to the completion handler; a backup is only made when BackupDirPath is
        /// non-empty.
        /// </summary>
        private class UpgradeResult
        {
            public UpgradeResult()
            {
                // Starts empty; DoUpgrade appends each full target path it wrote, and
                // RestoreOldFiles walks this list to roll back.
                SuccessedFileNames = new List<string>();
            }

            /// <summary>
            /// ZIP文件名
            /// </summary>
            public string ZipFilePath { get; set; }

            /// <summary>
            /// 解压路径
            /// </summary>
            public string UnzipDirPath { get; set; }

            /// <summary>
            /// 替换文件的备份路径
            /// </summary>
            public string BackupDirPath { get; set; }

            /// <summary>
            /// 是否进行了备份
            /// </summary>
            public bool IsNeedBackup { get { return !string.IsNullOrEmpty(BackupDirPath); } }

            /// <summary>
            /// 已成功替换的文件
            /// </summary>
            public List<string> SuccessedFileNames { get; private set; }

            /// <summary>
            /// 是否被中断
            /// </summary>
            public bool Cancelled { get; set; }

            /// <summary>
            /// 是否成功
            /// </summary>
            public bool IsSccessed { get; set; }
        }

        public FrmDoUpgrade()
        {
            InitializeComponent();

            //主任务
            _upgradeWorker.WorkerReportsProgress = true; //报告进度
            _upgradeWorker.WorkerSupportsCancellation = true; //支持取消
            // The handlers must be wired here, before OnLoad calls RunWorkerAsync; otherwise the
            // first progress reports would be missed.
            _upgradeWorker.DoWork += _upgradeWorker_DoWork;
            _upgradeWorker.ProgressChanged += _upgradeWorker_ProgressChanged;
            _upgradeWorker.RunWorkerCompleted += _upgradeWorker_RunWorkerCompleted;
        }

        #region 更新任务相关
        /// <summary>
        /// Runs on the worker thread. Any exception is caught and stored in e.Result, so
        /// RunWorkerCompleted tells failure from success or cancellation by the result's type, not
        /// by e.Error.
        /// </summary>
        private void _upgradeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //获取当前目录
                string unzipDirPath = AppDomain.CurrentDomain.BaseDirectory; //获取启动目录
                string temporaryUpgradeFilePath = Path.Combine(unzipDirPath, "update_file.zip");
                // The suffix runs down to milliseconds, so each run gets a fresh backup folder
                // next to the application.
                string backupDirPath = Path.Combine(unzipDirPath, "backup" + DateTime.Now.ToString("yyyyMMddHHmmssfff")); // 生成备份目录
                // The trailing separator lets RestoreOldFiles swap the unzip folder prefix for
                // this prefix with a plain string Replace and keep the relative path intact.
                if (!backupDirPath.EndsWith(@"\"))
                {
                    backupDirPath += @"\";
                }
                _upgradeWorker.ReportProgress(5, "正在启动升级进程...");
                // Pauses two seconds before the package is touched; the startup message stays on
                // screen during the wait.
                System.Threading.Thread.Sleep(2000);
                
                // 删除无效更新包文件
                if (temporaryUpgradeFilePath == string.Empty || !File.Exists(temporaryUpgradeFilePath))
                {
                    // Caught by the outer handler, so the window reports the failure; nothing has
                    // been extracted or backed up yet.
                    throw new FileNotFoundException("更新包不存在！");
                }
                _upgradeWorker.ReportProgress(10, "正在验证服务器文件...");
                // CheckFile compares the local byte length with the size the server reports; a
                // mismatch or an unreachable server both count as invalid.
                if (!CheckFile(temporaryUpgradeFilePath))
                {
                    // The bad package is removed before throwing, so the next run does not find it
                    // again.
                    File.Delete(temporaryUpgradeFilePath);

                    throw new Exception("文件验证失败，更新包无效，已删除无效更新包！");
                }

                var result = new UpgradeResult
                {
                    ZipFilePath = temporaryUpgradeFilePath,
                    UnzipDirPath = unzipDirPath,
                    BackupDirPath = backupDirPath
                };
                _upgradeWorker.ReportProgress(20, "正在创建还原点...");
                // 生成备份目录
                if (!Directory.Exists(backupDirPath))
                {
                    Directory.CreateDirectory(backupDirPath);
                }
                //更新
                try
                {
                    // If DoUpgrade throws, the finished files are rolled back and the exception is
                    // rethrown to the outer catch. On that path the package and the backup folder
                    // are not deleted.
                    DoUpgrade(result);
                }
                catch
                {
                    RestoreOldFiles(result);
                    throw;
                }
                // Not successful without an exception means the user cancelled; the partial write
                // is rolled back the same way.
                if (!result.IsSccessed)
                {
                    RestoreOldFiles(result);
                }
                // The percentages differ by outcome: success reports 80, 90 and 100, while cancel
                // counts down 40, 20 and 0, so the bar runs backwards after a rollback.
                _upgradeWorker.ReportProgress(result.IsSccessed ? 80 : 40, "正在删除更新包...");
                //删除更新包及备份文件
                if (File.Exists(temporaryUpgradeFilePath))
                    File.Delete(temporaryUpgradeFilePath);
                _upgradeWorker.ReportProgress(result.IsSccessed ? 90 : 20, "正在删除还原点...");
                // The backup is dropped after both success and cancel, because by then either the
                // new files stand or the old ones have been copied back.
                if (Directory.Exists(backupDirPath))
                    Directory.Delete(backupDirPath, true);


                _upgradeWorker.ReportProgress(result.IsSccessed ? 100 : 0, result.IsSccessed ? "更新成功！" : "取消成功！");
                e.Result = result;
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }

        /// <summary>
        /// Streams entries in archive order. For each entry it checks the path, creates the
        /// directories, backs up any existing target, then overwrites the target. It sets
        /// IsSccessed only when the loop ends without cancellation.
        /// </summary>
        private void DoUpgrade(UpgradeResult result)
        {
            using (var zipIn = new ZipInputStream(File.OpenRead(result.ZipFilePath)))
            {
                ZipEntry zipEntry;
                while ((zipEntry = zipIn.GetNextEntry()) != null)
                {
                    // Each entry name is resolved against both roots before any directory or file
                    // is created. An entry such as "..\x.dll" throws IOException here, which
                    // DoWork turns into a rollback and a failure message.
                    EnsureInsideDirectory(result.UnzipDirPath, zipEntry.Name);
                    if (result.IsNeedBackup)
                    {
                        EnsureInsideDirectory(result.BackupDirPath, zipEntry.Name);
                    }
                    string directoryName = Path.GetDirectoryName(zipEntry.Name); //当前文件目录
                    string fileName = Path.GetFileName(zipEntry.Name); //文件名
                    // Creates the entry's folder under both the application and the backup roots,
                    // so the later File.Create and File.Copy have somewhere to write.
                    if (!string.IsNullOrEmpty(directoryName) && directoryName.Length > 0)
                    {
                        string dirName = Path.Combine(result.UnzipDirPath, directoryName); //创建的目录
                        if (!Directory.Exists(dirName))
                        {
                            Directory.CreateDirectory(dirName);
                        }

                        if (result.IsNeedBackup)// 生成备份目录
                        {
                            string backupDirName = Path.Combine(result.BackupDirPath, directoryName);
                            if (!Directory.Exists(backupDirName))
                            {
                                Directory.CreateDirectory(backupDirName);
                            }
                        }
                    }

                    // Directory entries such as "sub/" have an empty file name and only cause
                    // folder creation above.
                    if (fileName != string.Empty)
                    {
                        _upgradeWorker.ReportProgress(60, string.Format("正在解压文件{0}...", fileName));
                        string replaceFilePath = Path.Combine(result.UnzipDirPath, zipEntry.Name);

                        // Only files that already exist get a backup; new files have no backup
                        // copy, so a rollback simply deletes them.
                        if (result.IsNeedBackup && File.Exists(replaceFilePath))//文件存在则执行备份
                        {
                            //生成备份文件的文件名
                            string backupFileName = Path.Combine(result.BackupDirPath, zipEntry.Name); //创建的目录或文件名
                            File.Copy(replaceFilePath, backupFileName, true); //拷贝旧文件为备份
                        }
                        try
                        {
                            // File.Create truncates the existing file. ZipInputStream.Read returns
                            // 0 at the end of the current entry, which ends the copy loop.
                            using (FileStream streamWriter = File.Create(replaceFilePath))
                            {
                                int size = 4096;
                                byte[] data = new byte[size];
                                while (true)
                                {
                                    size = zipIn.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                    // Checked after each 4096-byte chunk. On cancel the file is
                                    // left partly written but is still added to SuccessedFileNames
                                    // below, so RestoreOldFiles deletes it and copies its backup
                                    // back.
                                    if (_upgradeWorker.CancellationPending)
                                    {
                                        result.Cancelled = true;
                                        break;
                                    }
                                } //while
                            }
                            result.SuccessedFileNames.Add(replaceFilePath);
                        }
                        catch (Exception exc)
                        {
                            // The failure is logged. It is only rethrown when no file exists at
                            // the target; if a file is still there, extraction continues, but the
                            // path is not recorded for rollback.
                            UpgradeHelper.SaveException(new Exception("更新文件" + replaceFilePath + "失败！", exc));
                            if (!File.Exists(replaceFilePath))
                            {
                                throw;
                            }
                        }
                    }

                    // Also checked between entries, so a cancel requested while a directory entry
                    // or a small file is handled stops before the next entry.
                    if (result.Cancelled || _upgradeWorker.CancellationPending)
                    {
                        result.Cancelled = true;
                        break;
                    }
                } //while
            }

            if (!result.Cancelled)
            {
                result.IsSccessed = true;
            }
        }

        /// <summary>
        /// 确认压缩包条目解压后位于指定目录内
        /// </summary>
        private static void EnsureInsideDirectory(string baseDirPath, string entryName)
        {
            // Both paths are normalised with GetFullPath, and the base always ends with a
            // separator. Without that separator, "C:\app2\x" would pass a prefix check against
            // "C:\app".
            string basePath = Path.GetFullPath(baseDirPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("更新包中的文件路径无效：" + entryName);
            }
        }

        /// <summary>
        /// Deletes every recorded new file first, then copies backups over those same paths. A path
        /// with no backup, meaning a file the package added, stays deleted.
        /// </summary>
        private void RestoreOldFiles(UpgradeResult result)
        {
            _upgradeWorker.ReportProgress(60, "正在删除已更新的文件...");
            foreach (string newFileName in result.SuccessedFileNames)
            {
                if (File.Exists(newFileName))
                {
                    _upgradeWorker.ReportProgress(60, string.Format("正在删除文件{0}...", Path.GetFileName(newFileName)));
                    File.Delete(newFileName);
                }
            }
            if (result.IsNeedBackup)
            {
                _upgradeWorker.ReportProgress(50, "正在还原原版本文件...");
                foreach (string newFileName in result.SuccessedFileNames)
                {
                    _upgradeWorker.ReportProgress(50, string.Format("正在还原文件{0}...", Path.GetFileName(newFileName)));
                    // Example: "C:\app\sub\a.dll" with unzip root "C:\app\" and backup root
                    // "C:\app\backupX\" maps to "C:\app\backupX\sub\a.dll".
                    string backFileName = newFileName.Replace(result.UnzipDirPath, result.BackupDirPath);
                    if (File.Exists(backFileName))
                    {
                        File.Copy(backFileName, newFileName, true); //还原文件
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取exe配置文件中的升级参数（区分大小写）
        /// </summary>
        /// <returns>若未配置，则返回默认参数</returns>
        private string GetUpgradeVersionKey()
        {
            try
            {
                // A missing config file or a missing key throws here (the indexer returns null,
                // then .Value is read), and the catch falls through to the default key.
                string key = ConfigurationManager.OpenExeConfiguration(GetAppFullPath()).AppSettings.Settings["UpgradeVersionKey"].Value;
                if (!string.IsNullOrEmpty(key))
                {
                    return key;
                }
            }
            catch
            {
                //ignored
            }
            return "PcSignInV5Upgrade";
        }

        /// <summary>
        /// 获取exe配置文件中的服务端地址（区分大小写）
        /// </summary>
        /// <returns>若未配置，则返回默认参数</returns>
        private static string GetApiServerUrl()
        {
            try
            {
                // Same lookup as the version key, against the same executable's config, with a
                // built-in default base address.
                string key = ConfigurationManager.OpenExeConfiguration(GetAppFullPath()).AppSettings.Settings["ApiServerBaseUri"].Value;
                if (!string.IsNullOrEmpty(key))
                {
                    return key;
                }
            }
            catch
            {
                //ignored
            }
            return "http://newapi.meetingassist.example";
        }

        /// <summary>
        /// Used to find the main program's config, its file version, and the process to restart.
        /// </summary>
        private static string GetAppFullPath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "31会议助手.exe");
        }

        /// <summary>
        /// 验证文件
        /// </summary>
        /// <param name="filename"></param>
        private bool CheckFile(string filename)
        {
            // GetUpgradeFileSize returns "error" when it fails, which never equals a digit string,
            // so an unreachable server makes the check fail. Example: a 1048576-byte file matches
            // only when the response holds "filesize":"1048576".
            bool result = false;

            var fileLength = GetUpgradeFileSize();
            FileStream fs = File.Open(filename, FileMode.Open);
            result = string.Equals((fs.Length).ToString(), fileLength);

            fs.Close();
            return result;
        }

        /// <summary>
        /// 添加版本头信息
        /// </summary>
        /// <param name="myRequest"></param>
        public static void ProcessVersionHeader(HttpWebRequest myRequest)
        {
            //获取版本号
            FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(GetAppFullPath());

            myRequest.Headers.Add("ClientType", "PC");
            myRequest.Headers.Add("ClientVersion", fileInfo.ProductVersion);
        }

        /// <summary>
        /// 获取最新版本更新包的文件大小
        /// </summary>
        /// <returns></returns>
        private string GetUpgradeFileSize()
        {
            string result = "error";

            try
            {
                //获取版本号
                FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(GetAppFullPath());
                //获取最新版本信息
                string lastVersionInfo =
                    UpgradeHelper.GetUrlContent(
                        new Uri(string.Format("{0}/Json/GetLastVersionHandler.ashx?from={1}&version={2}",
                            GetApiServerUrl(),
                            GetUpgradeVersionKey(),
                            fileInfo.ProductVersion)),
                        HttpMethod.GET);

                Regex regex = new Regex(@"filesize\"":\""(\d+)\""", RegexOptions.IgnoreCase);
                if (regex.IsMatch(lastVersionInfo))
                {
                    result = regex.Match(lastVersionInfo).Groups[1].Value;
                }

                //是否强制更新
                regex = new Regex(@"must\"":\""(\d+)\""", RegexOptions.IgnoreCase);
                // When no "must" field is present, _mustUpgrade keeps its previous value, which is
                // false on the first run.
                if (regex.IsMatch(lastVersionInfo))
                {
                    Match match = regex.Match(lastVersionInfo);
                    _mustUpgrade = result == match.Groups[1].Value;
                }
                // This method runs on the worker thread, so control changes are marshalled through
                // Invoke. The worker blocks until the UI applies them.
                ThreadSafeRun(() =>
                {
                    btnCancel.Visible = !_mustUpgrade;
                    btnClose.Visible = !_mustUpgrade;
                });
            }
            catch
            {
            }

            return result;
        }

        /// <summary> 
        /// 复制文件夹及文件 
        /// </summary> 
        ///<param name="sPath">原文件路径</param> 
        ///<param name="dPath">复制目标文件路径</param> 
        private void CopyDirectory(string sPath, string dPath)
        {
            if (!Directory.Exists(dPath))
            {
                Directory.CreateDirectory(dPath);//目标目录不存在则创建 
            }

            DirectoryInfo folders = new DirectoryInfo(sPath);
            DirectoryInfo[] folder = folders.GetDirectories();

            CopyFile(folders, dPath);//拷贝文件

            if (folder.Length > 0)
            {
                foreach (DirectoryInfo subFolder in folder)
                {
                    string newSpath = subFolder.FullName;
                    var newDpath = newSpath.Replace(sPath, dPath);
                    if (!Directory.Exists(newDpath))
                        Directory.CreateDirectory(newDpath);
                    
                    // 拷贝文件
                    CopyFile(subFolder, newDpath);
                    //递归拷贝
                    CopyDirectory(newSpath, newDpath);  
                }
            }
        }

        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="desPath"></param>
        private void CopyFile(DirectoryInfo path, string desPath)
        {
            string thisPath = path.FullName;
            FileInfo[] files = path.GetFiles();
            foreach (FileInfo file in files)
            {
                // Maps each file into desPath by string prefix replacement and overwrites any
                // existing file.
                string targetPath = file.FullName.Replace(thisPath, desPath);
                file.CopyTo(targetPath, true);
            }
        }

        #region 后台事件
        /// <summary>
        /// Raised on the UI thread. Every value DoWork reports lies between 0 and 100, which keeps
        /// ProgressBar.Value in range.
        /// </summary>
        void _upgradeWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
            lblProgressValue.Text = e.ProgressPercentage + "%";
            if (e.UserState != null)
            {
                lblUseState.Text = e.UserState.ToString();
            }
        }

        /// <summary>
        /// Hides the progress controls and turns the cancel button into the restart button, whose
        /// caption btnCancel_Click later checks. It then shows the outcome both in the label and in
        /// a message box.
        /// </summary>
        private void _upgradeWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ThreadSafeRun(() =>
            {
                lblUseState.Visible = false;
                progressBar.Visible = false;
                lblProgressValue.Visible = false;

                btnCancel.Text = @"重启程序";
                btnCancel.Visible = true;
                btnClose.Visible = true;

                lblMessage.AutoSize = true;
                var msg = "";
                var icon = MessageBoxIcon.Asterisk;
                if (e.Result is Exception)
                {
                    const string result = "更新失败：";
                    var message = result + ((Exception)e.Result).Message;
                    lblMessage.Text = message;
                    icon = MessageBoxIcon.Error;
                }
                else
                {
                    // DoWork stores either an Exception or an UpgradeResult, so once the Exception
                    // case is ruled out this cast yields the result object.
                    var data = (e.Result as UpgradeResult);
                    if (data.IsSccessed)
                    {
                        const string result = "更新完成！";
                        lblMessage.Text = result;
                        lblMessage.Image = Resources.Icon_UpgradeSuccess;
                        icon = MessageBoxIcon.Information;
                    }
                    else
                    {
                        const string result = "取消更新完成！";
                        lblMessage.Text = result;
                        icon = MessageBoxIcon.Warning;
                    }
                }
                // The label auto-sized to its text alone, so 40 pixels are added for the success
                // icon before the label is centred in panelMain.
                if (lblMessage.Image != null)
                {
                    var textWidth = lblMessage.Width;//此时Width为实际显示文本的宽度
                    lblMessage.AutoSize = false;
                    lblMessage.Width = lblMessage.Image != null ? textWidth + 40 : textWidth;
                }
                lblMessage.Location = new Point((panelMain.Width - lblMessage.Width) / 2, lblMessage.Location.Y);
                if (string.IsNullOrEmpty(msg))
                {
                    msg = lblMessage.Text;
                }
                MessageBox.Show(msg,
                    (icon == MessageBoxIcon.Warning ? "警告" : (icon == MessageBoxIcon.Error ? "错误" : "提示")),
                    MessageBoxButtons.OK, icon);
            });
        }

        private void ThreadSafeRun(Action action)
        {
            // Invoke runs the action synchronously; when called from the UI thread, as in
            // RunWorkerCompleted, it runs inline.
            MethodInvoker invoker = action.Invoke;
            Invoke(invoker);
        }
        #endregion

        /// <summary>
        /// Clears the icon set by the designer, so a failed or cancelled run shows text only, then
        /// starts the upgrade as soon as the window loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            lblMessage.Image = null;

            //执行更新或是安装
            _upgradeWorker.RunWorkerAsync();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            //图标按钮
            CancelUpgrade();
        }

        private void btnCancel_MouseEnter(object sender, EventArgs e)
        {
            btnCancel.BackgroundImage = Resources.bg_btn2_mouseover;
            btnCancel.ForeColor = Color.White;
        }

        private void btnCancel_MouseLeave(object sender, EventArgs e)
        {
            btnCancel.BackgroundImage = Resources.bg_btn2;
            btnCancel.ForeColor = Color.FromArgb(75, 96, 107);
        }

        private void panelTop_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(
                panelTop.CreateGraphics(), panelTop.ClientRectangle,
                Color.FromArgb(227, 227, 227), 1, ButtonBorderStyle.None,
                Color.FromArgb(227, 227, 227), 1, ButtonBorderStyle.None,
                Color.FromArgb(227, 227, 227), 1, ButtonBorderStyle.None,
                Color.FromArgb(227, 227, 227), 1, ButtonBorderStyle.Solid);
        }

        #region
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caption doubles as a state flag: it becomes the restart text only after the
            // worker has completed.
            if (btnCancel.Text == @"重启程序")
            {
                try
                {
                    Process.Start(GetAppFullPath());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(@"启动失败，请尝试手动以管理员身份运行程序！错误：" + ex.Message,
                        @"错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The window closes whether or not the restart succeeded.
                    Close();
                }
            }
            else
            {
                CancelUpgrade();
            }
        }

        /// <summary>
        /// While the worker runs, this only requests cancellation; the window stays open until the
        /// completion handler offers a restart. Once the worker has finished, it closes the window.
        /// </summary>
        private void CancelUpgrade()
        {
            // 正在更新，先取消执行
            if (_upgradeWorker.IsBusy)
            {
                _upgradeWorker.CancelAsync();
            }
            else
            {
                Close();
            }
        }
        #endregion
        

        #region 摧毁
        /// <summary>
        /// Releases the designer component container when one exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Three rows: a 36-pixel title bar, a filling main panel with progress and message, and a
        /// 76-pixel button strip. Both buttons start hidden until GetUpgradeFileSize or completion
        /// shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelUserRegion = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.lblProgressValue = new System.Windows.Forms.Label();
            this.lblUseState = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.tableLayoutPanelUserRegion.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelUserRegion
            // 
            this.tableLayoutPanelUserRegion.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelUserRegion.ColumnCount = 1;
            this.tableLayoutPanelUserRegion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanelUserRegion.Controls.Add(this.panelMain, 0, 1);
            this.tableLayoutPanelUserRegion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelUserRegion.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelUserRegion.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelUserRegion.Name = "tableLayoutPanelUserRegion";
            this.tableLayoutPanelUserRegion.RowCount = 3;
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelUserRegion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanelUserRegion.Size = new System.Drawing.Size(480, 320);
            this.tableLayoutPanelUserRegion.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 244);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(480, 76);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = Resources.bg_btn2;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.btnCancel.Location = new System.Drawing.Point(175, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(130, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消安装";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.MouseEnter += new System.EventHandler(this.btnCancel_MouseEnter);
            this.btnCancel.MouseLeave += new System.EventHandler(this.btnCancel_MouseLeave);
            // 
            // panelTop
            // 
            this.panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Controls.Add(this.btnClose);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(480, 36);
            this.panelTop.TabIndex = 0;
            this.panelTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTop_Paint);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblTitle.Location = new System.Drawing.Point(10, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(69, 20);
            this.lblTitle.TabIndex = 10002;
            this.lblTitle.Text = "版本升级";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = Resources.btnClose;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(446, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(22, 22);
            this.btnClose.TabIndex = 10001;
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.White;
            this.panelMain.Controls.Add(this.lblProgressValue);
            this.panelMain.Controls.Add(this.lblUseState);
            this.panelMain.Controls.Add(this.progressBar);
            this.panelMain.Controls.Add(this.lblMessage);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 36);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(480, 208);
            this.panelMain.TabIndex = 2;
            // 
            // lblProgressValue
            // 
            this.lblProgressValue.AutoSize = true;
            this.lblProgressValue.BackColor = System.Drawing.Color.Transparent;
            this.lblProgressValue.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblProgressValue.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblProgressValue.Location = new System.Drawing.Point(408, 100);
            this.lblProgressValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblProgressValue.Name = "lblProgressValue";
            this.lblProgressValue.Size = new System.Drawing.Size(26, 17);
            this.lblProgressValue.TabIndex = 11;
            this.lblProgressValue.Text = "0%";
            // 
            // lblUseState
            // 
            this.lblUseState.AutoSize = true;
            this.lblUseState.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblUseState.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblUseState.Location = new System.Drawing.Point(39, 100);
            this.lblUseState.Margin = new System.Windows.Forms.Padding(0);
            this.lblUseState.Name = "lblUseState";
            this.lblUseState.Size = new System.Drawing.Size(113, 17);
            this.lblUseState.TabIndex = 10;
            this.lblUseState.Text = "正在启动升级进程...";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(40, 120);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(400, 23);
            this.progressBar.TabIndex = 9;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMessage.ForeColor = System.Drawing.Color.FromArgb(75, 96, 107);
            this.lblMessage.Image = Resources.Icon_UpgradeSuccess;
            this.lblMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMessage.Location = new System.Drawing.Point(125, 48);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(166, 40);
            this.lblMessage.TabIndex = 6;
            this.lblMessage.Text = "正在升级到新版本";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmDoUpgrade
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 320);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanelUserRegion);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpgrade";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.tableLayoutPanelUserRegion.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
