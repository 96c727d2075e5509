/*
 * Manages check-in points (CLSpot) in the local store and runs check-ins against local attendee
 * records. A scanned code or person id is first matched to attendee joins. For the first match,
 * the code then checks the attendee counter, the point's capacity, its allow list and the
 * attendee's status. It marks the attendee signed in or picked up and writes a scan log that waits
 * for upload. The sign-in entry points return null in online or LAN-client mode. Cancelling a
 * check-in undoes it remotely or locally depending on mode and on whether its logs were uploaded.
 * The shared state in ApplicationFramework (active point, current event, device, parameters and
 * join counter) fills in missing ids and chooses branches.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using SignIn.Common.Filters;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Core.Interface;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.FilterParsers.Linq;
using SignIn.Framework.ServiceVisitors;
using System.Linq.Expressions;
using static SignIn.Common.Regexs;
using SignIn.Framework.Monitors;
using SignIn.Framework.Resource;
using SignIn.Framework.Extensions;
using static SignIn.Common.Enums.HYEnum;
using SignIn.Remote.Interface;

namespace SignIn.Core
{
    /// <summary>
    /// Model for CLSpot records. Reads and writes go through the inherited helpers over the spot
    /// data access, and the sign-in path reads ApplicationFramework's process-wide state instead of
    /// taking it as arguments.
    /// </summary>
    public class SpotModel : AbstractSuportRemoteModelBase<CLSpot>, ISpotModel
    {
        /// <summary>
        /// Resolves ISpotDataAccess from the data-access visitor singleton and hands it to the
        /// base, which exposes it as DataAccess for Clear and the batch write in
        /// UpdataSpotMaxPrintCount.
        /// </summary>
        public SpotModel() :
            base(DataAccessInterfaceVisitor.Instance.GetInterface<ISpotDataAccess>())
        {

        }
        public override void Clear()
        {
            // Hands off to the data access's Clear with no filter; StopEventAllSpot relies on
            // this.
            DataAccess.Clear();
        }

        #region 本地CRUD操作

        /// <summary>
        /// Derives SignInStartTime from the SignInTime text, but only while the start time is unset
        /// per IsNull and the text is non-empty. Text that DateTime.TryParse rejects leaves the
        /// start time as it was. A time-only text such as "08:30" parses to today's date at 08:30.
        /// </summary>
        private void RefreshSpotSignInStartTime(CLSpot spot)
        {
            if (spot.SignInStartTime.IsNull() && !string.IsNullOrEmpty(spot.SignInTime) && !string.IsNullOrEmpty(spot.SignInTime))
            {
                DateTime dt;
                if (DateTime.TryParse(spot.SignInTime, out dt))
                {
                    spot.SignInStartTime = dt;
                }
            }
        }

        public override void AddOrUpdate(CLSpot spot)
        {
            // The start time is derived before saving, so the stored record already carries it.
            RefreshSpotSignInStartTime(spot);
            base.AddOrUpdate(spot);
        }

        public override int AddOrUpdateBatch(IList<CLSpot> entities)
        {
            // Each entity is changed in place before the base batch save. A null list throws on
            // the loop.
            foreach (var spot in entities)
            {
                RefreshSpotSignInStartTime(spot);
            }

            return base.AddOrUpdateBatch(entities);
        }


        /// <summary>
        /// Finds the first point whose LoginId equals the given id and compares Password with
        /// ordinal, case-sensitive string equality. On success it returns the point with errMessage
        /// empty. Otherwise it returns null with a localized message that says whether the point is
        /// missing or the password is wrong. A null or empty id throws ArgumentNullException before
        /// any lookup.
        /// </summary>
        public CLSpot LoginBySpot(string spotLoginId, string spotPassword, out string errMessage)
        {

            errMessage = "";
            if (string.IsNullOrEmpty(spotLoginId))
            {
                throw new ArgumentNullException("spotLoginId");
            }

            var spot = GetFirstByFilter(FilterCondition.CreateFilterCondition("LoginId", spotLoginId));
            if (spot != null)
            {
                if (spot.Password == spotPassword)
                {
                    return spot;
                }
                else
                {
                    errMessage = SR.GetResource("密码错误！");
                }
            }
            else
            {
                errMessage = SR.GetResource("签到点不存在！");
            }

            return null;
        }

        public IList<CLSpot> GetEventSpots(long eventId)
        {

            // Only an EventId condition is used, so recycled points are returned too, unlike
            // GetAllRegisterSpots.
            var filter = FilterCondition.CreateFilterCondition("EventId", eventId);

            return GetAllByFilter(filter);
        }

        public IList<CLSpot> RefreshEventSpots(long eventId)
        {
            return null;
        }

        #endregion

        #region 远程CRUD操作
        public void StopEventAllSpot(long eventId)
        {
            // eventId is not read; the whole call is Clear, which applies no event filter.
            Clear();
        }

        #endregion


        /// <summary>
        /// Undoes a check-in. In sync or LAN mode the cloud cancels it, then the attendee record is
        /// deleted here and reloaded. In standalone mode, and for a check-in not yet uploaded, the
        /// sign-in flag and time are cleared locally. In both cases every scan log for this event,
        /// point and attendee is deleted.
        /// </summary>
        public void CancelJoinSignInLog(long eventId, long spotId, long joinId)
        {
            // A joinId of zero or below does nothing. No join is changed and no log is deleted.
            if (joinId > 0 )
            {
                IEventJoinModel joinModel = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
                // If no attendee record exists for this id, nothing changes and the logs stay in
                // place.
                var join = joinModel.GetModelByBusinessId(joinId);
                if (join != null)
                {
                    EventJoinModel sqlmodel = new EventJoinModel();
                    IScanLogDataAccess logaccess = DataAccessInterfaceVisitor.Instance.GetInterface<IScanLogDataAccess>();
                    // Three AND conditions select this event's, point's and attendee's logs. The
                    // same list is used for the upload check and for the final delete.
                    var filers = new List<FilterCondition>
                    {
                        FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.AND),
                        FilterCondition.CreateFilterCondition("SpotId", spotId, FilterCompareType.Equal, FilterLogicType.AND),
                        FilterCondition.CreateFilterCondition("JoinId", joinId, FilterCompareType.Equal, FilterLogicType.AND)
                    };
                    // A check-in whose logs here all still wait for upload is not in the cloud yet: it is cancelled here
                    // only, as in standalone mode (the logs are deleted below, so they are never uploaded).
                    var logs = logaccess.GetAllByFilters(filers);
                    // True when there are no logs, or when at least one log has already been
                    // uploaded. For example, two logs with NeedUpload true give false, so the
                    // local branch runs.
                    bool inCloud = !logs.Any() || logs.Any(t => !t.NeedUpload);

                    // The remote branch needs both an uploaded check-in and a sync-enabled or
                    // LAN-client mode. Standalone mode always takes the else branch.
                    if (inCloud && (ApplicationFramework.CurrentParameter.IsAllowSyncServerData || ApplicationFramework.CurrentParameter.IsLanClient))
                    {
                        //如果是联机客户端   
                        // The cloud (a LAN client: its host) cancels its records first; if it fails, nothing here changes.
                        ((ISpotRemoteModel)RemoteVisitors.GetService(typeof(ISpotRemoteModel))).CancelJoinSignInLog(eventId, spotId, joinId);

                        // The point is refreshed through the ISpotModel interface after the remote
                        // cancel and before the local join row is deleted.
                        BusinessInterfaceVisitor.GetInterface<ISpotModel>().RefreshEventSpot(eventId, spotId);

                        //2. 然后删服务器上相关记录
                        sqlmodel.Delete(join);

                        //3. 最后更新签到点与服务器相关内存数据
                        joinModel.RefreshEventJoinsByIds(eventId, new[] { joinId.ToString() });
                    }
                    else
                    {
                        //如果是单机模式                    

                        join.IsSignIn = false;
                        // Only the flag and time are cleared. The join stays in the local store
                        // and is saved back through EventJoinModel.
                        join.SignInTime = null;                                 
                        sqlmodel.AddOrUpdate(join);
                    }


                    // Runs after either branch. If the remote cancel throws, this delete is
                    // skipped as well.
                    logaccess.DeleteByFilters(filers);
                }
            }
        }

        #region 从远程获取签到点数据

        public CLSpot RefreshEventSpot(long eventId, long spotId)
        {
            return null;
        }

        #endregion


        #region 签到

        /// <summary>
        /// Splits personIds on commas and skips empty entries, so "12,,34" gives "12" and "34". It
        /// builds one result per id and drops null results. It returns null instead of an empty
        /// list when nothing remains. personIds must not be null.
        /// </summary>
        public List<SignInWithCodeResult> GetSignInResultsByPersonIds(long eid, long sid
            , string personIds, string deviceCode, SignInDirection direction = SignInDirection.Default)
        {
            // Online or LAN-client mode does no local lookup and returns null, the same gate as
            // the single-id method.
            if (ApplicationFramework.CurrentParameter.IsOnline || ApplicationFramework.CurrentParameter.IsLanClient)
            {
                return null;
            }

            List<SignInWithCodeResult> results = new List<SignInWithCodeResult>();
            string[] personIdArray = personIds.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            if (personIdArray.Any())
            {
                foreach (var personId in personIdArray)
                {
                    var res = GetSignInResultByPersonId(eid, sid, personId, deviceCode, direction);
                    if (res != null) { results.Add(res); }
                }
            }

            if (!results.Any())
            {
                return null;
            }

            return results;
        }

        public SignInWithCodeResult GetSignInResultByPersonId(long eventId, long spotId
          , string personId, string deviceCode, SignInDirection direction = SignInDirection.Default)
        {
            // This check runs before anything is read or written locally, so in these modes no
            // join or log changes.
            if (ApplicationFramework.CurrentParameter.IsOnline
                || ApplicationFramework.CurrentParameter.IsLanClient)
            {

                // 这里可以有，注意，必须以返回NULL，以为可以通过局部通讯接口，必须做几个必要的前置操作
                return null;
            }

            var resut = BuildSignInResultByPersonId(personId, eventId, spotId, deviceCode, direction);
            // In auto mode a failed local result is turned into null while an external network is
            // available. A failure is returned as is only when that network is absent or the mode
            // is not auto.
            if (ApplicationFramework.CurrentParameter.IsAuto
             && !resut.IsSuccess
             && NetworkStatusMonitor.DefaultMonitor.HasExtranet)
            {
                return null;
            }
            return resut;
        }
        /// <summary>
        /// Same flow as BuildSignInResult, but it matches by person id only, and the scan count
        /// recorded in the log is always 0.
        /// </summary>
        private SignInWithCodeResult BuildSignInResultByPersonId(string personId, long eventId, long spotId
            , string deviceCode, SignInDirection direction = SignInDirection.Default)
        {
            SignInWithCodeResult result = InitResult(personId, eventId, spotId, 0, deviceCode, direction);

            if (!string.IsNullOrWhiteSpace(personId))
            {
                EventJoinModel joinModel = new EventJoinModel();
                // A null lookup result becomes an empty list, so UserList is never null on this
                // path.
                var joins = joinModel.GetEventJoinsByPersonId(eventId, personId) ?? new List<CLEventUserJoin>();
                result.UserList = joins.ToList();

                if (result.UserList.Any())
                {
                    // SearchField is set only when at least one attendee matched.
                    result.SearchField = Common.Enums.HYEnum.Qd.PersonId;
                }

                if (result.CanDoSignInCompleted())
                {
                    // The active point is reused when its id equals result.SpotId, which
                    // InitResult may have filled from that same active point. Otherwise the point
                    // is loaded by business id.
                    CLSpot spot = ApplicationFramework.ActivedSpot != null && ApplicationFramework.ActivedSpot.SpotId == result.SpotId ?
                   ApplicationFramework.ActivedSpot :
                   GetModelByBusinessId(spotId);
                    DoSignInSuccessComplete(result, spot);
                }
                else
                {
                    // When completion is not allowed, IsSuccess only reports whether any attendee
                    // matched. No join is changed and no log is written.
                    result.IsSuccess = result.UserList != null && result.UserList.Any();
                }
            }
            else
            {
                result.Message = SR.GetResource("无效的PersonId");
            }
            return result;
        }


        public SignInWithCodeResult GetSignInResult(long eventId, long spotId, string code, string deviceCode, 
            long scanCount, SignInDirection direction = SignInDirection.Default, string inputFromType = "")
        {
            if (ApplicationFramework.CurrentParameter.IsOnline
                || ApplicationFramework.CurrentParameter.IsLanClient)
            {

                // 这里可以有，注意，必须以返回NULL，以为可以通过局部通讯接口，必须做几个必要的前置操作
                return null;
            }

            // Builds the result from local data. The auto-mode rule below can still replace a
            // failure with null.
            var resut = BuildSignInResult(code, eventId, spotId, scanCount, deviceCode, direction, inputFromType);
            if (ApplicationFramework.CurrentParameter.IsAuto 
                && !resut.IsSuccess 
                && NetworkStatusMonitor.DefaultMonitor.HasExtranet)
            {
                return null;
            }

            return resut;
        }     

        /// <summary>
        /// Builds the starting result and fills defaults from ApplicationFramework. An eventId at
        /// or below zero becomes the current event's id. A spotId at or below zero becomes the
        /// active point's id when there is one, and otherwise stays as given. An empty device code
        /// becomes the current device's. For example, eventId 0, spotId 0 and active point 7 give
        /// EventId = current event and SpotId = 7. CanScan starts true, and the allow-list check
        /// may later clear it.
        /// </summary>
        private SignInWithCodeResult InitResult(string code, long eventId, long spotId, long scanCount, 
            string deviceCode, SignInDirection direction = SignInDirection.Default, string inputFromType = "")
        {
            eventId = eventId <= 0 ? ApplicationFramework.CurrentEvent.EventId : eventId;
            if (spotId <= 0 && ApplicationFramework.ActivedSpot != null)
            {
                spotId = ApplicationFramework.ActivedSpot.SpotId;
            }

            if (string.IsNullOrEmpty(deviceCode))
            {
                deviceCode = ApplicationFramework.CurrentDevice.DeviceCode;
            }

            var result = new SignInWithCodeResult()
            {
                DeviceCode = deviceCode,
                Code = code,
                SpotId = spotId,
                EventId = eventId,
                ScanCounting = scanCount,
                CanScan = true,
                Direction = direction,
                InputFromType = inputFromType
            };

            return result;
        }
        private SignInWithCodeResult BuildSignInResult(string code, long eventId, long spotId, long scanCount
            , string deviceCode, SignInDirection direction = SignInDirection.Default, string inputFromType = "")
        {
            SignInWithCodeResult result = InitResult(code, eventId, spotId, scanCount,
                deviceCode, direction, inputFromType);

            // The point is resolved before the code is checked, so it is looked up even when the
            // code is empty.
            CLSpot spot = ApplicationFramework.ActivedSpot!=null
                &&  ApplicationFramework.ActivedSpot.SpotId == result.SpotId ?
                ApplicationFramework.ActivedSpot : 
                GetModelByBusinessId(spotId);

            if (!string.IsNullOrEmpty(code))
            {
                // The code is not null from here on, which MatchJoins needs for ToUpper and
                // Contains.
                MatchJoins(result);
                if (result.CanDoSignInCompleted())
                {                 
                    DoSignInSuccessComplete(result, spot);
                }
                else
                {
                    result.IsSuccess = result.UserList != null && result.UserList.Any();
                }
            }
            else
            {
                result.Message = SR.GetResource("签到码无效");
            }
            return result;
        }


        private void MatchJoins(SignInWithCodeResult result)
        {

            EventJoinModel joinModel = new EventJoinModel();
            List<CLEventUserJoin> matchedJoins = new List<CLEventUserJoin>();

            string code = result.Code;
            long eventId = result.EventId;

            // The code is upper-cased for the sign-in-code and tracking-code lookups only. Email,
            // ID card, mobile and name lookups get it as typed.
            IList<CLEventUserJoin> codeMatchedJoins = joinModel.GetEventJoinBySignInCode(eventId, code.ToUpper());
            if (codeMatchedJoins != null && codeMatchedJoins.Count > 0)
            {
                matchedJoins.AddRange(codeMatchedJoins);
                result.SearchField = Common.Enums.HYEnum.Qd.Code;
            }

            bool isCheckEmail = false;
            if (matchedJoins.Count < 1 && code.Contains("@")) //如果有@, 说明输入的是邮箱
            {
                IList<CLEventUserJoin> emailMatchedJoins = joinModel.GetEventJoinsByEmail(eventId, code);
                if (emailMatchedJoins != null && emailMatchedJoins.Count > 0)
                {
                    matchedJoins.AddRange(emailMatchedJoins);
                    result.SearchField = Common.Enums.HYEnum.Qd.Email;
                }
                isCheckEmail = true;
            }

            if (matchedJoins.Count < 1)
            {
                IList<CLEventUserJoin> orgCodeMatchedJoins = joinModel.GetEventJoinByTrackingCode(eventId, code.ToUpper());
                if (orgCodeMatchedJoins != null && orgCodeMatchedJoins.Count > 0)
                {
                    matchedJoins.AddRange(orgCodeMatchedJoins);
                    result.SearchField = Common.Enums.HYEnum.Qd.TrackingCode;
                }
            }

            if (matchedJoins.Count < 1)
            {
                // The ID card lookup runs only when one of the two ID-number patterns matches.
                if (IdCardNumberRegex.IsMatch(code) || IdCardNumber18Regex.IsMatch(code))
                {
                    IList<CLEventUserJoin> idCardMatchedJoins = joinModel.GetEventJoinsByIdCardNo(eventId, code);
                    if (idCardMatchedJoins != null && idCardMatchedJoins.Count > 0)
                    {
                        matchedJoins.AddRange(idCardMatchedJoins);
                        result.SearchField = Common.Enums.HYEnum.Qd.IdCardNo;
                    }
                }

                if (matchedJoins.Count < 1)
                {
                    // Runs for a full mobile pattern or exactly four digits. A four-digit code is
                    // treated as the end of a mobile number.
                    if (MobileRegex.IsMatch(code) || (code.Length == 4 && NumberRegex.IsMatch(code)))
                    {
                        IList<CLEventUserJoin> mobileMatchedJoins = joinModel.GetEventJoinsByMobile(eventId, code, true);
                        if (mobileMatchedJoins != null && mobileMatchedJoins.Count > 0)
                        {
                            if (code.Length == 4)
                            {
                                // For a four-digit code, only attendees whose Mobile ends with it
                                // are kept. For example, "1234" keeps a number ending in 1234 and
                                // drops one that merely contains it elsewhere.
                                mobileMatchedJoins = mobileMatchedJoins.Where(t => t.Mobile.EndsWith(code)).ToList();
                            }

                            if (mobileMatchedJoins.Count > 0)
                            {
                                matchedJoins.AddRange(mobileMatchedJoins);
                                // A code longer than four characters is marked as a full-mobile
                                // match. A four-digit code is marked as a mobile-tail match.
                                result.SearchField = code.Length > 4 ? Common.Enums.HYEnum.Qd.Mobile : Common.Enums.HYEnum.Qd.MobileEnd;
                            }
                        }
                    }
                }
            }

            if (matchedJoins.Count < 1)
            {
                IList<CLEventUserJoin> nameMatchedJoins = joinModel.GetEventJoinsByNamePy(eventId, code);
                if (nameMatchedJoins != null && nameMatchedJoins.Count > 0)
                {
                    matchedJoins.AddRange(nameMatchedJoins);
                    result.SearchField = Common.Enums.HYEnum.Qd.Name;
                }
            }

            // Codes with "@" already had their email lookup, so this step covers only codes
            // without it.
            if (!isCheckEmail && matchedJoins.Count < 1)
            {
                IList<CLEventUserJoin> emailMatchedJoins = joinModel.GetEventJoinsByEmail(eventId, code);
                if (emailMatchedJoins != null && emailMatchedJoins.Count > 0)
                {
                    matchedJoins.AddRange(emailMatchedJoins);
                    result.SearchField = Common.Enums.HYEnum.Qd.Email;
                }
            }

            result.UserList = matchedJoins;
        }

        /// <summary>
        /// A new sign-in means the attendee is not signed in and has no GetPickUp extra field equal
        /// to "true", ignoring case. For example, IsSignIn false with GetPickUp "TRUE" gives false.
        /// A null join gives false.
        /// </summary>
        private bool IsNewSignIn(CLEventUserJoin join)
        {
            if (join == null)
            {
                return false;
            }

            return !join.IsSignIn
                && (!join.ExtraFields.ContainsKey("GetPickUp")
                || string.IsNullOrEmpty(join.ExtraFields["GetPickUp"])
                || !join.ExtraFields["GetPickUp"].Equals("true", StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// Acts on the first matched attendee only. The checks run in order: attendee counter,
        /// point capacity, allow list, status, then repeat detection, and only after all of them
        /// are the join and log saved. Limit and allow-list stops return with IsSuccess true but
        /// save nothing. Callers must read MessageCode, IsSpotCanScanMaxCount or CanScan, not
        /// IsSuccess alone.
        /// </summary>
        private void DoSignInSuccessComplete(SignInWithCodeResult result, CLSpot spot)
        {
            CLEventUserJoin join = result.UserList[0];

            //有新用户签到，才检查
            if (IsNewSignIn(join))
            {
                //参会已经签到的固定数量
                if (ApplicationFramework.EventCanSignInJoinCounter != null
                    && !ApplicationFramework.EventCanSignInJoinCounter.CanSignInNewJoin())
                {
                    // The counter applies only to new sign-ins, so an attendee already signed in
                    // passes even when the limit is reached.
                    result.IsSuccess = true;
                    result.MessageCode = MessageCodeType.CanSignInJoinsCounterOverLimited;
                    return;
                }
            }

            ScanLogModel scanLogModel = new ScanLogModel();

            //检查签到记录是否超量
            if (spot.MaxScanCount > 0 && scanLogModel.GetSpotJoinScanCount(spot.SpotId, join.uuid) <= 0)
            {
                if (scanLogModel.GetSpotSignInCount(spot.EventId, spot.SpotId) >= spot.MaxScanCount)
                {
                    result.IsSuccess = true;
                    result.IsSpotCanScanMaxCount = true;
                    result.Message = string.Format(
                        SR.GetResource("当前签到点签到人数已经达到最大上限[{0}]人，不允许继续签到！"), spot.MaxScanCount);
                    return;
                }
            }
   
            // This value is also written to the log's ShouldScan. For point types outside the
            // three below, CanScanInSpot always returns true.
            result.CanScan = this.CanScanInSpot(spot, join);

            if (spot.SpotType == ScanSpotType.RepeatAllowed
                || spot.SpotType == ScanSpotType.Pickup
                || spot.SpotType == ScanSpotType.General)
            {
                if (!result.CanScan)
                {
                    result.IsSuccess = true;
                    result.Message = string.IsNullOrEmpty(spot.NotAllowScanMessage) ? SR.GetResource("参会者不在允许名单内，请重新输入！") : spot.NotAllowScanMessage;
                    return;
                }
            }


            // Any status other than JoinStatus.审核 fails with IsSuccess false and the localized
            // status text appended.
            if (join.Status != JoinStatus.审核)
            {
                result.IsSuccess = false;
                result.Message = SR.GetResource("用户状态：") + SR.GetResource(join.StatusStr);
                return;
            }


            result.IsSuccess = true;

            //如果可以重复签到,则检查是否已签到过了
            if (spot.SpotType == ScanSpotType.RepeatAllowed
                || spot.SpotType == ScanSpotType.Pickup)
            {
                long repeatScanCount = 0;
                // Repeat-allowed and pickup points count earlier logs to decide IsRepeat.
                // Direction-aware scans count by uuid and direction. Otherwise they count by
                // JoinId when it is positive, else by uuid for attendees without a server id. A
                // repeat is still saved and logged.
                if (result.Direction != SignInDirection.Default)//如果有方向性的，则不能用joinid判断是否已签到
                {
                    repeatScanCount = scanLogModel.GetSpotJoinScanCountHasDirection(spot.SpotId, join.uuid, result.Direction);
                }
                else if (join.JoinId > 0)
                {
                    repeatScanCount = scanLogModel.GetSpotJoinScanCount(spot.SpotId, join.JoinId);
                }
                else
                {
                    repeatScanCount = scanLogModel.GetSpotJoinScanCount(spot.SpotId, join.uuid);
                }

                if (repeatScanCount > 0)
                {
                    result.IsRepeat = true;
                    result.Message = SR.GetResource("重复签到");
                }
            }
            else if (join.IsSignIn)
            {
                result.IsRepeat = true;
                result.Message = SR.GetResource("重复签到");
            }


            // The join is saved before the log is written, and both come after the repeat check,
            // so the new log is never counted as a repeat of itself.
            SaveEventJoinStatus(result, spot);

            SaveScanLog(result, spot);


        }

        /// <summary>
        /// Only repeat-allowed, pickup and general points filter; every other type returns true.
        /// IncludeUsers with a null list admits everyone, because the condition falls through the
        /// later branches. Lists are compared by JoinId. ByCondition is skipped when checkCondition
        /// is false.
        /// </summary>
        private bool CanScanInSpot(CLSpot spot,CLEventUserJoin join, bool checkCondition=true)
        {
            bool canscan = true;
            if (spot.SpotType == ScanSpotType.RepeatAllowed
                || spot.SpotType == ScanSpotType.Pickup
                || spot.SpotType == ScanSpotType.General)
            {
                if (spot.UsersType == SpotUsersType.IncludeUsers
                    && spot.UsersList != null)
                {
                    if (spot.UsersList != null && !spot.UsersList.Contains(join.JoinId))
                    {
                        canscan = false;
                    }
                }
                else if (spot.UsersType == SpotUsersType.ExcludeUsers)
                {
                    if (spot.UsersList != null && spot.UsersList.Contains(join.JoinId))
                    {
                        canscan = false;
                    }
                }
                else if (spot.UsersType == SpotUsersType.ByCondition&&checkCondition)
                {
                    if (spot.Condition != null && !spot.Condition.IsEmpty)
                    {
                       canscan = CheckCanScanBySpotConditionInMemory(spot, join);
                    }
                }
            }

            return canscan;
        }

        public static bool CheckCanScanBySpotConditionInMemory(CLSpot spot,CLEventUserJoin join)
        {
            // A missing or empty condition admits everyone.
            if (spot.Condition == null || spot.Condition.IsEmpty)
            {
                return true;
            }

            return CheckIsMatched(spot.Condition, join);
        }
        /// <summary>
        /// Wraps the join in a one-item list and parses the condition into an expression. It
        /// applies that expression with ExpressionWhere and returns true when the join survives the
        /// filter.
        /// </summary>
        public static bool CheckIsMatched( FilterCondition condition, CLEventUserJoin join)
        {
            if (condition == null || condition.IsEmpty)
            {
                return true;
            }

            // Run in memory: the document-database form builds custom-field tests on a parameter of its own.
            var parser = new EventJoinFilter2LinqParser(false);
            List<CLEventUserJoin> userList = new List<CLEventUserJoin>();
            userList.Add(join);

            Expression filterExp = parser.Parse(new[] { condition });
            userList = userList.AsQueryable().ExpressionWhere(filterExp).ToList();
            return userList.Any();
        }



        /// <summary>
        /// Sets the sign-in flag and time only for an attendee not yet signed in, and never at
        /// drawing or pickup points. Pickup points instead record the pickup time as "yyyy-MM-dd
        /// HH:mm:ss" text, GetPickUp "true" and the point title. Those values then make IsNewSignIn
        /// return false and leave SignInTime untouched. A repeat pickup overwrites the time.
        /// </summary>
        private void SaveEventJoinStatus(SignInWithCodeResult result, CLSpot spot)
        {
            CLEventUserJoin join = result.UserList[0];
            IEventJoinDataAccess joinAccess = DataAccessInterfaceVisitor.Instance.GetInterface<IEventJoinDataAccess>();
            if (!join.IsSignIn && spot.SpotType != ScanSpotType.Drawing 
                && spot.SpotType != ScanSpotType.Pickup)
            {
                //如果没有签到， 这是默认的签到点签到流程
                join.IsSignIn = true;
                join.SignInTime = DateTime.Now;
                joinAccess.DoSignInJoin(join);
            }

            //取票ID  可重复单独记录取票时间。
            if (spot.SpotType == ScanSpotType.Pickup)
            {
                //记录取票时间，不能更新签到时间
                join.ExtraFields["PickUpTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                join.ExtraFields["GetPickUp"] = "true";
                join.ExtraFields["PickUpSpotName"] = spot.Title;
                // The whole join is written, including its extra fields, with AddOrUpdate rather
                // than DoSignInJoin.
                joinAccess.AddOrUpdate(join);
            }
        }

        
        private void SaveScanLog(SignInWithCodeResult result, CLSpot spot)
        {
            // Copies attendee fields from the first match and scan details from the result into a
            // new log.
            CLScanLog scanLog = new CLScanLog();
            CLEventUserJoin join = result.UserList[0];
            scanLog.AddTime = DateTime.Now;
            scanLog.CLJoinId = join.LocalId;
            scanLog.EventId = join.EventId;
            scanLog.JoinId = join.JoinId;
            scanLog.RealName = join.RealName;
            scanLog.UUId = join.uuid;
            // New logs wait for upload. CancelJoinSignInLog reads this flag to decide whether the
            // cloud already has the check-in.
            scanLog.NeedUpload = true;
            scanLog.ScanCounting = (int)result.ScanCounting;
            scanLog.ShouldScan = result.CanScan;
            scanLog.SignInCode = result.UserList[0].SignInCode;
            scanLog.SpotId = result.SpotId;
            scanLog.UpdateTime = DateTime.Now;
            scanLog.DeviceCode = result.DeviceCode;
            scanLog.DeviceName = ApplicationFramework.CurrentDevice.DeviceName;
            scanLog.SpotTitle = spot.Title;
            scanLog.IsRepeat = result.IsRepeat;
            scanLog.Direction = result.Direction;

            // Auto mode wins over online, and any other mode is logged as local.
            if (ApplicationFramework.CurrentParameter.IsAuto)
            {
                scanLog.SignFromType = SignFromTypeEnum.Auto;
            }
            else if (ApplicationFramework.CurrentParameter.IsOnline)
            {
                scanLog.SignFromType = SignFromTypeEnum.Online;
            }
            else
            {
                scanLog.SignFromType = SignFromTypeEnum.Local;
            }

            scanLog.InputFromType = result.InputFromType;

            BusinessInterfaceVisitor.GetInterface<IScanLogModel>().AddOrUpdate(scanLog);

            // A LogId below 1 after saving is set to 1. result.LogId takes the log's id only if it
            // is not already positive, and ScanLogs holds just this one log.
            if (scanLog.LogId< 1)
            {
                scanLog.LogId = 1;
            }
            if (result.LogId <1)
            {
                result.LogId = scanLog.LogId;
            }
            result.ScanLogs = new List<CLScanLog>() { scanLog };
        }

        #endregion

 

        /// <summary>
        /// For each point id in the dictionary, the point is loaded and its JoinMaxSignInPrintCount
        /// set to the mapped value. Ids with no point are skipped. Everything found is written in
        /// one batch directly through DataAccess, so the overridden AddOrUpdateBatch and its
        /// start-time step are not used. A null or empty dictionary does nothing.
        /// </summary>
        public void UpdataSpotMaxPrintCount(Dictionary<long, long> dic)
        {
            if (dic != null && dic.Any())
            {
                List<CLSpot> spots = new List<CLSpot>();
                foreach (long key in dic.Keys)
                {
                    var spot = GetModelByBusinessId(key);
                    if (spot != null)
                    {
                        spot.JoinMaxSignInPrintCount = dic[key];
                        spots.Add(spot);
                    }
                }

                if (spots.Any()) {

                    DataAccess.AddOrUpdateBatch(spots);
                }

            }
        }

        public IList<CLSpot> GetAllRegisterSpots(long eventId, bool withoutRecycled = true)
        {
            // Matches SpotType against ScanSpotType.General by its enum name, so only general
            // registration points are returned.
            var filters = new List<FilterCondition> { FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.AND),
               FilterCondition.CreateFilterCondition("SpotType", ScanSpotType.General.ToString(), FilterCompareType.Equal, FilterLogicType.AND) };

            if (withoutRecycled)
            {

                // Recycled points are left out unless withoutRecycled is false.
                filters.Add(FilterCondition.CreateFilterCondition("IsRecycled", false, FilterCompareType.Equal, FilterLogicType.AND));
            }


            return GetAllByFilters(filters);
        }


        #region 微信签到点
        public PagerDto<WxSignInSpot> GetWxSignInSpots(long eventId)
        {
            return null;
        }

        public void SaveWxSignInSpotBound(long eid, long spotId, long wxSpotId)
        {
            // wxSpotId is not read. The point is refreshed through ISpotModel and, when it is the
            // active point, swapped into ApplicationFramework so later scans use the refreshed
            // record.
            CLSpot spot = BusinessInterfaceVisitor.GetInterface<ISpotModel>().RefreshEventSpot(eid, spotId);

            if (spot != null && ApplicationFramework.ActivedSpot != null)
            {
                if (spot.SpotId == ApplicationFramework.ActivedSpot.SpotId)
                {
                    ApplicationFramework.ChangeActivedSpot(spot);
                }
            }
        }

        public PagerDto<WxSignInSpot> GetOrCreateWxSignInSpots(long eventId, long spotId)
        {
            return null;
        }


        public CLSpot RefreshEventSpot(string code,long eventId, long spotId)
        {
            return null;
        }
        #endregion
    }
}
