/*
 * Keeps a list of sign-in URLs fetched through a remote model. Each URL is saved as a 500-pixel
 * QR-code image under the base path and given an expiry 30 seconds ahead. A 2-second timer removes
 * entries, and their files, 30 seconds after they expire, then requests the current path, which
 * starts a background fetch when no unexpired URL remains. WxSignInUrlRefreshed fires after a URL
 * is added or expired ones are removed. The list itself is the lock for every read and write.
 */
using SignIn.Common;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Framework.Helper;
using SignIn.Framework.Monitors;
using SignIn.SelfService.Core.Remote;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;

namespace SignIn.SelfService.Core.Business.PrintTicket {
    public class WxSignInQrCodeImageManager {
        /// <summary>
        /// Used twice: first as the validity window, then as the extra time before removal. For
        /// example, a URL fetched at 10:00:00 expires at 10:00:30 and is no longer offered, but it
        /// is still monitored until 10:01:00, when it is removed.
        /// </summary>
        private static readonly TimeSpan ExpirTimeSpan = TimeSpan.FromSeconds(30);        
        private readonly WxSignInRemoteModel _remoteModel;
        private readonly string _basePath;
        private readonly SelfMachineUseAuthorizationInfo _authInfo;
        private readonly IList<WxSignInUrlInfo> _urlInfos = new List<WxSignInUrlInfo>();
        /// <summary>
        /// The fetch runs on a BackgroundWorker so the timer thread does not wait on the remote
        /// call; the IsBusy check keeps it to one fetch at a time.
        /// </summary>
        private readonly System.ComponentModel.BackgroundWorker _generatNewWorker = new BackgroundWorker();
        private readonly System.Timers.Timer _expireClearTimer = new System.Timers.Timer(2000);
        public WxSignInQrCodeImageManager(SelfMachineUseAuthorizationInfo authInfo, string basePath) {
            if (authInfo==null) {
                throw new ArgumentNullException("authInfo");
            }
            if (string.IsNullOrEmpty(basePath)) {
                throw new ArgumentNullException("basePath");
            }
            this._authInfo = authInfo;
            this._basePath = basePath;
            _remoteModel=new WxSignInRemoteModel();
            _generatNewWorker.DoWork += _generatNewWorker_DoWork;
            _expireClearTimer.Elapsed += _expireClearTimer_Elapsed;
            _expireClearTimer.Enabled = true;
        }

        void _expireClearTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            // Locks the timer object so a tick is skipped while the previous tick is still
            // running.
            if (Monitor.TryEnter(_expireClearTimer)) {
                try {
                    ClearExpired();
                    // The returned path is discarded; the call is made to start a fetch when no
                    // unexpired URL is left.
                    GetWxSignInUrlQrCodePath();
                }
                finally {
                    Monitor.Exit(_expireClearTimer);
                }
            }
        }

        void _generatNewWorker_DoWork(object sender, DoWorkEventArgs e) {
            GeneratNew();
        }
        private void GeneratNew() {
            // With no external network nothing is fetched, and a later tick tries again.
            if (NetworkStatusMonitor.DefaultMonitor.HasExtranet) {
                var url = _remoteModel.GetNewWxSignInUrlInfo(_authInfo);
                if (url!=null){
                    lock (_urlInfos) {
                        url.ExpireTime = DateTime.Now.Add(ExpirTimeSpan);
                        _urlInfos.Add(url);
                        // The image is written while the lock is held, so a reader that finds the
                        // URL has its file already saved; the event is also raised while the lock
                        // is held.
                        using (var bmp = BarcodeHelper.CreateQRCode(url.Url, 500)) {
                            string path = GetLocalImageFullPath(url);
                            bmp.Save(path);
                        }
                        OnWxSignInUrlRefreshed(new System.EventArgs());
                    }
                }
            }            
        }

        #region public method

        public string GetWxSignInUrlQrCodePath() {
            try {
                var info = GetLastNotExpireUrlInfo();
                if (info==null){
                    if (!_generatNewWorker.IsBusy){
                        // An empty string means no image is ready yet. A fetch is started unless
                        // one is already running.
                        _generatNewWorker.RunWorkerAsync();
                    }
                    return "";
                }
                return GetLocalImageFullPath(info);
            }
            catch (Exception ex) {
                Logger.Error(ex);                
                return "";
            }
           
        }
        public List<string> GetNeedMoniteWxSignInGuids() {
            lock (_urlInfos) {
                // Includes URLs that have expired but are still inside the grace period before
                // removal.
                return _urlInfos.Where(t => !CanRemove(t)).Select(t => t.Id).ToList();
            }
        }
        #endregion
        #region helper method
        private WxSignInUrlInfo GetLastNotExpireUrlInfo() {
            lock (_urlInfos) {
                // URLs are appended in fetch order, so the last unexpired one is the newest.
                return _urlInfos.LastOrDefault(t => !IsExpired(t));
            }
        }
        private bool IsExpired(WxSignInUrlInfo urlInfo) {
            return urlInfo.ExpireTime < DateTime.Now;
        }
        private string GetLocalImageFullPath(WxSignInUrlInfo url) {
            // The directory is created whenever a path is built, including on the removal path.
            if (!Directory.Exists(_basePath)) {
                Directory.CreateDirectory(_basePath);
            }
            return Path.Combine(_basePath, url.Id + ".jpg");
        }
        private bool CanRemove(WxSignInUrlInfo url) {
            return url.ExpireTime.Add(ExpirTimeSpan)<=DateTime.Now;
        }
        private void ClearExpired() {
            lock (_urlInfos) {
                var urls = _urlInfos.Where(CanRemove).ToList();
                if (urls.Any()) {
                    foreach (var url in urls) {                        
                        RemoveExpiredUrl(url);
                    }
                    // Raised only when at least one entry was removed.
                    OnWxSignInUrlRefreshed(new System.EventArgs());
                }
            }
        }
        /// <summary>
        /// Must be called with the list lock held. A failed file delete is logged and does not stop
        /// removal of other entries.
        /// </summary>
        private void RemoveExpiredUrl(WxSignInUrlInfo url) {
            _urlInfos.Remove(url);
            string file = GetLocalImageFullPath(url);
            try {
                if (File.Exists(file)) {
                    File.Delete(file);
                }
            }
            catch (Exception ex) {
                Logger.Error(ex);
            }
        }
        #endregion
        #region events
        public event EventHandler WxSignInUrlRefreshed;

        protected virtual void OnWxSignInUrlRefreshed(System.EventArgs args) {
            if (WxSignInUrlRefreshed != null) { 
                WxSignInUrlRefreshed(this, args); 
            }
        }
        #endregion
        
        }

    public class WxSignInUrlInfo {
        public string Url { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime ExpireTime { get; set; }
    }
}
