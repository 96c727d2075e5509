/*
 * Runs background sync through one shared instance, GetSynRunner, whose three System.Timers timers
 * act on their own schedules. Every 5 s one polls the current wall's newest users, every 4 s
 * another calls MainHelper.处理同步日志, and every 0.5 s the third downloads one queued file. Files
 * enter the static queue, keyed by local path, from MainHelper.OnNewFile or direct OnNewFile
 * calls. Each tick stops its timer, does the work, writes any exception to the console and
 * restarts, so slow work does not pile up ticks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;
using System.Timers;
using SignIn.Core.Interface;
using SignIn.Framework;
using System.Net;
using System.IO;
using SignIn.Common.EventArgs;

namespace SignIn.Presenters
{
    /// <summary>
    /// One file to fetch: Url is downloaded to LocalPath, and LocalPath is also the key that keeps
    /// it queued only once.
    /// </summary>
    public class SynFile
    {
        public string LocalPath { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// 用户的UserHash
        /// </summary>
        public string UserHash { get; set; }
    }

    public class SynRunner
    {
        /// <summary>
        /// Static and guarded by a lock on itself. Entries are added from M_OnNewFile and from OnNewFile callers,
        /// and they are removed on the download timer's thread.
        /// </summary>
        private static Dictionary<string, SynFile> DownLoadQueue = new Dictionary<string, SynFile>();
        Timer synTimer;
        Timer globalTimer;
        Timer downTimer;

        /// <summary>
        /// Public delegate fields, so outside code may assign them as well as subscribe; OnError is
        /// raised only for failures in the 5 s user sync, with code 1 and the exception.
        /// </summary>
        public  EventHandler<MessageDataEventArg> OnError;

        public  EventHandler<MessageDataEventArg> OnUpdateWall;

        public EventHandler<MessageDataEventArg> OnUpdateAllPerson;

        public EventHandler<MessageDataEventArg> OnUpdateWinner;

        /// <summary>
        /// Initialising this field builds the instance, which starts all three timers and
        /// subscribes to MainHelper.OnNewFile, so syncing begins with no further call.
        /// </summary>
        public static SynRunner GetSynRunner = new SynRunner();

        private SynRunner()
        {
            synTimer = new Timer();
            synTimer.AutoReset = true;
            synTimer.Elapsed += new ElapsedEventHandler(synTimer_Elapsed);
            synTimer.Interval = 5000;
            synTimer.Start();
            globalTimer = new Timer();
            globalTimer.AutoReset = true;
            globalTimer.Elapsed += new ElapsedEventHandler(globalTimer_Elapsed);
            globalTimer.Interval = 4000;
            globalTimer.Start();
            downTimer = new Timer();
            downTimer.AutoReset = true;
            downTimer.Elapsed += new ElapsedEventHandler(synTimer_down_Elapsed);
            downTimer.Interval = 500;
            downTimer.Start();
            MainHelper.OnNewFile += M_OnNewFile;
        }

        /// <summary>
        /// 新文件已经到达
        /// </summary>
        /// <param name="sender">来自哪里的新文件</param>
        /// <param name="e">新文件</param>
        private void M_OnNewFile(object sender, MessageDataEventArg e)
        {
            // A payload that is not a SynFile becomes null here, and OnNewFile then ignores it.
            SynFile sf = e.Data as SynFile;
            OnNewFile(sf);
        }

        void synTimer_down_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first keeps the 500 ms timer from firing again during a long download; the
            // restart after the catch keeps polling alive even when a download throws.
            downTimer.Stop();
            try
            {
                AutoCheckDownLoad();

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            downTimer.Start();
        }

        /// <summary>
        /// 自动检测是否需要发送本地日志数据
        /// </summary>
        private void AutoSynLogData()
        {
            MainHelper.处理同步日志();
        }

        /// <summary>
        /// 自动检测需要下载新文件
        /// </summary>
        private void AutoCheckDownLoad()
        {
            SynFile sf;
            // Takes one entry out under the lock and downloads outside it, so OnNewFile is not
            // held up by a slow transfer; a failed download is logged and not requeued. Dictionary
            // key order is unspecified, so arrival order is not kept.
            lock (DownLoadQueue)
            {
                if (DownLoadQueue.Count < 1)
                {
                    return;
                }
                string key = DownLoadQueue.Keys.FirstOrDefault();
                if (string.IsNullOrEmpty(key))
                {
                    return;
                }
                sf = DownLoadQueue[key];
                DownLoadQueue.Remove(key);
            }
            using (WebClient client = new WebClient())
            {
                try
                {
                    // Creates the target folder first, e.g. for C:\pics\a.jpg it ensures C:\pics
                    // exists before DownloadFile writes the file.
                    string dirPath = Path.GetDirectoryName(sf.LocalPath);
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    client.DownloadFile(sf.Url, sf.LocalPath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        void synTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            synTimer.Stop();
            try
            {
                syn_work();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                if (OnError != null)
                {
                    OnError(this, new MessageDataEventArg(1, ex));
                }
            }
            synTimer.Start();
        }

        void globalTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            globalTimer.Stop();
            try
            {
                global_work();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            globalTimer.Start();
        }

        private void syn_work()
        {
            // Nothing happens until ApplicationFramework.WallId is set, so this tick is idle
            // before a wall is chosen.
            string wallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId))
            {
                return;
            }
            int l = MainHelper.更新墙的最新用户(wallId,false);
            if (OnUpdateAllPerson != null)
            {
                OnUpdateAllPerson(this, new MessageDataEventArg(1, l));
            }
        }

        /// <summary>
        /// Queues only a file with both a path and a URL, not yet on disk and not already queued
        /// under the same LocalPath; anything else returns silently. Two calls for one path before
        /// the next download tick leave a single entry.
        /// </summary>
        public  void OnNewFile(SynFile sf)
        {
            if (sf == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(sf.LocalPath) || string.IsNullOrEmpty(sf.Url))
            {
                return;
            }
            if (File.Exists(sf.LocalPath))
            {
                return;
            }
            lock (DownLoadQueue)
            {
                if (DownLoadQueue.ContainsKey(sf.LocalPath))
                {
                    return;
                }
                DownLoadQueue.Add(sf.LocalPath, sf);
            }
        }

        private void global_work()
        {
            //同步日志文件
            AutoSynLogData();
        }

        private void global_work2()
        {
            string wallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId))
            {
                return;
            }
            //同步奖项列表
            int i = MainHelper.更新奖项列表(wallId);
            if (OnUpdateWall != null)
            {
                OnUpdateWall(this, new MessageDataEventArg(10, i));
            }
            //同步皮肤设置
            MainHelper.更新墙的皮肤设置(wallId);
            if (i > 0)
            {
                //更新获奖用户列表
                int l = MainHelper.更新获奖用户列表(wallId);
                if (OnUpdateWinner != null)
                {
                    OnUpdateWinner(this, new MessageDataEventArg(20, l));
                }
            }
        }
    }
}
