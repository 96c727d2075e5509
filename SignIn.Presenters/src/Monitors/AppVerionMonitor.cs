/*
 * Asks a web endpoint for the latest release of this application and reports the result through an
 * event. StartDetectNewVersion checks the client type and connectivity, runs GetNewVersionInfo on
 * a BackgroundWorker and raises DetectNewVersionCompleted from the completion callback. A failed
 * request yields a placeholder carrying the current version, so subscribers then see no newer
 * version.
 */
using System;
using SignIn.Framework;
using System.ComponentModel;
using Newtonsoft.Json;
using SignIn.Common;
using SignIn.Framework.Helper;
using SignIn.Common.Enums;
using SignIn.Framework.OAuth;
using SignIn.Framework.Monitors;
namespace SignIn.Presenters.Monitors
{
    /// <summary>
    /// 监控应用程序的更新情况
    /// </summary>
    public class AppVerionMonitor
    {
        /// <summary>
        /// Single shared instance; the private constructor stops other code from creating more, so
        /// every subscriber attaches to this one event.
        /// </summary>
        public static readonly AppVerionMonitor Default = new AppVerionMonitor();

        private AppVerionMonitor()
        {
        }

        /// <summary>
        /// 当前版本
        /// </summary>
        public Version CurrentVersion
        {
            get { return ApplicationFramework.CurrentParameter.Version; }
        }

        public string CurrentUpgradeVersionKey
        {
            get { return ApplicationFramework.CurrentParameter.UpgradeVersionKey; }
        }

        /// <summary>
        /// 获取新的版本內容
        /// </summary>
        /// <returns></returns>
        private AppVersion GetNewVersionInfo()
        {
            try
            {
                string version = this.CurrentVersion.ToString(3);
                
                var url = OAuthBase.BuildUri(string.Format("/Json/GetLastVersionHandler.ashx?from={0}&version={1}", this.CurrentUpgradeVersionKey, version));
                string result = HttpHelper.GetUrlContent(url, HttpMethod.Get);
                return JsonConvert.DeserializeObject<AppVersion>(result);
            }
            catch (Exception ex)
            {
                // Any failure in the request or the JSON parsing is logged and turned into a null
                // return, so no exception reaches the worker.
                Logger.Error(ex);
            }
            return null;
        }

        public void StartDetectNewVersion()
        {
            if (ApplicationFramework.CurrentParameter.IsLanClient) return;//分机不需要处理
            // When neither online mode nor auto mode with an external network applies, no check
            // runs and the event is never raised.
            if (ApplicationFramework.CurrentParameter.IsOnline || (ApplicationFramework.CurrentParameter.IsAuto && NetworkStatusMonitor.DefaultMonitor.HasExtranet))
            {
                var worker = new BackgroundWorker();

                worker.DoWork += (sender, args) =>
                {
                    var appNewVersion = GetNewVersionInfo();
                    args.Result = appNewVersion;
                };


                worker.RunWorkerCompleted += (sender, args) =>
                {
                    var appNewVersion = args.Result as AppVersion;
                    // A null result becomes a placeholder whose version equals the current one,
                    // e.g. current 3.1.0 gets "3.1.0", which HasNewVersion reports as not newer;
                    // handlers therefore always receive a non-null AppNewVersion.
                    if (appNewVersion == null)
                    {
                        appNewVersion = new AppVersion();
                        appNewVersion.Version = this.CurrentVersion.ToString(3);
                    }
                    this.DetectNewVersionCompleted?.Invoke(this, new DetecteNewVersionCompletedEventArgs(this.CurrentVersion, appNewVersion));
                };
                worker.RunWorkerAsync();
            }
        }

        public event EventHandler<DetecteNewVersionCompletedEventArgs> DetectNewVersionCompleted;
    }
}
