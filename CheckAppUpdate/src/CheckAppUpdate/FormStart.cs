/*
 * Downloads an update archive, stops a running client process, extracts the archive into the
 * updater's own base directory on a background worker, and then either relaunches the client or
 * shows a failure message. The constructor starts the download, the WebClient events drive the
 * progress bar and completion, and completion starts a BackgroundWorker whose DoWork extracts and
 * whose RunWorkerCompleted runs back on the UI thread. State passes through fields:
 * downloadedFiles says what to extract, exeFileName and basedir form the relaunch path, and
 * FileError, set during extraction, chooses between relaunch and the message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using SignIn.Common.Enums;
using SignIn.Framework.OAuth;

namespace CheckAppUpdate
{
    public partial class FormStart : Form
    {
        /// <summary>
        /// Holds an update description; the constructor fills only BatUpdateUrl, while
        /// GetUpdateFile fills it from the JSON reply.
        /// </summary>
        public class UpdateEntry
        {
            public double VersionId
            {
                get;
                set;
            }

            public string Url
            {
                get;
                set;
            }

            public string BatUpdateUrl
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Set by DownLoadFile to the AutoUpdate folder under the startup path; downloadedFiles is
        /// built from it.
        /// </summary>
        private string BaseDirPath = "";

        /// <summary>
        /// Relaunch directory: taken from the stopped process in wc_DownloadFileCompleted, then
        /// overwritten by Unzipfile with the updater's base directory, so the relaunch uses the
        /// latter.
        /// </summary>
        private string basedir = "";

        /// <summary>
        /// Set on the worker thread when an entry or the archive fails and read on the UI thread
        /// after the worker ends; nothing resets it.
        /// </summary>
        private bool FileError;

        private string exeFileName = "";

        private string[] downloadedFiles;

        public FormStart()
        {
            InitializeComponent();
            // The app setting wins; the built-in URL is used only when the key is absent.
            FormStart.UpdateEntry updateEntry = new FormStart.UpdateEntry
            {
                BatUpdateUrl = ConfigurationManager.AppSettings["BatUpdateUrl"] ?? "http://files.example/Uploads/Files/2018/09/19/6367297372863020776322.zip"
            };
            // The download starts while the form is still being constructed.
            DownLoadFile(updateEntry);
        }

        public void DownLoadFile(FormStart.UpdateEntry model)
        {
            WebClient wc = new WebClient();
            string DownloadUrl = model.BatUpdateUrl;
            string LocalPath = Application.StartupPath + "\\AutoUpdate";
            BaseDirPath = LocalPath;
            // The archive is always saved as update.zip in that folder, and that one path is the
            // only entry to extract.
            downloadedFiles = new string[] { Path.Combine(BaseDirPath, "update.zip") };
            if (!Directory.Exists(LocalPath))
            {
                Directory.CreateDirectory(LocalPath);
            }
            string FileName = "update.zip";
            // DownloadFileAsync returns at once; progress and completion arrive through the two
            // handlers attached next.
            wc.DownloadFileAsync(new Uri(DownloadUrl), LocalPath + "\\" + FileName);
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
        }

        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            label2.Text = "下载完成，准备更新...";

            exeFileName = string.Empty;
            // If several processes match, only the first is stopped; if none, exeFileName stays
            // empty.
            Process[] ps = Process.GetProcessesByName("31微信墙客户端");
            if (ps != null && ps.Length > 0)
            {
                Process p = ps.FirstOrDefault();
                exeFileName = p.MainModule.ModuleName;
                // Removing the module name from the full path leaves the folder with its trailing
                // separator, e.g. C:\App\a.exe with a.exe gives C:\App\.
                basedir = p.MainModule.FileName.Replace(exeFileName, "");
                // The process is stopped before the worker starts extracting.
                p.Kill();
            }
            progressBar1.Visible = false;
            label2.Visible = false;
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            // The array comes back to worker_DoWork as e.Argument.
            bgWorker.RunWorkerAsync(downloadedFiles);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (FileError)
            {
                label2.Text = "启动程序...";
            }
            else
            {
                label2.Text = "更新完成，启动程序...";
            }
            // DoEvents lets the new label text paint before Sleep blocks the UI thread for two
            // seconds.
            Application.DoEvents();
            System.Threading.Thread.Sleep(2000);
            if (!FileError)
            {
                // Joins basedir and exeFileName with "//"; basedir here is the value Unzipfile
                // left.
                Process.Start(basedir + "//" + exeFileName);
            }
            else
            {
                MessageBox.Show(@"更新失败，请重新更新或至 http://downloads.example/wall 下载最新版重新安装");
            }
            Close();
        }

        /// <summary>
        /// Deletes each downloaded file that exists; the first exception ends the loop and its
        /// message goes to Errors.txt.
        /// </summary>
        private void Clear()
        {
            try
            {
                string[] files = downloadedFiles;
                for (int i = 0; i < files.Length; i++)
                {
                    string file = files[i];
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception ex)
            {
                SaveException(ex.Message);

            }
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, so the label is changed through Invoke on the UI
            // thread.
            label2.Invoke((MethodInvoker)(() => label2.Text = "正在解压更新文件,请稍候..."));
            string[] files = (string[])e.Argument;
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                if (File.Exists(file))
                {
                    Unzipfile(file);
                }
            }
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Extracts every file entry into the base directory, then deletes the archive. A failing
        /// entry sets FileError and extraction goes on with the next one; a failure of the archive
        /// as a whole sets FileError and still deletes it.
        /// </summary>
        private void Unzipfile(string file)
        {
            try
            {
                using (ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(file)))
                {
                    basedir = AppDomain.CurrentDomain.BaseDirectory;
                    ZipEntry entry;
                    while ((entry = zipInputStream.GetNextEntry()) != null)
                    {
                        if (!entry.IsDirectory)
                        {
                            string filename = entry.Name;
                            if (!string.IsNullOrEmpty(filename))
                            {
                                try
                                {
                                    filename = Path.GetFullPath(Path.Combine(basedir, filename));
                                    // The resolved path must stay under the base directory: with
                                    // base C:\App\ an entry ..\x.dll resolves to C:\x.dll, fails
                                    // this test, is skipped and sets FileError.
                                    if (!filename.StartsWith(Path.GetFullPath(basedir), StringComparison.OrdinalIgnoreCase))
                                    {
                                        FileError = true;
                                        continue;
                                    }
                                    // Writes each target path to Errors.txt before the file is
                                    // written.
                                    SaveException(filename);
                                    if (File.Exists(filename))
                                    {
                                        // Removing the old file first matters because OpenOrCreate
                                        // does not truncate, so a longer old file would keep its
                                        // tail.
                                        File.Delete(filename);
                                    }
                                    string dir = Path.GetDirectoryName(filename);
                                    if (!Directory.Exists(dir))
                                    {
                                        Directory.CreateDirectory(dir);
                                    }
                                    using (FileStream writer = File.Open(filename, FileMode.OpenOrCreate))
                                    {
                                        int size = 2048;
                                        byte[] data = new byte[2048];
                                        // Copies the entry in 2048-byte chunks until Read returns
                                        // 0 at the end of the entry.
                                        while (true)
                                        {
                                            size = zipInputStream.Read(data, 0, data.Length);
                                            if (size > 0)
                                                writer.Write(data, 0, size);
                                            else
                                                break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex.ToString());
                                    FileError = true;
                                }
                            }
                        }
                    }
                }
                // Reached after all entries, including failed ones, so the archive is removed
                // either way.
                File.Delete(file);
            }
            catch (Exception ex)
            {
                SaveException(ex.Message);
                //解压失败
                FileError = true;
                File.Delete(file);

            }
        }

        /// <summary>
        /// The reported 0 to 100 percentage maps directly onto the bar's default range.
        /// </summary>
        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        public FormStart.UpdateEntry GetUpdateFile()
        {
            // Requests a JSON list through HttpHelper with a fixed query and maps the reply onto
            // UpdateEntry by property name.
            string json = HttpHelper.GetUrlContent(OAuthBase.BuildUri("/common/GetEventFileListHandler.ashx?eid=46236869&name=wallpc"), HttpMethod.Get, new KeyValuePair<string, string>[0]);

            return JsonConvert.DeserializeObject<FormStart.UpdateEntry>(json);
        }

        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="error"></param>
        public void SaveException(string error)
        {
            // Appends a timestamp line and a message line to Errors.txt in the base directory; the
            // true argument appends instead of overwriting.
            using (StreamWriter sw = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errors.txt"), true))
            {
                sw.WriteLine(DateTime.Now);
                sw.WriteLine(error);
                sw.Close();
            }
        }
    }
}
