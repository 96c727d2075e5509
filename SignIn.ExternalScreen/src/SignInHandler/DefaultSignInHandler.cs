/*
 * Keeps the in-memory sign-in state for one event and decides which attendees are pushed to the
 * screen's web view. InitData loads the event, joins, logs and spots and builds a per-attendee
 * SignInData cache. ShowSignInResult then updates the lists and the cache, and a card is pushed
 * through the registered view proxy only when CheckJoinNeedDisplay allows it. ChangeActiveSpot
 * sets the active spot and the counts that the cards and count queries report. One lock object
 * guards both instance creation and the lists and cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;
using SignIn.ExternalScreen.Services;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper.LanService;
using System.IO;
using Newtonsoft.Json;
using SignIn.Framework.Resource;

namespace SignIn.ExternalScreen.SignInHandler
{
    /// <summary>
    /// 默认签到处理
    /// </summary>
    public class DefaultSignInHandler
    {
        /// <summary>
        /// Cache keyed by attendee uuid; each entry holds that attendee's join and the scan logs
        /// seen for them.
        /// </summary>
        private readonly IDictionary<string, SignInData> _signInDatas;

        /// <summary>
        /// 界面代理对象
        /// </summary>
        private CefExtScreenViewProxy _screenProxy;

        private DefaultSignInHandler()
        {
            _signInDatas = new Dictionary<string, SignInData>();
        }

        private static DefaultSignInHandler _instance;
        private static readonly object LockHelper = new object();

        public static DefaultSignInHandler Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The second null check inside the lock ensures that two threads that both saw
                    // null create only one instance.
                    lock (LockHelper)
                    {
                        if (_instance == null)
                            _instance = new DefaultSignInHandler();
                    }
                }
                return _instance;
            }
        }

        public CLEvent CurrentEvent { get; private set; }

        public List<CLScanLog> Logs { get; private set; }

        public List<CLEventUserJoin> Joins { get; private set; }

        public IList<CLSpot> Spots { get; private set; }

        public void InitData(CLEvent e, List<CLScanLog> logs, List<CLEventUserJoin> joins, List<CLSpot> spots)
        {
            CurrentEvent = e;
            Logs = logs ?? new List<CLScanLog>();
            Joins = joins ?? new List<CLEventUserJoin>();
            Spots = spots ?? new List<CLSpot>();

            #region 初始化界面展示的签到信息

            // Logs are visited newest first, so each attendee's entry is created with their latest
            // log and older logs are appended to it afterwards. Logs with no matching join are
            // skipped. The display result is discarded because nothing is pushed during
            // initialisation.
            if (Joins.Any() && Logs.Any())
            {
                //获取存在签到记录的参会人员
                foreach (CLScanLog log in from t in Logs orderby t.AddTime descending select t)
                {
                    CLScanLog log1 = log;
                    CLEventUserJoin join = Joins.FirstOrDefault(t => t.uuid == log1.UUId);

                    if (join != null)
                        CheckJoinNeedDisplay(join, log);
                }
            }

            #endregion
        }

        /// <summary>
        /// 注册Web代理对象
        /// </summary>
        /// <param name="proxy"></param>
        public void RegisteViewProxy(CefExtScreenViewProxy proxy)
        {
            _screenProxy = proxy;
        }

        /// <summary>
        /// 打印扫描结果
        /// </summary>
        /// <param name="result"></param>
        public void ShowSignInResult(SignInWithCodeResult result)
        {
            // Only the first user and the first scan log are used. Anything else, or having no
            // registered proxy, is ignored.
            if (result != null && _screenProxy != null && result.IsSuccess && result.CanScan
                && result.UserList != null && result.UserList.Count == 1
                && result.ScanLogs != null && result.ScanLogs.Any())
            {
                lock (LockHelper)
                {
                    //更新人员集合
                    CLEventUserJoin oldJoin = Joins.FirstOrDefault(t => t.uuid == result.UserList[0].uuid);
                    // The join is replaced by uuid and the log by LogGUID, so a repeated result
                    // leaves a single, newest copy of each.
                    if (oldJoin != null)
                        Joins.Remove(oldJoin);

                    Joins.Add(result.UserList[0]);

                    //更新签到记录
                    var oldLog = Logs.FirstOrDefault(t => t.LogGUID == result.ScanLogs[0].LogGUID);

                    if (oldLog != null)
                        Logs.Remove(oldLog);

                    Logs.Add(result.ScanLogs[0]);
                }

                //计算人员是否需要展示
                if (CheckJoinNeedDisplay(result.UserList[0], result.ScanLogs[0]))
                {
                    ShowToWebview(result.UserList[0]);
                }
            }
        }

        /// <summary>
        /// 计算人员是否需要展示
        /// </summary>
        /// <param name="join"></param>
        private bool CheckJoinNeedDisplay(CLEventUserJoin join, CLScanLog log = null)
        {
            bool needDisplay = false;

            if (join != null)
            {
                lock (LockHelper)
                {
                    // For a first-time attendee, the card is shown only if a spot is active and
                    // the log belongs to it. For example, with active spot 7, a first log at spot
                    // 7 gives true, a log at spot 3 gives false, and no log gives false.
                    if (!_signInDatas.ContainsKey(join.uuid))
                    {
                        if (log != null)
                            _signInDatas.Add(join.uuid, new SignInData(join, new[] { log }));
                        else
                            _signInDatas.Add(join.uuid, new SignInData(join));

                        needDisplay = LastActiveSpotId > 0 && log != null && log.SpotId == LastActiveSpotId;
                    }
                    else if (log != null)
                    {
                        // The most recent attendee is read before the new log is added, so it
                        // identifies who signed in last before this scan.
                        List<SignInData> lastOrderedSignInDatas = _signInDatas.Values.OrderByDescending(t => t.LastSignInTime).Take(1).ToList();
                        needDisplay = _signInDatas[join.uuid].AddLogAndReturnNeedDisplayToView(log);

                        if (needDisplay && lastOrderedSignInDatas.Any())
                        {
                            // A newer log is shown only if a spot is active and this attendee was
                            // not already the most recent one, so repeated scans of the same
                            // person do not push the card again.
                            needDisplay = LastActiveSpotId > 0 && lastOrderedSignInDatas[0].Join.uuid != join.uuid;
                        }
                    }
                }
            }

            return needDisplay;
        }

        /// <summary>
        /// 推送签到界面
        /// </summary>
        /// <param name="join"></param>
        private void ShowToWebview(CLEventUserJoin join)
        {
            if (join != null)
            {
                string clzJoinStr = JsonConvert.SerializeObject(ConvertToCardViewJoin(join));
                _screenProxy.ShowSignInResultToCardView(clzJoinStr);
            }
        }

        private string GetJoinPhotoHtmlPath(CLEventUserJoin join)
        {
            // Returns "" when there is no image and the remote form of the path when the local
            // file is missing. Otherwise it returns a local path: "../../", the image base
            // directory name, "/", the event id, "/", and the path from GetPhotoRealPath, with
            // every backslash turned into a forward slash.
            if (string.IsNullOrEmpty(join.EventUserJoinImage))
                return "";

            string imgFullPath = join.GetPhotoFullPath();
            if (!File.Exists(imgFullPath))
                return join.EventUserJoinImage.GetRemoteFromPart();

            string photoRealPartialPath =
                string.Format("{0}\\{1}\\", EventConstant.EventImageBaseDirectoryName, join.EventId).Trim('/', '\\') + "/" +
                join.EventUserJoinImage.Trim('/', '\\').GetPhotoRealPath();
            photoRealPartialPath = photoRealPartialPath.Replace("\\", "/");
            return "../../" + photoRealPartialPath;
        }

        #region 为界面提供人员签到数据

        /// <summary>
        /// 获取允许展示的字段
        /// </summary>
        /// <returns></returns>
        private List<CLEventUserJoinField> GetAuthorizedFields()
        {
            var fields = CurrentEvent.GetCurrentFields(0, true);

            // With a null or empty permission list, every current field is returned unfiltered.
            if (CurrentEvent != null && CurrentEvent.EventFiledsPermissions != null &&
                CurrentEvent.EventFiledsPermissions.Any())
            {
                fields = fields.Where(
                    t =>
                    CurrentEvent.EventFiledsPermissions.Any(
                        x =>
                        t.FieldName == x.FieldName && x.IsDisplay)).ToList();

                //分类字段特殊处理(驾校新需求：当设置为展示时，加载分类字段的分类编号字段)
                if (CurrentEvent.EventFiledsPermissions.Any(
                        t => t.FieldName == CLEventUserJoinField.JoinCateNameField.FieldName && t.IsDisplay))
                {
                    // The All checks prevent a companion field from being added twice when it is
                    // already allowed on its own.
                    if (fields.All(t => t.FieldName != CLEventUserJoinField.JoinCateIdField.FieldName))
                        fields.Add(CLEventUserJoinField.JoinCateIdField);
                }

                //票类介绍字段特殊处理(驾校新需求：当设置为展示时，加载票种ID和票种售价字段，供前端JS插件切割样式使用)
                if (CurrentEvent.EventFiledsPermissions.Any(
                        t => t.FieldName == CLEventUserJoinField.TicketTitleField.FieldName && t.IsDisplay))
                {
                    if (fields.All(t => t.FieldName != CLEventUserJoinField.TicketIdField.FieldName))
                        fields.Add(CLEventUserJoinField.TicketIdField);

                    if (fields.All(t => t.FieldName != CLEventUserJoinField.TicketPriceField.FieldName))
                        fields.Add(CLEventUserJoinField.TicketPriceField);
                }
            }

            return fields.ToList();
        }

        /// <summary>
        /// Join信息转为界面展示对象
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        private CardViewJoin ConvertToCardViewJoin(CLEventUserJoin join)
        {
            var cardViewJoin = new CardViewJoin();

            IList<CLEventUserJoinField> fields = CurrentEvent.GetCurrentFields(0, true);
            var fieldInfos = new List<ViewFieldInfo>();

            cardViewJoin.AvatarPath = GetJoinPhotoHtmlPath(join);
            List<CLEventUserJoinField> authorizedFields = GetAuthorizedFields();
            // Every current field is emitted, and values outside the authorized list are replaced
            // with the hidden-content resource. A null permission list shows every value, and an
            // empty one leaves the authorized list holding all fields, so nothing is hidden.
            foreach (CLEventUserJoinField field in fields)
            {
                string fieldName = field.FieldName;
                string valuex = (CurrentEvent.EventFiledsPermissions == null ||
                                     authorizedFields.Any(t => t.FieldName == fieldName))
                                        ? string.Concat(join.GetSignInDisplayRealValue(field))
                                        : SR.GetResource(Builtin.HideInfoContent);

                fieldInfos.Add(new ViewFieldInfo() { FieldName = fieldName, FieldValue = valuex });
            }

            cardViewJoin.FieldInfos = fieldInfos;
            cardViewJoin.SignInCount = GetSignInJoinCount();
            cardViewJoin.SpotJoinCount = GetSpotJoinCount();
            return cardViewJoin;
        }

        #region 初始化的签到信息

        /// <summary>
        /// 获取最近的N条数据,供前端展示
        /// </summary>
        /// <param name="lastN"></param>
        /// <returns></returns>
        public List<CardViewJoin> GetLastNViewJoins(int lastN)
        {
            var joins = new List<CardViewJoin>();

            // Only attendees with a log at the active spot are included, newest spot scan first.
            // For example, with lastN 2 and last scans at 10:05, 10:01 and 09:50, the 10:05 and
            // 10:01 attendees are returned.
            if (LastActiveSpotId > 0 && lastN > 0)
            {
                List<SignInData> lastDatas;
                lock (LockHelper)
                {
                    lastDatas = _signInDatas.Values.Where(t => t.HasSpotScanLog(LastActiveSpotId))
                        .OrderByDescending(t => t.GetSpotLastSignInTime(LastActiveSpotId)).Take(lastN).ToList();
                }
                // Cards are built outside the lock from the snapshot list.
                foreach (SignInData data in lastDatas)
                {
                    joins.Add(ConvertToCardViewJoin(data.Join));
                }
            }

            return joins;
        }

        #endregion

        public void RefreshByDelUids(List<string> delUids)
        {
            if (delUids != null && delUids.Any())
            {
                lock (LockHelper)
                {
                    int showCount = 9;
                    // This is evaluated before anything is removed. The view is refreshed only
                    // when a deleted uid is among the nine attendees with the latest sign-in time
                    // across all spots.
                    bool need = _signInDatas.Values.OrderByDescending(t => t.LastSignInTime)
                        .Take(showCount).ToList().Any(t => delUids.Contains(t.Join.uuid));

                    // Matches are copied with ToList first, so each source collection is not
                    // modified while it is being enumerated.
                    foreach (CLEventUserJoin join in Joins.Where(t => delUids.Contains(t.uuid)).ToList())
                        Joins.Remove(join);

                    foreach (CLScanLog log in Logs.Where(t => delUids.Contains(t.UUId)).ToList())
                        Logs.Remove(log);

                    foreach (var data in _signInDatas.Where(t => delUids.Contains(t.Key)).ToList())
                        _signInDatas.Remove(data);

                    if (need && _screenProxy != null)
                    {
                        _screenProxy.RefreshByDelJoins();
                    }
                }
            }
        }


        private const int InitViewJoinCount = 10;

        #endregion

        #region 初始化页面相关数据

        /// <summary>
        /// 当前活动签到点
        /// </summary>
        private CLSpot _activedSpot;
        private int _lastSignInCount;
        private int _lastSiteJoinCount;

        /// <summary>
        /// 切换签到点
        /// </summary>
        /// <param name="spot"></param>
        /// <param name="spotSignInCount"></param>
        /// <param name="siteJoinCount"></param>
        public void ChangeActiveSpot(CLSpot spot, int spotSignInCount, int siteJoinCount, bool refreshHtml = false)
        {
            // isWarp is true when the spot changes: from none to a spot, from a spot to none, or
            // to a different SpotId. The spot and both counts are stored in every case.
            bool isWarp = (_activedSpot == null && spot != null) || (spot == null && _activedSpot != null) ||
                          (spot != null && _activedSpot != null && spot.SpotId != _activedSpot.SpotId);
            _activedSpot = spot;
            _lastSignInCount = spotSignInCount;
            _lastSiteJoinCount = siteJoinCount;
            if (!isWarp)
            {
                // On an unchanged spot in multiple-result mode, a site count of 0 or less with a
                // positive spot count is replaced by the local count. For example, spotSignInCount
                // 4 with siteJoinCount 0 uses GetLocalSpotJoinCount.
                if (siteJoinCount <= 0 && spotSignInCount > 0)
                {
                    if (Configs.IsUseMultipleSignInResult)
                        _lastSiteJoinCount = GetLocalSpotJoinCount();
                }
            }

            //刷新界面
            if (refreshHtml && _screenProxy != null)
            {
                // Multiple-result mode is checked first: a spot change triggers a full refresh,
                // and an unchanged spot refreshes only the counts. Single-result mode passes the
                // new spot to the view.
                if (Configs.IsUseMultipleSignInResult)
                {
                    if (isWarp)
                    {
                        _screenProxy.Refresh();
                    }
                    else
                    {
                        _screenProxy.RefreshSignInCount();
                    }
                }
                else if (Configs.IsUseSingleSignInResult)
                {
                    _screenProxy.RefreshActiveSpot(spot);
                }
            }
        }

        /// <summary>
        /// 获得签到人数
        /// </summary>
        /// <returns></returns>
        public int GetSignInJoinCount()
        {
            // Reports 0 while no spot is active, even if a count was stored.
            return LastActiveSpotId > 0 ? _lastSignInCount : 0;
        }

        /// <summary>
        /// 获得场次签到人数
        /// </summary>
        /// <returns></returns>
        public int GetSpotJoinCount()
        {
            return _lastSiteJoinCount;
        }

        /// <summary>
        /// 获取场次签到记录数
        /// </summary>
        /// <returns></returns>
        private int GetLocalSpotJoinCount()
        {
            // Counts attendees with an odd number of logs at the active spot. For example, logs A,
            // B, B, C, C, C give A (1) and C (3), so the result is 2. With no active spot or no
            // logs, the result is 0.
            return ((Logs != null && LastActiveSpotId > 0 ? Logs.Where(t => t.SpotId == LastActiveSpotId).ToList() : new List<CLScanLog>()).GroupBy(t => t.UUId))
                .Count(t => t.Count() % 2 == 1);
        }

        private long LastActiveSpotId
        {
            // A value of 0 means no active spot; every caller tests for a value greater than 0.
            get { return _activedSpot == null ? 0 : _activedSpot.SpotId; }
        }

        /// <summary>
        /// 重新获取场次
        /// </summary>
        /// <returns></returns>
        public IList<CLSpot> RefreshSpots()
        {
            // Uses event id 0 when no event is loaded. A failed or missing response keeps the
            // previous Spots, and a null list is never returned.
            var rsp = QDServiceHelper.GetSpotList(CurrentEvent != null ? CurrentEvent.EventId : 0);
            if (rsp != null && rsp.success)
            {
                Spots = rsp.data ?? new List<CLSpot>();
            }
            return Spots ?? new List<CLSpot>();
        }

        /// <summary>
        /// 获取是否存在活动场次
        /// </summary>
        /// <returns></returns>
        public bool IsExistActivedSpot()
        {
            return QDServiceHelper.GetActivedSpot(CurrentEvent != null ? CurrentEvent.EventId : 0) != null;
        }

        #endregion
    }
}
