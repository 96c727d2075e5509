/*
 * Builds a zip of the local database and log folders, uploads it, and posts an error report for
 * the current event. SendSignInErrorLog runs these steps in order inside BackWorkExecuter, with
 * progress at 30, 60, 90 and 100. CreateLocalFileZipPath rebuilds a staging folder under the
 * application base directory and zips it. UploadLocalFile returns the server path of the first
 * upload result, or an empty string. SaveSignInErrorLog posts the report fields with that path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.OAuth;
using SignIn.Framework.Resource;
using SignIn.ViewInterfaces;

namespace SignIn.Presenters
{
    /// <summary>
    /// 签到错误日志Presenter
    /// </summary>
    public class SignInErrorLogPresenter
    {
        #region Fields

        private IViewBase _view;
        private readonly BackWorkExecuter _workExecuter;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// 初始化SignInErrorLogPresenter的新实例
        /// </summary>
        public SignInErrorLogPresenter(IViewBase view)
        {
            _view = view;

            _workExecuter = new BackWorkExecuter(view);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// 发送签到错误日志服务端
        /// </summary>
        public void SendSignInErrorLog(string remark, string errorMessage)
        {
            // A failure while zipping, uploading or posting goes to the view (HandleException), and
            // Completed then skips SendSuccess.
            _workExecuter.Process(() =>
            {
                    // With no current event, the report goes out with event id 0.
                    var eventId = ApplicationFramework.CurrentEvent == null ? 0 : ApplicationFramework.CurrentEvent.EventId;
                    _view.ShowProgress(30, SR.GetResource("正在生成压缩包"));
                    var zipPath = CreateLocalFileZipPath();
                    _view.ShowProgress(60, SR.GetResource("正在上传压缩包"));
                    var zipNetPath = UploadLocalFile(zipPath);
                    _view.ShowProgress(90, SR.GetResource("正在提交错误报告"));
                    // If the upload produced no path, the report is still posted, with an empty
                    // filezippath.
                    SaveSignInErrorLog(eventId, remark, errorMessage, zipNetPath);



                _view.ShowProgress(100, "");
            }).Completed(() =>
            {
                // The constructor accepts any IViewBase. Only a view that implements
                // ISendSignInErrorLogView is told that the send succeeded.
                if (_view is ISendSignInErrorLogView)
                {
                    ((ISendSignInErrorLogView)_view).SendSuccess();
                }
            }, true).Run();
        }

        private string CreateLocalFileZipPath()
        {
            // The staging folder and the zip both sit under the application base directory and are
            // reused on every send.
            var desDir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "signInErrorlog");
            var zipPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "signInErrorlog.zip");

            // The folder DbFactory stores in (the whole entity version with the dots removed, e.g. "Db0000").
            var dbDir = Path.GetDirectoryName(DataAccess.DbFactory.DbNameFormater);
            var logDir = "Logs";

            // Both source folders are resolved relative to the base directory, so they must exist
            // there for the copy to find them.
            var dbDirPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dbDir);
            var logDirPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, logDir);
            //删除已存在的压缩包
            if (System.IO.File.Exists(zipPath))
            {
                System.IO.File.Delete(zipPath);
            }
            // An existing staging folder is cleared instead of recreated, so files from an earlier
            // report are not zipped again.
            if (System.IO.Directory.Exists(desDir))
            {
                FileHelper.DeleteFiles(desDir);
            }
            else
            {
                System.IO.Directory.CreateDirectory(desDir);
            }
            // Database and log files are copied into the same flat staging folder before it is
            // compressed into zipPath.
            FileHelper.CopyFilesToDir(dbDirPath, desDir);
            FileHelper.CopyFilesToDir(logDirPath, desDir);
            CompressionHelper.ZipFile(desDir, zipPath, 9, "");
            return zipPath;
        }

        private string UploadLocalFile(String sourceFile)
        {
            const string url = "/common/FileUploadHandler.ashx";
            // A missing zip yields an empty path instead of an exception, so the report can still
            // be saved.
            if (string.IsNullOrEmpty(sourceFile) || !System.IO.File.Exists(sourceFile))
            {
                return "";
            }
            // The relative handler path is made absolute with OAuthBase.BuildUri. No extra form
            // fields are sent.
            var result = HttpUploadHelper.MongoUpload(OAuthBase.BuildUri(url).AbsoluteUri,
                sourceFile, new NameValueCollection(), null);
            if (result == null || result.Count < 1)
            {
                return "";
            }
            return result[0].Path;
        }

        private void SaveSignInErrorLog(long eventId, string remark, string errorMessage, string fileZipPath)
        {
            // The source query value is left open here. The application key is appended when the
            // URI is built below.
            const string url = "/EventV6/SignInErrorLog/SaveSignInErrorLog.ashx?source=";
            var nameValueList = new[]
                {
                        new KeyValuePair<string, string>("eid", eventId.ToString()),
                        new KeyValuePair<string, string>("fromclient", "PC"),
                        new KeyValuePair<string, string>("remark", remark),
                        new KeyValuePair<string, string>("errormessage", errorMessage),
                        new KeyValuePair<string, string>("filezippath", fileZipPath)
                };
            // The response is not read. Any exception raised here reaches the executer, which
            // means the success callback does not run.
            HttpHelper.GetUrlContent(
            OAuthBase.BuildUri(url + Builtin.Application.AppKey),
            HttpMethod.Post, nameValueList);
        }

        #endregion Methods
    }
}
