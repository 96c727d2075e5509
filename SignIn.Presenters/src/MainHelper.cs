/*
 * Connects the local store models to the remote service for a sign-in wall: shake and regular
 * prize draws, winner sync, refreshing users, prizes and skins, switching walls, and queueing
 * remote files for local download. Each model interface is resolved once into a static field, and
 * every method works through those fields and through static caches. The shake flow has a fixed
 * order. 开始摇一摇 seeds three cache slots per wall and item, 获取摇一摇前几名 refills them while the screen
 * polls, and 获取中奖用户列表 turns the 可中奖名单 slot into saved winners exactly once. Winner changes are
 * saved locally first and queued as ISynLogModel logs, which 处理同步中奖者日志 later sends to the server
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SignIn.Common;
using SignIn.Common.Filters; // written for the older root FilterCondition (default And): later list items pass And
using SignIn.Core;
using SignIn.Core.Interface;
using static SignIn.Core.ServiceVisitors.Visitors;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Resource;
using SignIn.Common.Enums;
using SignIn.Common.EventArgs;
using System.ComponentModel;
using System.Net;
using System.Configuration;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Diagnostics;

namespace SignIn.Presenters
{
    /// <summary>
    /// Every field and method here is static. State is shared across all callers, including the
    /// background workers started below, and the only lock covers taking the 可中奖名单 slot in
    /// 获取中奖用户列表.
    /// </summary>
    public class MainHelper
    {
        #region Define
        /// <summary>
        /// Each model is resolved from BusinessInterfaceVisitor once, when the type initializes.
        /// Because each field has the same name as its interface, a call such as IWallModel.GetById
        /// inside this class goes through the field.
        /// </summary>
        public static IWallModel IWallModel = BusinessInterfaceVisitor.GetInterface<IWallModel>();
        public static ILuckyModel ILuckyModel = BusinessInterfaceVisitor.GetInterface<ILuckyModel>();

        public static IPersonModel IPersonModel = BusinessInterfaceVisitor.GetInterface<IPersonModel>();
        public static ILuckyWinnerModel ILuckyWinnerModel = BusinessInterfaceVisitor.GetInterface<ILuckyWinnerModel>();
        public static IWallSkinModel IWallSkinModel = BusinessInterfaceVisitor.GetInterface<IWallSkinModel>();
        
        public static ISynLogModel ISynLogModel = BusinessInterfaceVisitor.GetInterface<ISynLogModel>();
        public static ILuckyItemModel ILuckyItemModel = BusinessInterfaceVisitor.GetInterface<ILuckyItemModel>();

        public static IShakeUserModel IShakeUserModel = BusinessInterfaceVisitor.GetInterface<IShakeUserModel>();
        public static IGuessUserModel IGuessUserModel = BusinessInterfaceVisitor.GetInterface<IGuessUserModel>();
        public static IControlItemCmdModel IControlItemCmdModel = BusinessInterfaceVisitor.GetInterface<IControlItemCmdModel>();
        #endregion

        #region New File
        /// <summary>
        /// Event users are identified by this code. It appears as "9" in UserTypes matches, as the
        /// ",9," exclusion when finding the newest local user, and as the include9 switch in 开始抽奖.
        /// </summary>
        public readonly static int EventUserTypeId=9;
        public static string RemoteFileUrl = ResourceVisitor.GetString("FileUrl");
        public static string GetLocalFilePath(string remoteUrl)
        {
            if (string.IsNullOrEmpty(remoteUrl))
            {
                return null;
            }

            string localDir = "www/download/";
            try
            {
                Uri myUri = new Uri(remoteUrl);
                return localDir + "/" + myUri.AbsolutePath.Trim('/');
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// This is a public delegate field, so any code can assign or replace it. NewFile invokes
        /// it directly with a null sender.
        /// </summary>
        public static EventHandler<MessageDataEventArg> OnNewFile;

        /// <summary>
        /// Builds the absolute URL and the local target, then raises OnNewFile with an AddSynFile
        /// message. Every early return is silent: no subscriber, an empty value, fewer than 4
        /// characters, or a URL GetLocalFilePath cannot parse. Prizes, user photos and skin files
        /// all reach the download queue through here.
        /// </summary>
        public static void NewFile(string remoteUrl)
        {
            if (OnNewFile == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(remoteUrl))
            {
                return;
            }
            // Values shorter than 4 characters are ignored.
            if (remoteUrl.Length < 4)
            {
                return;
            }

            if (!remoteUrl.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase))
            {
                remoteUrl = RemoteFileUrl + remoteUrl;
            }


            string localpath = GetLocalFilePath(remoteUrl);
            if (string.IsNullOrEmpty(localpath))
            {
                return;
            }
            // The relative path from GetLocalFilePath is joined under EntityHelper.DbPath, so
            // downloads land beside the local database.
            localpath = Path.Combine(EntityHelper.DbPath, localpath);
            // With no subscriber nothing is queued. The event carries both the absolute local path
            // under DbPath and the source URL.
            OnNewFile(null, new MessageDataEventArg((int)MessageActionType.AddSynFile, new SynFile { LocalPath = localpath, Url = remoteUrl }));
        }
        #endregion


        #region 通用方法
        /// <summary>
        /// Returns an empty string when nobody is logged in, so callers cannot tell this apart from
        /// a real value by emptiness alone.
        /// </summary>
        public static string GetFromData()
        {
            if (ApplicationFramework.CurrentUser.LoginUser == null)
            {
                return "";
            }
            string u = ApplicationFramework.CurrentUser.LoginUser.Email;
            if (string.IsNullOrEmpty(u))
            {
                u = ApplicationFramework.CurrentUser.LoginUser.Mobile;
            }
            if (string.IsNullOrEmpty(u))
            {
                // Falls back to the numeric user id only when both email and mobile are empty, so
                // a value is always available to hash.
                u = ApplicationFramework.CurrentUser.LoginUser.UserId.ToString();
            }

            // MD5 of the lowercased email, else mobile, else user id, followed by the current user
            // id.
            return string.Format("{0}{1}", Common.Common.MD5(u.ToLower()), ApplicationFramework.CurrentUser.UserId);
        }

        /// <summary>
        /// This reads the version of the assembly this helper is compiled into.
        /// </summary>
        public static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        #endregion


        #region 摇一摇
        /// <summary>
        /// Keyed by GetLocalCacheKey, with up to three slots per wall and item: 本地名单, 远程名单 and
        /// 可中奖名单. 开始摇一摇 creates the slots, 获取摇一摇前几名 only updates slots that already exist, and
        /// 获取中奖用户列表 removes the 可中奖名单 slot when it draws.
        /// </summary>
        public static Dictionary<string, CacheShakeList> _本地摇奖缓存 = new Dictionary<string, CacheShakeList>();

        /// <summary>
        /// Returns null if ShakeStart stayed null after five tries, and then the caches are left
        /// untouched. On success, the three slots start with empty lists rather than null. That
        /// matters later, because the local fallback in 获取摇一摇前几名 then runs over an empty list
        /// instead of reporting busy.
        /// </summary>
        public static ShakeState 开始摇一摇(string wallId, long itemId)
        {
            ShakeState r = null;
            int n = 0;
            // Up to 5 attempts; null after that means the start failed.
            while (r == null && n++ < 5)
            {
                r = IShakeUserModel.ShakeStart(wallId, itemId);
            }
            if (r == null)
            { 
                return r; 
            }
            // All three cache slots for this shake are reset empty, with the server's stop time.
            // Add after Remove avoids a duplicate-key exception.
            CacheShakeList c1 = new CacheShakeList { Data = new List<ShakeUser>(), LastUpdateTime = DateTime.Now, StopTime = r.time };
            string local1 = GetLocalCacheKey(wallId, itemId, 缓存类型.本地名单);
            if (_本地摇奖缓存.ContainsKey(local1))
            {
                _本地摇奖缓存.Remove(local1);
            }
            _本地摇奖缓存.Add(local1, c1);

            CacheShakeList c2 = new CacheShakeList { Data = new List<ShakeUser>(), LastUpdateTime = DateTime.Now, StopTime = r.time };
            string local2 = GetLocalCacheKey(wallId, itemId, 缓存类型.可中奖名单);
            if (_本地摇奖缓存.ContainsKey(local2))
            {
                _本地摇奖缓存.Remove(local2);
            }
            _本地摇奖缓存.Add(local2, c2);

            CacheShakeList c3 = new CacheShakeList { Data = new List<ShakeUser>(), LastUpdateTime = DateTime.Now, StopTime = r.time };
            string local3 = GetLocalCacheKey(wallId, itemId, 缓存类型.远程名单);
            if (_本地摇奖缓存.ContainsKey(local3))
            {
                _本地摇奖缓存.Remove(local3);
            }
            _本地摇奖缓存.Add(local3, c3);
            return r;
        }

        /// <summary>
        /// Only the member names reach the cache key, through string formatting. Renaming a member
        /// therefore changes every key built for it.
        /// </summary>
        private enum 缓存类型 : byte
        {
            本地名单=0,

            远程名单=1,
            可中奖名单 = 2
        }

        private static string GetLocalCacheKey(string wallId, long LuckyItemId,缓存类型 localMode)
        {
            // Key looks like "<wallId>-<itemId>:<enum name>", for example "w1-5:远程名单".
            return string.Format("{0}-{1}:{2}", wallId, LuckyItemId, localMode);
        }

        /// <summary>
        /// Possible results are -1 when the item cannot be fetched after five tries, -100 for a
        /// regular draw item, or the ShakeReady result, or the item's current ShakeStatus. n is
        /// reset after the item fetch so that ShakeReady gets its own five tries.
        /// </summary>
        public static long 准备摇一摇(string wallId, long itemId, bool force)
        {
            long r = -1;
            LuckyItem item = null;
            int n = 0;
            while (item == null && n++ < 5)
            {
                item = ILuckyItemModel.GetRemoteLuckyItem(wallId, itemId);
            }
            n = 0;
            if (item == null)
            {
                return r;
            }

            // -100 tells the caller this item is a regular draw (LuckType 1), not a shake.
            if (item.LuckType == 1)
            {
                return -100;
            }

            // ShakeReady is called only for status 0, or status 3 when forced. Otherwise the
            // current status is returned as-is.
            if (item.ShakeStatus == 0 || (item.ShakeStatus == 3 && force))
            {
                // A negative ShakeReady result is retried, up to five calls in total, and the last
                // value is returned even if it is still negative.
                while (r < 0 && n++ < 5)
                {
                    r = IShakeUserModel.ShakeReady(wallId, itemId);
                }
            }
            else
            {
                r = item.ShakeStatus;
            }

            // A forced restart also deletes this item's local winners and queues a remote delete
            // for each.
            if (force)
            {
                // This runs whenever force is true, whatever r ended up as, including a
                // ShakeStatus other than 0 or 3.
                中奖名单重抽(wallId, itemId);
            }
            return r;
        }

        /// <summary>
        /// Being online is judged only by whether DNS resolves a fixed host name, and no request is
        /// sent to that host. The lookup blocks the calling thread.
        /// </summary>
        public static bool IsConnectionNetwork()
        {
            string ip = GetIpByHostName(@"www.eventwall.example");
            return !string.IsNullOrEmpty(ip);
        }

        /// <summary>
        /// hostName must not be null, because Trim runs before the try block. Blank input returns
        /// an empty string without a lookup.
        /// </summary>
        public static string GetIpByHostName(string hostName)
        {
            hostName = hostName.Trim();
            if (hostName == string.Empty)
            {
                return string.Empty;
            }
            try
            {
                IPHostEntry IPHost = Dns.GetHostEntry(hostName);
                // Returns the first resolved address. Any failure, including an unknown host,
                // gives an empty string.
                return IPHost.AddressList.GetValue(0).ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        #endregion


        #region 同步日志
        /// <summary>
        /// This is the entry point for a sync pass. It handles only the Winner log queue.
        /// </summary>
        public static void 处理同步日志()
        {
            处理同步中奖者日志();
        }

        public static void 处理同步中奖者日志()
        {
            // With no pending winner logs, the spare cycle is used to check whether the wall
            // changed on the server.
            IList<CLSynLog> logs = ISynLogModel.GetTop(EventLogName.Winner, 1);
            if (logs == null || logs.Count < 1)
            {
                string wallId = ApplicationFramework.WallId;
                if (wallId == null)
                {
                    return;
                }
                try
                {
                    // Exceptions thrown while this call runs are swallowed, so a failed wall check
                    // ends the pass quietly and is tried again on the next idle pass.
                    IWallModel.GetRemoteWallNeedUpdate(wallId, x =>
                    {
                        // Prizes and skin are refreshed only when the remote wall is newer than
                        // the cached one. CurrentWall is replaced after both refreshes run.
                        if (x != null && x.UpdateTime > ApplicationFramework.CurrentWall.UpdateTime)
                        {
                            更新奖项列表(wallId);
                            更新墙的皮肤设置(wallId);
                            ApplicationFramework.CurrentWall = x;
                        }
                    });
                }
                catch (Exception)
                {
                }
                return;
            }
            // Handle the oldest pending winner log, then look again and recurse while any remain.
            // The recursion ends when GetTop returns nothing or returns the same log again, so
            // a log that could not be marked done waits for the next pass.
            CLSynLog current = logs.First();
            // The handler decides by itself whether to mark the log. This method only checks
            // afterwards whether the queue head moved.
            处理单个中奖者日志(current);
            logs = ISynLogModel.GetTop(EventLogName.Winner, 1);
            if (logs == null || logs.Count < 1 || Equals(logs.First().PKId, current.PKId))
            {
                return;
            }
            // Each log handled in one pass adds one level of recursion.
            处理同步中奖者日志();
        }

        /// <summary>
        /// Dispatches on log.Key to the remote call that matches the local change, and sets done
        /// from that call's result. A thrown exception leaves the method before the log is marked,
        /// so it stays pending.
        /// </summary>
        public static void 处理单个中奖者日志(CLSynLog log)
        {
            if (log == null)
            {
                return;
            }
            bool done = false;
            // Delete logs carry a comma list of remote ids, and the outer commas are trimmed
            // before splitting. For example, ",12,13," sends ["12","13"]. Any result of 0 or more
            // counts as done.
            if (EventLogName.Delete.Equals(log.Key))
            {
                string ids = log.Var;
                if (!string.IsNullOrEmpty(ids))
                {
                    long n = IWallModel.DeleteRemoteWinner(ids.Trim(',').Split(','));
                    done = n > -1;
                }
                else
                {
                    done = true;
                }
            }
            else if (EventLogName.DeleteOne.Equals(log.Key))
            {
                // Var is passed through unchanged. The writers in this class store it as
                // "Id,<WinnersId>", "WinnersId,<id>" or "UserId,LuckyItemId".
                long n = IWallModel.DeleteOneWinner(null, log.Var);
                done = n > -1;
            }
            else if (EventLogName.Update.Equals(log.Key))
            {
                // Var is expected as "KeyName,Value", for example "WinnersId,123" or
                // "PKId,<guid>". Any other shape is treated as nothing to do.
                string[] parts = log.Var.Split(',');
                if (parts.Length.Equals(2))
                {
                    FilterCondition filter = null;
                    if (parts[0].Equals("PKId"))
                    {
                        filter = FilterCondition.CreateFilterCondition("PKId", parts[1]);
                    }
                    else if (parts[0].Equals("WinnersId"))
                    {
                        // A value that is not a number makes long.Parse throw, which leaves this
                        // log unmarked.
                        filter = FilterCondition.CreateFilterCondition("WinnersId", long.Parse(parts[1]));
                    }
                    // Only the first page of up to 10000 matching rows is re-uploaded. No matching
                    // row counts as done.
                    var pager = ILuckyWinnerModel.GetPagerByFilter(filter, 1, 10000);
                    if (pager != null && pager.Data != null && pager.Data.Count > 0)
                    {
                        long total = 0;
                        foreach (CLLuckyWinner winner in pager.Data)
                        {
                            long n = IWallModel.UpdateRemoteWinner(winner);
                            // A successful upload adds 1 and a failed one adds its own result. For
                            // example, results 1, 0 and -1 give a total of 0, which still counts
                            // as done, while 1, -1 and -1 give -1.
                            total += n > 0 ? 1 : n;
                        }
                        // The log is marked done only if the summed results stay at zero or above.
                        done = total > -1;
                    }
                    else
                    {
                        done = true;
                    }
                }
                else
                {
                    done = true;
                }
            }
            else if (EventLogName.NewUpload.Equals(log.Key))
            {
                if (!string.IsNullOrEmpty(log.Var))
                {
                    string[] ids = log.Var.Split(',');
                    // LuckyItemId > -2 matches every real item and also the -1 quick-draw item.
                    // The PKId Or-subfilters then pick the rows listed in the log.
                    var filter = FilterCondition.CreateFilterCondition("LuckyItemId", -2, FilterCompareType.Greater);
                    for (int i = 0; i < ids.Length; i++)
                    {
                        filter.SubFilterConditions.Add(new FilterCondition { CompareType = FilterCompareType.Equal, KeyName = "PKId", LogicType = FilterLogicType.Or, Value = ids[i] });
                    }
                    var pager = ILuckyWinnerModel.GetPagerByFilter(filter, 1, 2000);
                    if (pager == null || pager.Data == null || pager.Data.Count < 1)
                    {
                        done = true;
                    }
                    else
                    {
                        long n = IWallModel.UploadWinner(new List<CLLuckyWinner>(pager.Data));
                        // This needs a positive result, which is stricter than the Upload branch.
                        // A result of 0 keeps a NewUpload log pending but completes an Upload log.
                        done = n > 0;
                    }
                }
                else
                {
                    done = true;
                }
                // After a successful upload, the NeedUpload marks for the current wall are
                // cleared.
                if (done)
                {
                    string wallId = ApplicationFramework.WallId;
                    ILuckyWinnerModel.MarkUpload(wallId, false);
                }
            }
            else if (EventLogName.Upload.Equals(log.Key))
            {
                if (!string.IsNullOrEmpty(log.Var))
                {
                    var filter = new FilterCondition();
                    foreach (string id in log.Var.Split(','))
                    {
                        filter.SubFilterConditions.Add(new FilterCondition { CompareType = FilterCompareType.Equal, KeyName = "PKId", LogicType = FilterLogicType.Or, Value = id });
                    }
                    var pager = ILuckyWinnerModel.GetPagerByFilter(filter, 1, 10000);
                    if (pager == null || pager.Data == null || pager.Data.Count < 1)
                    {
                        done = true;
                    }
                    else
                    {
                        long n = IWallModel.UploadWinner(new List<CLLuckyWinner>(pager.Data));
                        done = n > -1;
                    }
                }
                else
                {
                    done = true;
                }
                if (done)
                {
                    string wallId = ApplicationFramework.WallId;
                    ILuckyWinnerModel.MarkUpload(wallId, false);
                }
            }
            else
            {
                // Unknown keys are marked done so that the next log can reach the head of the
                // queue. Otherwise the head check in 处理同步中奖者日志 would stop each pass at the same
                // log.
                done = true;
            }
            // The log is flagged only when its remote call succeeded. Otherwise it stays pending
            // and is picked up again on the next pass.
            if (done)
            {
                ISynLogModel.MarkDoing(log.PKId, true);
            }
        }
        #endregion


        #region 摇一摇前n名方法
        /// <summary>
        /// Called on every poll from 获取摇一摇前几名, and returns at once in most cases. The results go to
        /// _本地摇奖前n名缓存, which backfills candidates in 生成摇一摇中奖用户.
        /// </summary>
        private static void 摇一摇中奖人预准备(string wallId, long LuckyItemId)
        {
            // Refresh at most once per 4 seconds after the last successful fetch. The timer starts
            // at load time, so nothing is fetched in the first 4 seconds.
            if ((DateTime.Now - _摇一摇上传刷新时间).TotalSeconds < 4)
            {
                return;
            }
            // Only one background prefetch runs at a time.
            if (_摇一摇Worker != null && _摇一摇Worker.IsBusy)
            {
                return;
            }
            // A new worker is created for each prefetch. The field keeps the latest one, so the
            // IsBusy check above can see whether it is still running.
            _摇一摇Worker = new BackgroundWorker();
            _摇一摇Worker.DoWork += (sender, args) =>
                                        {
                                            // Runs on a worker thread. A missing item ends the run
                                            // without moving the refresh timer, so the next call
                                            // after the 4-second window tries again.
                                            LuckyItem item = ILuckyModel.GetLuckyItem(wallId, LuckyItemId);
                                            if (item == null)
                                            {
                                                return;
                                            }
                                            LibListReturn<ShakeUser> users = null;
                                            int n = 0;
                                            while (users == null && n++ < 3)
                                            {
                                                // This fetches 20 more than WinningCount, to leave
                                                // spare candidates for when some are excluded.
                                                users = IShakeUserModel.GetTopShakeUserList(wallId, LuckyItemId, item.WinningCount + 20, false, 10);
                                            }
                                            if (users != null && users.List != null && users.List.Count > 0)
                                            {
                                                // The timer moves only after a non-empty result, so
                                                // failed or empty fetches do not delay the next
                                                // attempt.
                                                _摇一摇上传刷新时间 = DateTime.Now;
                                                // The key is the item id alone, so walls that share
                                                // an item id share an entry.
                                                if (!_本地摇奖前n名缓存.ContainsKey(LuckyItemId))
                                                {
                                                    _本地摇奖前n名缓存.Add(LuckyItemId, users.List);
                                                }
                                                else
                                                {
                                                    _本地摇奖前n名缓存[LuckyItemId] = users.List;
                                                }
                                            }
                                        };
            _摇一摇Worker.RunWorkerAsync();
        }

        private static BackgroundWorker _摇一摇Worker = null;

        private static DateTime _摇一摇上传刷新时间 = DateTime.Now;

        /// <summary>
        /// Filled by the background prefetch and read and removed by 生成摇一摇中奖用户. Each entry is the
        /// server's top list plus the spare candidates.
        /// </summary>
        public static Dictionary<long, List<ShakeUser>> _本地摇奖前n名缓存 = new Dictionary<long, List<ShakeUser>>();

        /// <summary>
        /// Starts a prefetch, then polls the server up to five times. needCount must be exactly
        /// "yes" to ask for counts. A server reply is written into the slots and returned. Without
        /// one, a locally scored list is built from the 本地名单 slot.
        /// </summary>
        public static LibListReturn<ShakeUser> 获取摇一摇前几名(string wallId, long LuckyItemId, int topn, string needCount)
        {
            摇一摇中奖人预准备(wallId, LuckyItemId);
            LibListReturn<ShakeUser> r = null;
            int n = 0;
            while (r == null && n++ < 5)
            {
                r = IShakeUserModel.GetTopShakeUserList(wallId, LuckyItemId, topn, "yes".Equals(needCount), 20);
            }
            string local1 = GetLocalCacheKey(wallId, LuckyItemId, 缓存类型.本地名单);
            string local2 = GetLocalCacheKey(wallId, LuckyItemId, 缓存类型.可中奖名单);
            if (r != null)
            {
                string local3 = GetLocalCacheKey(wallId, LuckyItemId, 缓存类型.远程名单);
                if (_本地摇奖缓存.ContainsKey(local3))
                {
                    // The same list instance is stored in every slot that gets updated, so later
                    // changes to its ShakeUser objects show through all of them.
                    _本地摇奖缓存[local3].Data = r.List;
                    _本地摇奖缓存[local3].LastUpdateTime = DateTime.Now;
                }
                if (_本地摇奖缓存.ContainsKey(local1))
                {
                    _本地摇奖缓存[local1].Data = r.List;
                    _本地摇奖缓存[local1].LastUpdateTime = DateTime.Now;
                }

                // An empty server list does not replace 可中奖名单. The last non-empty candidate list
                // is kept for the draw, while 本地名单 and 远程名单 take the empty or null list.
                if (r.List != null && r.List.Count > 0 && _本地摇奖缓存.ContainsKey(local2))
                {
                    _本地摇奖缓存[local2].Data = r.List;
                    _本地摇奖缓存[local2].LastUpdateTime = DateTime.Now;
                }
                return r;
            }

            // Fallback when the server gave no list. Without a local entry there was no shake
            // started here, so the result is unknown.
            if (!_本地摇奖缓存.ContainsKey(local1))
            {
                return new LibListReturn<ShakeUser> { Code = -1, Total = 0, List = null, Hit = (int)Enums.摇一摇获取名单Type.未知 };
            }
            CacheShakeList l = _本地摇奖缓存[local1];
            // StopTime comes from the server but is compared with the local clock.
            if (l.StopTime < DateTime.Now)
            {
                return new LibListReturn<ShakeUser> { Code = 0, Total = 0, List = null, Hit = (int)Enums.摇一摇获取名单Type.摇一摇结束 };
            }
            // Data is null only after a server reply with a null List has been written into 本地名单,
            // because 开始摇一摇 seeds an empty list.
            if (l.Data == null)
            {
                return new LibListReturn<ShakeUser> { Code = 200, Total = 0, List = null, Hit = (int)Enums.摇一摇获取名单Type.系统繁忙稍后再试 };
            }

            // 本地随机算法
            foreach (ShakeUser shakeUser in l.Data)
            {
                // Each Hit grows by 0 to 3 inclusive. For example, a Hit of 10 becomes 10 to 13.
                // The cached objects are changed in place, so repeated fallbacks keep adding to
                // the same scores.
                shakeUser.Hit = shakeUser.Hit + GetRandomNumber(0, 3);
            }
            l.LastUpdateTime = DateTime.Now;

            var list = l.Data;
            // Builds a separate sorted list, which becomes the candidate list in 可中奖名单 and is what
            // 生成摇一摇中奖用户 later reads.
            var r2 = list.OrderByDescending(x => x.Hit).ToArray().ToList();
            if (_本地摇奖缓存.ContainsKey(local2))
            {
                _本地摇奖缓存[local2].LastUpdateTime = DateTime.Now;
                _本地摇奖缓存[local2].Data = r2;
            }
            // Local-only results are flagged busy, even though they carry a list.
            return new LibListReturn<ShakeUser> { Code = 200, Total = 0, List = r2, Hit = (int)Enums.摇一摇获取名单Type.系统繁忙稍后再试 };
        }

        /// <summary>
        /// Returns a value from min to max inclusive, because Next excludes its upper bound. Each
        /// call seeds from the first four bytes of a fresh Guid, so calls made in quick succession
        /// do not share a seed.
        /// </summary>
        private static int GetRandomNumber(int min, int max)
        {
            int iResult = 0;
            Random ro = new Random();
            byte[] bytes = Guid.NewGuid().ToByteArray();
            int iSeek = BitConverter.ToInt32(bytes, 0);
            ro = new Random(iSeek);
            iResult = ro.Next(min, max + 1);
            return iResult;
        }
        #endregion





        #region 删除某用户
        //删除
        public static string 删除某用户(long lucyItemId, string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return userId;
            }


            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("LuckyItemId", lucyItemId));
            filters.Add(FilterCondition.CreateFilterCondition("UserId", userId, FilterCompareType.Equal, FilterLogicType.And));

            // The row is read before the delete because its WinnersId decides the log format.
            var oldobj = ILuckyWinnerModel.GetFirstByFilters(filters);
            if (oldobj == null)
            {
                return null;
            }
            ILuckyWinnerModel.DeleteByFilters(filters);

            // Winners already on the server are logged by their server id. Otherwise they are
            // logged by user and item.
            if (oldobj.WinnersId > 0)
            {
                ISynLogModel.AddLog(EventLogName.Winner, EventLogName.DeleteOne, "Id," +oldobj.WinnersId);
            }
            else
            {
                ISynLogModel.AddLog(EventLogName.Winner, EventLogName.DeleteOne,oldobj.UserId+","+lucyItemId);
            }
            return userId;
        }

        /// <summary>
        /// Follows the same return rules as 删除某用户. The queued Update log makes the sync pass
        /// re-read this row and upload it, which is how Status 1 reaches the server.
        /// </summary>
        public static string 软删除某用户(long lucyItemId, string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                return userId;
            }


            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("LuckyItemId", lucyItemId));
            filters.Add(FilterCondition.CreateFilterCondition("UserId", userId, FilterCompareType.Equal, FilterLogicType.And));

            var oldobj = ILuckyWinnerModel.GetFirstByFilters(filters);
            if (oldobj == null)
            {
                return null;
            }
            // A soft delete sets Status to 1 and queues an Update log keyed by WinnersId if known,
            // otherwise by PKId.
            ILuckyWinnerModel.UpdateByFilters(filters, c => { c.Status = 1; });

            string logvar = string.Format("PKId,{0}", oldobj.PKId);

            if (oldobj.WinnersId > 0)
            {
                logvar = string.Format("WinnersId,{0}", oldobj.WinnersId );
            }
            ISynLogModel.AddLog(EventLogName.Winner, EventLogName.Update, logvar);
            return userId;
        }


        //删除
        public static string 中奖名单重抽(string wallId, long LuckyItemId)
        {
            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("WallId", wallId));
            filters.Add(FilterCondition.CreateFilterCondition("LuckyItemId", LuckyItemId, FilterCompareType.Equal, FilterLogicType.And));

            var oldobj = ILuckyWinnerModel.GetPagerByFilters(filters, 1, 5000);

            ILuckyWinnerModel.DeleteByFilters(filters);
            if (oldobj != null && oldobj.Data != null)
            {
                foreach (CLLuckyWinner xi in oldobj.Data)
                {
                    // The log value is "UserId,LuckyItemId" by default. Once the winner has a
                    // server id, it becomes "WinnersId,<id>".
                    var logvar = string.Format("{0},{1}", xi.UserId, xi.LuckyItemId);

                    if (xi.WinnersId > 0)
                    {
                        logvar = string.Format("{0},{1}", "WinnersId", xi.WinnersId);
                    }
                    ISynLogModel.AddLog(EventLogName.Winner, EventLogName.DeleteOne, logvar);
                }
            }
            return null;
        }



        /// <summary>
        /// Deletes local person rows by user id and returns the count from IPersonModel. For
        /// example, "a,b|c" gives a root match on a, with b and c added as Or sub-conditions.
        /// </summary>
        public static int 删除本地名单(string idlist)
        {
            if (string.IsNullOrEmpty(idlist))
            {
                return 0;
            }
            // Ids may be separated by comma, space, '|' or '`'. Empty pieces stay in the list as
            // blank UserId matches.
            string[] ids = idlist.Split(new[] { ',', ' ', '|', '`' });
            if (ids.Length < 1)
            {
                return 0;
            }
            // The first id is the root condition and the rest are Or-ed onto it.
            FilterCondition filter = new FilterCondition { CompareType = FilterCompareType.Equal, KeyName = "UserId", LogicType = FilterLogicType.Or, Value = ids[0] };
            for (int i = 1; i < ids.Count(); i++)
            {
                filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("UserId", ids[i], FilterCompareType.Equal, FilterLogicType.Or));
            }
            return IPersonModel.DeleteByFilter(filter);
        }

        /// <summary>
        /// Turns a shake candidate list into saved winners and returns the round marker. An empty
        /// list returns 0 without saving anything, and 获取中奖用户列表 then lists LuckyNum 0 rows.
        /// </summary>
        private static int 生成摇一摇中奖用户(string wallId, long itemId, List<ShakeUser> userlist)
        {
            if (userlist == null || userlist.Count < 1)
            {
                return 0;
            }
            LuckyItem item = ILuckyModel.GetLuckyItem(wallId, itemId);
            if (item == null)
            {
                item = new LuckyItem
                {
                    LuckyItemId = itemId,
                    Name = "摇一摇的奖品",
                    Content = "神秘奖品",
                    WinningCount = 10,
                    Numbers = 10
                };
            }

            long maxluckyNum;
            int configCount = item.WinningCount;
            var filter = new FilterCondition { KeyName = "LuckyItemId", OrderBy = new OrderByCondition { OrderBy = OrderByType.Desc, OrderKeyName = "LuckyNum" }, Value = item.LuckyItemId };
            // The round marker is 10 plus the count of winners already stored for the item. For
            // example, 4 existing winners give 14. It is stored on every new winner and returned
            // so the caller can filter on it.
            maxluckyNum = 10 + ILuckyWinnerModel.GetListCountByFilter(filter);
            IList<CLLuckyWinner> olist = new List<CLLuckyWinner>();
            // With repeats not allowed, the winner list used for exclusion comes from GetLuckyList
            // with item 0.
            if (item.IsRepeat < 1)
            {
                olist = ILuckyWinnerModel.GetLuckyList(wallId, 0);
            }

            // Used as a set of user ids to exclude. The bool value is never read.
            Dictionary<string, bool> exsitsUser = new Dictionary<string, bool>();
            if (olist != null)
            {
                foreach (CLLuckyWinner winner in olist)
                {
                    if (!exsitsUser.ContainsKey(winner.UserId))
                    {
                        exsitsUser.Add(winner.UserId, true);
                    }
                }
            }
            var users = new List<CLLuckyWinner>();


            List<ShakeUser> sUsers = new List<ShakeUser>();
            Dictionary<string, bool> exsitsShakeUser = new Dictionary<string, bool>();

            foreach (ShakeUser user in userlist)
            {
                // Blank ids and duplicates are skipped. When IsRepeat < 1, past winners of the
                // wall are skipped too.
                if (!string.IsNullOrEmpty(user.UserId) && !exsitsShakeUser.ContainsKey(user.UserId) && !exsitsUser.ContainsKey(user.UserId))
                {
                    exsitsShakeUser.Add(user.UserId, true);
                    sUsers.Add(user);
                }
            }

            // The cached top list is used only when the live list has too few eligible users. It
            // is removed afterwards so each round uses it at most once.
            if (sUsers.Count < configCount && _本地摇奖前n名缓存.ContainsKey(itemId))
            {
                List<ShakeUser> user2 = _本地摇奖前n名缓存[itemId];
                if (user2 != null)
                {
                    // Backfill candidates are taken best Hit first. A user skipped as a past
                    // winner is still recorded in exsitsShakeUser, so later entries cannot add
                    // them.
                    foreach (ShakeUser su in user2.OrderByDescending(x => x.Hit).ToList())
                    {
                        if (!string.IsNullOrEmpty(su.UserId) && !exsitsShakeUser.ContainsKey(su.UserId))
                        {
                            exsitsShakeUser.Add(su.UserId, true);
                            if (!exsitsUser.ContainsKey(su.UserId))
                            {
                                sUsers.Add(su);
                                // Backfilling from the top-n cache stops once there are more than
                                // 1.5× configCount candidates. For example, configCount 10 stops
                                // at 16.
                                if (sUsers.Count > configCount * 1.5)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                _本地摇奖前n名缓存.Remove(itemId);
            }

            int k = 1;
            // For example, with configCount 3 and 5 eligible candidates, the 3 with the highest
            // Hit are saved.
            foreach (ShakeUser x in sUsers.OrderByDescending(x => x.Hit).ToList())
            {
                // Only the top configCount candidates by Hit are saved. The rest are ignored.
                if (k++ > configCount)
                {
                    break;
                }
                // LuckySource 2 marks shake winners, and regular draws use 1. Hit is truncated
                // into Percents, which is the sort key for listing a round. WinnersId stays 0
                // until the server assigns one.
                var user = new CLLuckyWinner
                {
                    Percents = (int)x.Hit,
                    AwardStatus = 0,
                    Content = item.Content,
                    Cratetime = DateTime.Now,
                    LuckType = 0,
                    LuckyItemId = item.LuckyItemId,
                    LuckyNum = (int)maxluckyNum,
                    LuckySource = 2,
                    Mobile = x.Mobile,
                    Name = item.Name,
                    NickName = x.Name,
                    PhotoPath = x.FacePath,
                    Status = 0,
                    UpdateTime = DateTime.Now,
                    UserId = x.UserId,
                    WallId = wallId,
                    WinnersId = 0,
                    PKId = Guid.NewGuid().ToString(),
                    NeedUpload = true
                };
                ILuckyWinnerModel.MakeSureSaveUser(user);
                users.Add(user);
            }

            string ids = string.Join(",", users.Select(xi => xi.PKId).ToArray());
            if (ids.Length > 0)
            {
                // A NewUpload log is queued only if winners were made. The sync loop uploads them
                // by PKId.
                ISynLogModel.AddLog(EventLogName.Winner, EventLogName.NewUpload, ids);
            }

            var bkworker = new BackgroundWorker();
            // The prize list is refreshed on a worker thread, and any exception there is
            // swallowed.
            bkworker.DoWork += (sender, args) =>
            {
                try
                {
                    更新奖项列表(wallId);
                }
                catch (Exception ex)
                {
                }
            };
            bkworker.RunWorkerAsync(wallId);

            return (int)maxluckyNum;

        }

        /// <summary>
        /// Guards only the check-and-remove of the 可中奖名单 slot.
        /// </summary>
        private static object olock = new object();

        /// <summary>
        /// Lists winners for a wall, taking the current wall when id is empty. The Status filter
        /// always applies, and LuckyItemId is filtered only when itemid &gt; 0. If a shake round is
        /// pending in cache, it is drawn first and only that round is listed. Total is the count of
        /// rows on this page.
        /// </summary>
        public static LibListReturn<CLLuckyWinner> 获取中奖用户列表(string id, long itemid, int page, int pagesize, int status)
        {
            string wallId = string.IsNullOrEmpty(id) ? ApplicationFramework.WallId : id;
            //检查名单是否再奖项前
            string local2 = GetLocalCacheKey(wallId, itemid, 缓存类型.可中奖名单);
            int luckyNum = -1;
            
            // The lock ensures the "可中奖名单" cache entry is turned into winners once. Removing it
            // stops a second call from drawing the same round again.
            lock (olock)
            {
                if (_本地摇奖缓存.ContainsKey(local2))
                {
                    luckyNum = 生成摇一摇中奖用户(wallId, itemid, _本地摇奖缓存[local2].Data);
                    _本地摇奖缓存.Remove(local2);
                }
            }



            var filter = FilterCondition.CreateFilterCondition("WallId", wallId);
            if (itemid > 0)
            {
                filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("LuckyItemId", itemid));
            }
            filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("Status", status, FilterCompareType.Equal, FilterLogicType.And));
            filter.OrderBy = new OrderByCondition { OrderBy = OrderByType.Desc, OrderKeyName = "UpdateTime" };
            // Right after generating a round, only that round's LuckyNum rows are listed, ordered
            // by Percents (the shake Hit).
            if (luckyNum > -1)
            {
                filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("LuckyNum", luckyNum, FilterCompareType.Equal, FilterLogicType.And));
                filter.OrderBy = new OrderByCondition { OrderBy = OrderByType.Desc, OrderKeyName = "Percents" };
            }

            var pagers = ILuckyWinnerModel.GetPagerByFilter(filter, page, pagesize);

            if (pagers == null)
            {
                return null;
            }
            var r = new List<CLLuckyWinner>(pagers.Data);

            // Shake items (LuckType 0) are re-sorted in memory by Percents. Regular draw items
            // (LuckType 1) get photo URLs rewritten to the local file server.
            LuckyItem item = ILuckyModel.GetLuckyItem(wallId, itemid);
            if (item != null && item.LuckType == 0)
            {
                r = r.OrderByDescending(x => x.Percents).ToArray().ToList();
            }

            if (r != null && item != null && item.LuckType == 1)
            {
                foreach (CLLuckyWinner xi in r)
                {
                    xi.PhotoPath = NewLocalFilePath(xi.PhotoPath);
                }
            }
            return new LibListReturn<CLLuckyWinner> { List = r, Total = r.Count };
        }

        public static string NewLocalFilePath(string remoteUrl)
        {
            if (string.IsNullOrEmpty(remoteUrl))
            {
                return null;
            }
            // Local file server on port 52012. URLs already under it are returned unchanged.
            string localroot =string.Format("http://{0}:52012/wall/",PortIp);
            if (remoteUrl.StartsWith(localroot, StringComparison.CurrentCultureIgnoreCase))
            {
                return remoteUrl;
            }
            return localroot + GetLocalFilePath(remoteUrl);
}

        /// <summary>
        /// Read from app settings once, at type initialization.
        /// </summary>
        private static string _ConfigPortIp = ConfigurationManager.AppSettings["PortIp"];

        private static string _PortIp;

        /// <summary>
        /// With no configured value, every read does a DNS lookup, and NewLocalFilePath reads this
        /// once per winner row.
        /// </summary>
        public static string PortIp
        {
            get
            {
                // The configured PortIp wins. Otherwise DNS is queried on every read, the last
                // IPv4 address is kept, and it falls back to loopback.
                if (!string.IsNullOrEmpty(_ConfigPortIp))
                {
                    return _ConfigPortIp;
                }
                string computerIp = string.Empty;
                IPAddress[] IPArray = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                foreach (IPAddress t in IPArray)
                {
                    if (Convert.ToString(t.AddressFamily) == "InterNetwork")
                    {
                        computerIp = t.ToString();
                    }
                }
                if (string.IsNullOrEmpty(computerIp))
                {
                    computerIp = "127.0.0.1";
                }
                _PortIp = computerIp;
                return _PortIp;
            }
        }

        /// <summary>
        /// Returns -1 when logs are pending, otherwise the number of rows pulled, or 0 when the
        /// pull returns null.
        /// </summary>
        public static int 更新获奖用户列表(string wallId)
        {
            // The winner list is not re-pulled while sync logs are pending, so unsent local
            // changes are not overwritten. -1 signals this.
            var n = ISynLogModel.GetUnDoingCount();
            if (n > 0)
            {
                return -1;
            }

            // Captures the newest local winner by local id before the pull starts, so the cleanup
            // callback knows which rows are old.
            var filter = new FilterCondition { CompareType = FilterCompareType.Equal, KeyName = "WallId", LogicType = FilterLogicType.And, Value = wallId, OrderBy = new OrderByCondition { OrderKeyName = CommandName.PrivateLocalId, OrderBy = OrderByType.Desc } };
            CLLuckyWinner lastOne = ILuckyWinnerModel.GetFirstByFilter(filter);

            var r = ILuckyWinnerModel.GetLuckyWinnerList(wallId, 1, 10000, () =>
            {
                if (lastOne != null)
                {
                    // Runs as a callback during the pull. It drops local rows up to and including
                    // the newest one seen before the pull, keeping only the fresh copy.
                    ILuckyWinnerModel.DeleteByFilter(new FilterCondition { CompareType = FilterCompareType.Less, KeyName = CommandName.PrivateLocalId, LogicType = FilterLogicType.And, Value = lastOne.LocalId + 1 });
                }
            });
            if (r != null)
            {
                return r.Count;
            }
            return 0;
        }
        /// <summary>
        /// Fetches the wall's prizes from the server and queues each prize image for download.
        /// Returns the number of prizes, or 0 when nothing came back.
        /// </summary>
        public static int 更新奖项列表(string wallId)
        {
            var wall = ILuckyModel.GetRemoteLuckyModel(wallId);
            if (wall != null && wall.LuckyItems != null)
                {
                    wall.LuckyItems.ForEach(xi =>
                                                {
                                                    NewFile(xi.LuckyImage);
                                                });
                }
            if (wall != null)
            {
                if (wall.LuckyItems != null)
                    return wall.LuckyItems.Count;
            }

            return 0;
        }


        /// <summary>
        /// Public and reset by 切换墙删除冗余数据. The background user refresh in 切换到墙 also reads and sets
        /// it.
        /// </summary>
        public static bool 正在执行墙用户更新=false;
        
       public static int 更新墙的最新用户(string wallId,bool needDeleteLocal = false)
       {
           // This is a plain flag that blocks a second refresh while one runs. Every exit must
           // reset it. Switching walls resets it too.
           if (正在执行墙用户更新)
           {
               return 0;
           }
           正在执行墙用户更新=true;
           if (needDeleteLocal)
           {
               // A type of -1 deletes every local user of the wall.
               DeleteLocalUser(wallId,-1);
           }
           // The wall is read from the local store, so it must already have been fetched, as 切换到墙
           // does beforehand. An exception from the calls below leaves the flag set until
           // 切换墙删除冗余数据 clears it.
           CLWall wall = IWallModel.GetById(wallId);
           if (wall == null)
           {
               正在执行墙用户更新=false;
               return 0;
           }
           int r = 0;
           // On a full reload, event users (type 9) are pulled only if the wall has an event.
           // Otherwise any stale type-9 users are deleted.
           if(needDeleteLocal)
           {
               if (wall.EventId > 0)
               {
                   // An int argument picks the private (string, int) overload, not this (string,
                   // bool) one. The same holds for the literal 0 below.
                   r += 更新墙的最新用户(wallId, EventUserTypeId);
               }
               else
               {
                   DeleteLocalUser(wallId, EventUserTypeId);
               }
           }
           r += 更新墙的最新用户(wallId, 0);
           正在执行墙用户更新=false;
           return r;
       }
       /// <summary>
       /// Counts local person rows for the wall.
       /// </summary>
       private static long GetLocalUser(string wallId)
       {
           var filters = new List<FilterCondition>();
           filters.Add(FilterCondition.CreateFilterCondition("WallId", wallId));
           return IPersonModel.GetListCountByFilters(filters);
       }
       private static void DeleteLocalUser(string wallId,int userTypeId)
       {
           var filters = new List<FilterCondition>();
           filters.Add(FilterCondition.CreateFilterCondition("WallId", wallId));
           if (userTypeId>-1)
           {
               // This is an Equal match on the type string, so only rows whose UserTypes is
               // exactly that value are deleted, unlike the Contain matches used when drawing.
               filters.Add(FilterCondition.CreateFilterCondition("UserTypes", userTypeId.ToString(), FilterCompareType.Equal, FilterLogicType.And));
           }
           IPersonModel.DeleteByFilters(filters);
       }
       /// <summary>
       /// Pulls users in pages of 1000 that are newer than the newest matching local user, and
       /// queues their photos. With no local user, the start time is DateTime.MinValue, which means
       /// a full pull. For example, 2500 remote users arrive as pages of 1000, 1000 and 500, and
       /// the method returns 2500.
       /// </summary>
       private static int 更新墙的最新用户(string wallId, int userTypeId)
       {
           wallId = string.IsNullOrEmpty(wallId) ? ApplicationFramework.CurrentWall._id : wallId;
           if (string.IsNullOrEmpty(wallId))
           {
               return 0;
           }
           var filter = new FilterCondition { CompareType = FilterCompareType.Equal, IsExtendField = false, KeyName = "WallId", LogicType = FilterLogicType.And, OrderBy = new OrderByCondition { OrderKeyName = "UpdateTimeLong", OrderBy = OrderByType.Desc }, Value = wallId };
           // For non-event types, the newest local user excludes rows whose UserTypes contain
           // ",9,". This keeps event users from moving the incremental start point.
           if (userTypeId != EventUserTypeId)
           {
               FilterCondition fc2 = new FilterCondition()
               {
                   CompareType = FilterCompareType.NotContain,
                   KeyName = "UserTypes",
                   LogicType = FilterLogicType.And,
                   Value = "," + EventUserTypeId.ToString() + ",",
               };
               filter.SubFilterConditions.Add(fc2);
           }
           CLPerson localLastUser = IPersonModel.GetLastOne(filter);
           DateTime lastUpdateTime = DateTime.MinValue;

           if (localLastUser != null)
           {
               lastUpdateTime = localLastUser.UpdateTime;
           }
           
           bool needUpdate = true;
           int pageindex = 1;
           int pagesize = 1000;
           int s = 0;
           do
           {
               List<CLPerson> remoteData = IPersonModel.GetWallPerson(wallId, userTypeId, pageindex, pagesize, lastUpdateTime);
               if (remoteData == null || remoteData.Count < 1)// 没有数据了
               {
                   needUpdate = false;
                   break;
               }
               if (localLastUser != null)
               {
                   // A single remote row equal to the newest local user means nothing is newer.
                   if (remoteData.Count.Equals(1) && remoteData.First().UserId.Equals(localLastUser.UserId))//已经有本地数据了
                   {
                       needUpdate = false;
                       break;
                   }
               }
               remoteData.ForEach(xi =>
               {
                   NewFile(xi.Photo);
               });
               s += remoteData.Count;
               // A page shorter than pagesize (1000) is the last page.
               if (remoteData.Count < pagesize)
               {
                   break;
               }
               ++pageindex;
           }
           while (needUpdate);
           // Returns how many remote users were seen. Only their photos are queued here.
           return s;
       }
        #endregion


        #region 抽奖鬼
        /// <summary>
        /// Runs a regular draw. Returns null when the model or item is missing, when the item is a
        /// shake item, or when the cap is already reached. Otherwise it returns the saved winners
        /// from 处理得到抽奖, which may be an empty list.
        /// </summary>
        public static List<CLLuckyWinner> 开始抽奖(string WallId, long LuckyItemId)
        {
            CLLuckyModel model = ILuckyModel.GetLuckyModel(WallId);
            if (model == null)
            {
                return null;
            }

            LuckyItem item = null;
            // Wall-level LuckType 0 means a quick draw. It uses a made-up item with id -1 and a
            // WinningCount of 10000 instead of a configured item.
            if (model.LuckType == 0)
            {
                item = new LuckyItem
                {
                    Content = "普通抽奖",
                    FilterConditions = null,
                    LuckType = 1,
                    LuckyId = -1,
                    LuckyItemId = -1,
                    Name = "抽奖",
                    WinningCount = 10000,
                    Numbers = CommandName.QuickyLucyNumber
                };
            }
            else
            {
                if (model.LuckyItems == null)
                {
                    return null;
                }
                // Items are matched by id only, so LuckyItemId is ignored for quick draws.
                item = model.LuckyItems.FirstOrDefault(x => x.LuckyItemId.Equals(LuckyItemId));
            }
            if (item == null)
            {
                return null;
            }
            // Items with LuckType 0 are drawn by shaking, not here.
            if (item.LuckType == 0)
            {
                return null;
            }
            IList<CLLuckyWinner> olist = new List<CLLuckyWinner>();
            // When IsRepeat < 1, winners of every item on the wall are excluded. Otherwise only
            // winners of this item are excluded.
            if (item.IsRepeat < 1)
            {
                olist = ILuckyWinnerModel.GetLuckyList(WallId, 0);
            }
            else
            {
                olist = ILuckyWinnerModel.GetLuckyList(WallId, item.LuckyItemId);
            }
            if (olist == null)
            {
                olist = new List<CLLuckyWinner>();
            }
            int numbers = 0;
            long currentquickytime = ILuckyWinnerModel.GetLuckyCount(WallId, item.LuckyItemId);
            // This caps the draw size so the total never passes WinningCount. For example,
            // WinningCount 25, 20 already won and Numbers 10 draw only 5. Once the cap is reached,
            // numbers is 0 and null is returned.
            if (currentquickytime >= item.WinningCount)
            {
                numbers = 0;
            }
            else if (currentquickytime + item.Numbers >= item.WinningCount)
            {
                numbers = item.WinningCount - (int)currentquickytime;
            }
            else
            {
                numbers = item.Numbers;
            }
            if (numbers < 1)
            {
                return null;
            }

            // Every draw needs IsLucky 0, Status 0 and the wall id. The optional filters below are
            // added to this list.
            var filterConditions = new List<FilterCondition>();
            filterConditions.Add(FilterCondition.CreateFilterCondition("IsLucky", 0));
            filterConditions.Add(FilterCondition.CreateFilterCondition("Status", 0, FilterCompareType.Equal, FilterLogicType.And));
            var filterWall = FilterCondition.CreateFilterCondition("WallId", WallId, FilterCompareType.Equal, FilterLogicType.And);
            filterConditions.Add(filterWall);

            bool include9 = false;

            // The flags are found by exact text, so extra spaces inside a fragment stop it from
            // matching. For example, the Weixin and Event flags give "2,9", and include9 is then
            // true.
            if (!string.IsNullOrEmpty(item.UserType))
            {
                string usertype3 = "";
                // Maps the item's JSON flags to user type codes: Weixin to 2, File to 1, Event to
                // 9. Each selected code becomes an Or "Contains" match on UserTypes.
                if (item.UserType.Contains(@"{""UserIsWeixin"":1}"))
                {
                    usertype3 += @",2";
                }
                if (item.UserType.Contains(@"{""UserIsFile"":1}"))
                {
                    usertype3 += @",1";
                }
                if (item.UserType.Contains(@"{""UserIsEvent"":1}"))
                {
                    usertype3 += @",9";
                }
                usertype3 = usertype3.Trim(',');
                var usertype = usertype3.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (usertype.Length > 0)
                {
                    include9 = usertype.Any(x => x.Equals(EventUserTypeId.ToString()));
                    // An empty root holds the type matches as Or sub-conditions, so a person with
                    // any selected type qualifies.
                    var filterUserType = new FilterCondition();
                    for (int i = 0; i < usertype.Length; i++)
                    {
                        var usertype2 = usertype[i];
                        filterUserType.SubFilterConditions.Add(new FilterCondition { CompareType = FilterCompareType.Contain, KeyName = "UserTypes", LogicType = FilterLogicType.Or, Value = usertype2 });
                    }
                    if (filterUserType != null)
                    {
                        filterConditions.Add(filterUserType);
                    }
                }
            }
            if (!string.IsNullOrEmpty(item.FilterConditions))
            {

                if (item.FilterConditions.Contains(@"{""IsCheck"":1}"))
                {
                    var filter = FilterCondition.CreateFilterCondition("IsSignin", 1);
                    filterConditions.Add(filter);
                }
                // When event users (type 9) are included, the time, vote, content, guess and group
                // filters are all skipped. Only the sign-in check still applies.
                if (!include9)
                {
                    if (item.FilterConditions.Contains(@"{""IsTime"":"))
                    {
                        // The time filter value is expected as "start|end". Each half that parses
                        // as a date becomes a bound on UpdateTimeLong, so a bad half just drops
                        // that bound.
                        var m = Regex.Match(item.FilterConditions, @":""(.+?)\|(.+?)""");
                        if (m.Success)
                        {
                            DateTime cT;
                            if (DateTime.TryParse(m.Groups[1].Value, out cT))
                            {
                                long cttl = Common.Common.ConvertToTimestamp(cT);
                                var filter = FilterCondition.CreateFilterCondition("UpdateTimeLong", cttl, FilterCompareType.Greater);
                                filterConditions.Add(filter);
                            }
                            DateTime dT;
                            if (DateTime.TryParse(m.Groups[2].Value, out dT))
                            {
                                long dttl = Common.Common.ConvertToTimestamp(dT);
                                var filter = FilterCondition.CreateFilterCondition("UpdateTimeLong", dttl, FilterCompareType.Less);
                                filterConditions.Add(filter);
                            }
                        }
                    }
                    if (item.FilterConditions.Contains(@"{""IsVote"":"))
                    {
                        var m = Regex.Match(item.FilterConditions, @"IsVote"":""\[(.*?)\]");
                        if (m.Success)
                        {
                            // Takes the text between the brackets, strips quotes, and splits on
                            // commas and backslashes. For example, ["3","5"] gives the matches
                            // ",3," and ",5,".
                            var usertype = m.Groups[1].Value.Replace(@"""", "").Split(new[] { ',', '\\' }, StringSplitOptions.RemoveEmptyEntries);
                            if (usertype.Length > 0)
                            {
                                var filterUserType = new FilterCondition();
                                for (int i = 0; i < usertype.Length; i++)
                                {
                                    var usertype2 = usertype[i];
                                    // Ids are wrapped in commas, so ",1," does not match inside
                                    // ",11,".
                                    filterUserType.SubFilterConditions.Add(new FilterCondition { CompareType = FilterCompareType.Contain, KeyName = "VoteItemIds", LogicType = FilterLogicType.Or, Value = string.Format(",{0},", usertype2) });
                                }
                                filterConditions.Add(filterUserType);
                            }
                            else
                            {
                                // If the vote list parses to nothing, this falls back to requiring
                                // vote item 1.
                                var filter = new FilterCondition { CompareType = FilterCompareType.Contain, KeyName = "VoteItemIds", LogicType = FilterLogicType.And, Value = string.Format(",{0},", 1) };
                                filterConditions.Add(filter);
                            }
                        }
                    }
                    if (item.FilterConditions.Contains(@"{""IsContent"":"))
                    {
                        // Captures up to the next word boundary. For example, "IsContent":3} gives
                        // "3".
                        var m = Regex.Match(item.FilterConditions, @"IsContent"":(.+?)\b");
                        int c;
                        if (m.Success && int.TryParse(m.Groups[1].Value, out c))
                        {
                            // ContentNums > c-1 means at least c messages. For example, c = 3
                            // keeps users with 3 or more.
                            var filter = FilterCondition.CreateFilterCondition("ContentNums", c - 1, FilterCompareType.Greater);
                            filterConditions.Add(filter);
                        }
                    }
                    if (item.FilterConditions.Contains(@"{""IsGuess"":"))
                    {
                        var m = Regex.Match(item.FilterConditions, @"IsGuess"":(.+?)\b");
                        int c;
                        if (m.Success && int.TryParse(m.Groups[1].Value, out c))
                        {
                            // This keeps IsGuess greater than c. For example, c = 0 keeps users
                            // with IsGuess of 1 or more.
                            var filter = FilterCondition.CreateFilterCondition("IsGuess", c, FilterCompareType.Greater);
                            filterConditions.Add(filter);
                        }
                    }
                    if (item.FilterConditions.Contains(@"{""UserGroup"":"))
                    {
                        var m = Regex.Match(item.FilterConditions, @"UserGroup"":""(.+?)""");
                        if (m.Success)
                        {
                            var usertype = m.Groups[1].Value.Replace(@"""", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            if (usertype.Length > 0)
                            {
                                var filterUserType = new FilterCondition();
                                for (int i = 0; i < usertype.Length; i++)
                                {
                                    var usertype2 = usertype[i];
                                    filterUserType.SubFilterConditions.Add(new FilterCondition { CompareType = FilterCompareType.Contain, KeyName = "UserGroup", LogicType = FilterLogicType.Or, Value = string.Format(",{0},", usertype2) });
                                }
                                if (filterUserType != null)
                                {
                                    filterConditions.Add(filterUserType);
                                }
                            }
                        }
                    }
                }
            }
            // Exclusion uses olist, and at most numbers people are requested.
            var list = IPersonModel.GetRandomList(filterConditions, olist, numbers);
            // Round number: 1 + round((WinningCount - already won) / Numbers). For example,
            // WinningCount 30, 10 already won and Numbers 10 give 1 + 2 = 3.
            int luckyNum = item != null ? 1 + (int)Math.Round((item.WinningCount - currentquickytime) / (item.Numbers * 1.0)) : (int)(currentquickytime + 1);
            return 处理得到抽奖(list, item, luckyNum);
        }
        #endregion






        #region 问答 小组 批量处理
        /// <summary>
        /// Draws count people of the given type from the first 2000 matching persons, excluding up
        /// to 2000 already drawn, and saves each one as a guess user tagged with fromtype. Returns
        /// null on a missing wall, a blank type, a count below 1, an empty pool, or a null draw.
        /// </summary>
        public static List<CLGuessUser> 抽取指定类型个数的人(int count, int sortid, string fromtype)
        {
            string wallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId))
            {
                return null;
            }
            if (string.IsNullOrEmpty(fromtype))
            {
                return null;
            }
            if (count < 1)
            {
                return null;
            }
            // Drawn users are excluded including soft-deleted ones, since noDeleted is false.
            var oldList = 已抽取列表(1, 2000, false);
            var filters = IGuessUserModel.GetFilters(wallId, fromtype);

            var list = IPersonModel.GetPagerByFilters(filters, 1, 2000);

            if (list == null || list.Data == null || list.Data.Count < 1)
            {
                return null;
            }

            var plist = IGuessUserModel.GetRandomList(list.Data, oldList, count);
            if (plist == null)
            {
                return null;
            }
            var r = new List<CLGuessUser>();
            foreach (CLPerson p in plist)
            {
                var rd =
                    new CLGuessUser
                    {
                        Photo = p.Photo,
                        SexTypeName = fromtype,
                        SortId = sortid,
                        UserName = p.NickName,
                        WallId = p.WallId,
                        AddTimeLong = Common.Common.ConvertToTimestamp(DateTime.Now),
                        PKId = Guid.NewGuid().ToString(),
                        UserId = p.UserId,
                        IsDeleted = false,
                    };
                IGuessUserModel.AddOrUpdate(rd);
                r.Add(rd);
            }
            return r;
        }

        /// <summary>
        /// This is a soft delete. The row stays, so 抽取指定类型个数的人 still excludes this user. Every path
        /// returns 0.
        /// </summary>
        public static int 移除一个已抽取的人(string id)
        {
            string wallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId))
            {
                return 0;
            }
            if (string.IsNullOrEmpty(id))
            {
                return 0;
            }
            CLGuessUser user = IGuessUserModel.GetModelByBusinessId(id);
            if (user == null)
            {
                return 0;
            }
            user.IsDeleted = true;
            IGuessUserModel.AddOrUpdate(user);
            return 0;
        }


        /// <summary>
        /// The drawn count includes soft-deleted rows, because fc has no IsDeleted filter. For
        /// example, a pool of 50 with 12 drawn gives 38.
        /// </summary>
        public static long 滚动名单总数(string fromtype)
        {
            string wallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId))
            {
                return 0;
            }
            var filter = IGuessUserModel.GetFilters(wallId, fromtype);

            long n1 = IPersonModel.GetListCountByFilters(filter);


            FilterCondition fc = new FilterCondition { CompareType = FilterCompareType.Equal, KeyName = "WallId", LogicType = FilterLogicType.And, Value = wallId };
            fc.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("SexTypeName", fromtype));
            long n2 = IGuessUserModel.GetListCountByFilter(fc);
            // Subtracts already-drawn users of this type from the pool, never going below 0.
            return Math.Max(0, n1 - n2);
        }


        public static IList<CLSynLog> GetSynLog(int topn)
        {
            return ISynLogModel.GetALLTop(EventLogName.Winner, topn);
        }

        /// <summary>
        /// Returns at most the first 1000 people of the type.
        /// </summary>
        public static IList<CLPerson> 滚动名单列表(string fromtype)
        {
            string wallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId))
            {
                return null;
            }
            var filter = IGuessUserModel.GetFilters(wallId, fromtype);
            var r = IPersonModel.GetPagerByFilters(filter, 1, 1000);
            if (r == null || r.Data == null)
            {
                return null;
            }
            return r.Data;
        }

        /// <summary>
        /// The wall id is only checked for presence. The clear calls IGuessUserModel.DeleteAll with
        /// no wall filter.
        /// </summary>
        public static int ResetAll已抽取的人(string id)
        {
            string wallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId))
            {
                return 0;
            }

            IGuessUserModel.DeleteAll();
            return 0;
        }

        /// <summary>
        /// Oldest entries come first, by AddTimeLong. noDeleted set to false also returns
        /// soft-deleted rows.
        /// </summary>
        public static IList<CLGuessUser> 已抽取列表(int page, int pagesize = 200, bool noDeleted = true)
        {
            string wallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId))
            {
                return null;
            }

            var filter = new FilterCondition { CompareType = FilterCompareType.Equal, KeyName = "WallId", LogicType = FilterLogicType.And, Value = wallId, OrderBy = new OrderByCondition { OrderKeyName = "AddTimeLong", OrderBy = OrderByType.Asc } };
            if (noDeleted)
            {
                filter.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("IsDeleted", false));
            }
            // Page numbers below 1 are treated as 1.
            int pi = Math.Max(1, page);
            var r = IGuessUserModel.GetPagerByFilter(filter, pi, pagesize);
            if (r == null || r.Data == null)
            {
                return null;
            }
            return r.Data;
        }
        #endregion

        #region 处理得到抽奖


        /// <summary>
        /// An empty draw returns an empty list and queues no log. Each winner takes WallId from the
        /// person row, and LuckSource 1 marks it as a regular draw winner.
        /// </summary>
        private static List<CLLuckyWinner> 处理得到抽奖(CLPerson[] 幸运儿列表, LuckyItem luckyItem, int 轮次)
        {
            var r = new List<CLLuckyWinner>();
            if (幸运儿列表 == null || 幸运儿列表.Length < 1)
            {
                return r;
            }
            foreach (CLPerson xi in 幸运儿列表)
            {
                var ret = new CLLuckyWinner
                {
                    AwardStatus = 0,
                    Content = luckyItem == null ? string.Empty : luckyItem.Content,
                    Cratetime = DateTime.Now,
                    LuckType = luckyItem == null ? -1 : luckyItem.LuckType,
                    LuckyItemId = luckyItem == null ? 0 : luckyItem.LuckyItemId,
                    LuckyNum = 轮次,
                    LuckySource = 1,
                    Mobile = xi.Mobile,
                    Name = luckyItem == null ? string.Empty : luckyItem.Name,
                    NickName = xi.NickName,
                    PhotoPath = xi.Photo,
                    Status = 0,
                    UpdateTime = DateTime.Now,
                    UserId = xi.UserId,
                    WallId = xi.WallId,
                    WinnersId = 0,
                    PKId = Guid.NewGuid().ToString(),
                    NeedUpload = true
                };
                ILuckyWinnerModel.MakeSureSaveUser(ret);
                r.Add(ret);
            }
            string ids = string.Join(",", r.Select(xi => xi.PKId).ToArray());
            // Regular draws queue an Upload log, unlike the NewUpload used by shakes.
            ISynLogModel.AddLog(EventLogName.Winner, EventLogName.Upload, ids);
            return r;
        }


        #endregion






        #region 切换墙 清数据

        /// <summary>
        /// Clears local persons, sync logs, shake users, winners and guess users. Unsent logs are
        /// dropped with them. The user refresh flag is reset so that the new wall can load users.
        /// </summary>
        public static void 切换墙删除冗余数据()
        {
            IPersonModel.DeleteAll();
            ISynLogModel.DeleteAll();
            IShakeUserModel.DeleteAll();
            IShakeUserModel.DeleteAll();
            ILuckyWinnerModel.DeleteAll();
            IGuessUserModel.DeleteAll();
            正在执行墙用户更新 = false;
        }

        /// <summary>
        /// Also clears stored walls, on top of the per-wall data.
        /// </summary>
        public static void 删除本地数据库()
        {
            IWallModel.DeleteAll();
            切换墙删除冗余数据();
        }

        /// <summary>
        /// Returns 1 when the wall is opened, whether it was the same wall or a successful switch.
        /// Returns 0 for a blank id, no network, or a wall still missing after the fetch.
        /// </summary>
        public static int 切换到墙(string wallId)
        {
            string currentWallId = ApplicationFramework.WallId;
            if (string.IsNullOrEmpty(wallId))
            {
                return 0;
            }
            // Same wall: it only reopens the screen, with no reload.
            if (wallId.Equals(currentWallId))
            {            
                OpenBigWall();
                return 1;
            }
            if (!IsConnectionNetwork())
            {
                return 0;
            }

            // Local data is wiped before the new wall is fetched. A failed fetch after this leaves
            // the local store empty.
            切换墙删除冗余数据();

            // The fetch result is not used. Success is judged by reading the wall back from the
            // local store.
            IWallModel.GetRemoteWall(wallId);


            var tmpWall = IWallModel.GetById(wallId);
            if (tmpWall == null)
            {
                return 0;
            }


            // The new wall must be current before prizes, skin and winners load. Users load in the
            // background, replacing local ones.
            ApplicationFramework.ChangeCurrentWall(tmpWall);
            更新奖项列表(wallId);
            更新墙的皮肤设置(wallId);
            更新获奖用户列表(wallId);
            // Users load with needDeleteLocal set to true, so local users of the wall are deleted
            // first. Exceptions in the worker are swallowed.
            var bkworker = new BackgroundWorker();
            bkworker.DoWork += (sender, args) =>
                                {
                                    try
                                    {
                                        更新墙的最新用户(wallId, true);
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                };
            bkworker.RunWorkerAsync();

            OpenBigWall();
           


            return 1;
        }

        /// <summary>
        /// Opens the fixed local screen page and reloads the admin page. Any error is swallowed, so
        /// the switch still reports success.
        /// </summary>
        private static void OpenBigWall()
        {
            var url = "http://127.0.0.1:52012/wall/www/scr_aspx.htm";


            try
            {
                RunChrome.Parent.OpenFullPage(url);
                RunChrome.Parent.ReloadAdminPage();
            }
            catch (Exception ex)
            {
            }
        }

        public static string ScreenUrl
        {
            get
            {
                return @"http://screen4.eventwall.example/";
            }
        }
        public static string WallStaticUrl
        {
            get
            {
                return @"http://s4.eventwall.example/";
            }
        }
        /// <summary>
        /// Queues the skin images and the wall's language file for download. Returns 0 only when
        /// the wall is not stored locally, and 1 otherwise, even if the skin could not be fetched.
        /// </summary>
        public static int 更新墙的皮肤设置(string wallId)
        {
            CLWall wall = IWallModel.GetById(wallId);
            if (wall == null)
            {
                return 0;
            }
            var skin = IWallSkinModel.GetRemoteWallSkin(wall.SkinId);
            if (skin != null)
            {
                if (!string.IsNullOrEmpty(skin.BackgroundImage))
                {
                    MainHelper.NewFile(skin.BackgroundImage);
                }
                if (!string.IsNullOrEmpty(skin.Banner))
                {
                    MainHelper.NewFile(skin.Banner);
                }
                if (!string.IsNullOrEmpty(skin.Logo))
                {
                    MainHelper.NewFile(skin.Logo);
                }
                string initLang = "zh-cn";
                if (!string.IsNullOrEmpty(wall.Language))
                {
                    initLang = wall.Language;
                }
                // The language file defaults to zh-cn and is queued for download with the skin
                // images.
                initLang = string.Format("{0}/mwallv4/json/lang/lang_{1}.json", WallStaticUrl, initLang);
                MainHelper.NewFile(initLang);

            }

            return 1;
        }

        #endregion




        #region 打开

        /// <summary>
        /// Reads the default command for http links and starts its executable with the URL. A
        /// command without quotes makes Split('"')[1] throw, which leads to the shell fallback. If
        /// the key is missing, nothing is started and true is still returned.
        /// </summary>
        public static bool OpenUrl(string url)
        {
            try
            {
                RegistryKey rk2 = Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command", false);
                if (rk2 != null)
                {
                    // Takes the executable path from the quoted default browser command. Any
                    // failure falls back to opening the URL via the shell.
                    string str = ((string)rk2.GetValue(null, null)).Split('"')[1];
                    Process.Start(str, url);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Process.Start(url);
                    return true;
                }
                catch (Exception ex2)
                {
                    return false;
                }

            }
            return true;
        }
        #endregion
    }
    #region 摇一摇
    /// <summary>
    /// Holds one cache slot of _本地摇奖缓存. StopTime comes from the server's ShakeStart reply, and Data
    /// may be the same list instance as in other slots.
    /// </summary>
    public class CacheShakeList
    {
        /// <summary>
        /// 服务器时间
        /// </summary>
        public DateTime StopTime { get; set; }

        /// <summary>
        /// 顺序表 服务器传输过来的数据
        /// </summary>
        public List<ShakeUser> Data { get; set; }

        /// <summary>
        /// 最近一次更新缓存时间 本地的时间
        /// </summary>
        public DateTime LastUpdateTime { get; set; }
    }


    #endregion
}
