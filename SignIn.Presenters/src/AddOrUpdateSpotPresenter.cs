/*
 * Drives the add/edit screen for a sign-in spot: it loads or creates the CLSpot shown in the view,
 * validates it, and saves it on a background worker through WorkExecuter. The constructor
 * registers CheckIsNeedClearOldBackground and RefreshEventSpots as the base class's PreHandler and
 * PostHandler, and InnerSave calls PreProcess before the save and PostProcess after it. The
 * pre-step records its findings in private fields (old background files, sync and upload flags,
 * whether a new Receive spot is being added), and the post-step acts on them. Those steps clear
 * old card backgrounds, queue uploads of local background images, optionally batch sign-in the
 * spot's attendees, and refresh event data. The remaining public methods are queries and actions
 * the view calls directly: attendee counts, recycling a spot, card designs and adding event
 * fields.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using static SignIn.Common.Enums.HYEnum;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Entity.JoinListView;
using SignIn.Framework;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SignIn.Presenters
{
    /// <summary>
    /// 添加或修改签到客户端的控制类
    /// </summary>
    public class AddOrUpdateSpotPresenter : AbstractAddOrUpdatePresenter<CLSpot>
    {
        /// <summary>
        /// Field names offered as default display columns. Only names that exist among the current
        /// event's fields are used, and they come out in the event's field order, not in this
        /// array's order.
        /// </summary>
        private readonly string[] _spotDefaultDisplayTableColumnNames = { "RealName", "Mobile", "Email", "Company" ,"TicketTitle" , "IsPaid" , "IsSignIn", "SignInCode" };
        /// <summary>
        /// Base attendee filter: EventId of the event that is current when the presenter is built,
        /// AND Status equal to JoinStatus.Available, ordered ascending by JoinId. The event id is
        /// captured once here, so a later event switch does not change it.
        /// </summary>
        private readonly FilterCondition _defaultEventJoinCondition;

        /// <summary>
        /// Full paths of card background files to delete after a successful save; filled by the
        /// pre-save step and emptied again by the post-save step.
        /// </summary>
        private IList<string> _oldBackgrounds;
        private bool _needSyncSpots;
        private bool _needUploadBackgroud;
        private bool _isNewReciveSpot;

        public AddOrUpdateSpotPresenter(IAddOrUpdateView<CLSpot> view)
            : base(view, BusinessInterfaceVisitor.GetInterface<ISpotModel>())
        {
            // The base class's PreHandler and PostHandler: the first compares the edited spot with
            // its stored copy, and the second acts on what that comparison recorded.
            this.PreHandler = new Action(CheckIsNeedClearOldBackground);
            this.PostHandler = new Action(RefreshEventSpots);

            EventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();

            _defaultEventJoinCondition = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId, FilterLogicType.And);
            _defaultEventJoinCondition.SubFilterConditions.Add(
                FilterCondition
                .CreateFilterCondition("Status", JoinStatus.Available.ToString()));

            _defaultEventJoinCondition.OrderBy = new OrderByCondition() { OrderBy = OrderByType.Ascending, OrderKeyName = "JoinId" };
        }

        /// <summary>
        /// args[0] selects an existing spot only when it parses as a long greater than zero. For
        /// example, "15" loads spot 15, while null, "", "abc" or "0" create a new spot bound to the
        /// current event.
        /// </summary>
        protected override void DoInitView(params string[] args)
        {
            CLSpot entity = null;
            long spotId;
            if (args != null && args.Length > 0 && !string.IsNullOrEmpty(args[0]) && long.TryParse(args[0], out spotId) && spotId > 0)
            {
                entity = CurrentModel.GetModelByBusinessId(spotId);
            }
            else
            {
                entity = CurrentModel.Create();
                entity.EventId = ApplicationFramework.CurrentEvent.EventId;
            }

            // Both loaded and new spots with no display columns get the defaults from
            // GetDefaultSignInDisplayTableColumns, so the view never starts with an empty column
            // list.
            if (entity.SignInDisplayTableColumns == null || entity.SignInDisplayTableColumns.Count <= 0)
                entity.SignInDisplayTableColumns = GetDefaultSignInDisplayTableColumns();

            CurrentView.CurrentEntity = entity;
        }

        public List<CLEventUserJoinField> GetEventFields()
        {
            return ApplicationFramework.CurrentEvent.GetCurrentFields().ToList();
        }

        /// <summary>
        /// Keeps the event fields whose FieldName is in _spotDefaultDisplayTableColumnNames and
        /// turns each one into a visible TableColumn. If the event has none of those fields, the
        /// list is empty.
        /// </summary>
        public List<TableColumn> GetDefaultSignInDisplayTableColumns()
        {
            var allFields = this.GetEventFields().Where(t => _spotDefaultDisplayTableColumnNames.Contains(t.FieldName)).ToList();
            List<TableColumn> retList = new List<TableColumn>();
            foreach (CLEventUserJoinField field in allFields)
            {
                retList.Add(ConvertToTableField(field));
            }

            return retList;
        }

        private TableColumn ConvertToTableField(CLEventUserJoinField field)
        {
            return new TableColumn() { DisplayName = field.DisplayName, FieldName = field.FieldName, IsShow = true };
        }

        /// <summary>
        /// Fetched once in the constructor. The two properties below ask BusinessInterfaceVisitor
        /// again on every access.
        /// </summary>
        protected IEventJoinModel EventJoinInterface { get; private set; }
        protected ISpotGroupModel SpotGroupInterface { get { return BusinessInterfaceVisitor.GetInterface<ISpotGroupModel>(); } }
        protected IEventModel EventInterface { get { return BusinessInterfaceVisitor.GetInterface<IEventModel>(); } }

        /// <summary>
        /// Checks run in order and the first failure sets errMessage and returns false. Spots of
        /// type RecyleStemdwarf skip the title and password checks, but every type must have start
        /// and end times with start not after end; equal times pass.
        /// </summary>
        protected override bool IsVaild(out string errMessage)
        {
            errMessage = "";
            var entity = CurrentView.CurrentEntity;
            if (entity.SpotType != ScanSpotType.RecyleStemdwarf)
            {
                if (string.IsNullOrEmpty(entity.Title)) { errMessage = SR.GetResource("签到点名称不能为空！"); return false; }
                if (string.IsNullOrEmpty(entity.Password)) { errMessage = SR.GetResource("签到点登录密码不能为空！"); return false; }
            }

            if (entity.SignInStartTime.IsNull()) { errMessage = SR.GetResource("无效的签到开始时间！"); return false; }
            if (entity.SignInEndTime.IsNull()) { errMessage = SR.GetResource("无效的签到结束时间！"); return false; }

            if (entity.SignInStartTime > entity.SignInEndTime)
            {
                errMessage = SR.GetResource("签到开始时间不能大于结束时间！");
                return false;
            }

            // User-list rules apply only to Signin and Registe spots. AllowSelected and
            // AddHivanUserWithOutSelected both need a non-empty UsersList, and for the latter the
            // localized negation word is inserted into the message. AllowByCondition needs a
            // non-empty Condition.
            if (entity.SpotType == ScanSpotType.Signin || entity.SpotType == ScanSpotType.Registe)
            {
                if (entity.UsersType == SpotUsersType.AllowSelected || entity.UsersType == SpotUsersType.AddHivanUserWithOutSelected)
                {
                    if (entity.UsersList == null || entity.UsersList.Count <= 0)
                    {
                        errMessage = string.Format(SR.GetResource("请先选择{0}允许签到的来宾！"), entity.UsersType == SpotUsersType.AddHivanUserWithOutSelected ? SR.GetResource("不") : "");
                        return false;
                    }
                }
                if (entity.UsersType == SpotUsersType.AllowByCondition)
                {
                    if (entity.Condition == null || entity.Condition.IsEmpty)
                    {
                        errMessage = SR.GetResource("请先设置有效的条件！");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        ///  检查是否需要清除旧背景图片
        /// </summary>
        private void CheckIsNeedClearOldBackground()
        {
            try
            {
                // Resets all per-save state so that results from an earlier save cannot leak into
                // this one.
                _oldBackgrounds = new List<string>();
                _needUploadBackgroud = false;
                _needSyncSpots = false;
                CLSpot ent = CurrentView.CurrentEntity;
                ChestCardStyle NewChestCardStyl = null;
                if (!string.IsNullOrEmpty(ent.PrintSetting))
                    NewChestCardStyl = ent.ParseStyle();

                //验证是否需要同步签到点
                _needSyncSpots = ent.IsDefaultPrintSetting || ent.SetDisplayDefault || ent.SetDefaultSignInDisplayTableColumns || ent.SetDefaultNotPayMessage || ent.SetDefaultUserDefineMessage;

                // A spot counts as new when SpotId <= 0. The flag is taken here because the
                // post-save step needs it, and that step tests it again to refresh event fields.
                _isNewReciveSpot = (ent.SpotId <= 0 && ent.SpotType == ScanSpotType.Receive);

                // Old backgrounds are considered only for an existing spot whose stored
                // PrintSetting is non-empty and differs from the edited one. A front or side image
                // is queued for deletion when the new style no longer has it, or has a different
                // LocalBG for the same face.
                if (ent.SpotId > 0)
                {
                    CLSpot entInDB = CurrentModel.GetModelByBusinessId(ent.SpotId);
                    if (entInDB != null && !string.IsNullOrEmpty(entInDB.PrintSetting) && entInDB.PrintSetting != ent.PrintSetting)
                    {
                        ChestCardStyle OldChestCardStyle = entInDB.ParseStyle();
                        if (OldChestCardStyle != null)
                        {
                            if (!string.IsNullOrEmpty(OldChestCardStyle.Paper.LocalBG))
                            {
                                if (NewChestCardStyl == null || OldChestCardStyle.Paper.LocalBG != NewChestCardStyl.Paper.LocalBG)
                                {
                                    string tempOldBg = GetFullPath(OldChestCardStyle.Paper.LocalBG);
                                    _oldBackgrounds.Add(tempOldBg);
                                }
                            }

                            if (OldChestCardStyle.HasSide && OldChestCardStyle.Side != null && OldChestCardStyle.Side.Paper != null && !string.IsNullOrEmpty(OldChestCardStyle.Side.Paper.LocalBG))
                            {
                                if (NewChestCardStyl == null || NewChestCardStyl.Side == null || NewChestCardStyl.Side.Paper == null || OldChestCardStyle.Side.Paper.LocalBG != NewChestCardStyl.Side.Paper.LocalBG)
                                {
                                    string tempOldBg = GetFullPath(OldChestCardStyle.Side.Paper.LocalBG);
                                    _oldBackgrounds.Add(tempOldBg);
                                }
                            }
                        }
                    }
                }

                // An upload is needed when the new front or side LocalBG is non-empty and does not
                // start with RemoteImageFileHeader (compared case-insensitively), meaning it still
                // refers to a local file.
                if (NewChestCardStyl != null)
                {
                    if ((!string.IsNullOrEmpty(NewChestCardStyl.Paper.LocalBG) && !NewChestCardStyl.Paper.LocalBG.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase))
                        ||
                        (NewChestCardStyl.Side != null && NewChestCardStyl.Side.Paper != null && !string.IsNullOrEmpty(NewChestCardStyl.Side.Paper.LocalBG) && !NewChestCardStyl.Side.Paper.LocalBG.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase))
                        )
                    {
                        _needUploadBackgroud = true;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Post-save sequence. It reloads the spot cache when a default-setting flag asked for it,
        /// deletes replaced background files, queues background uploads, runs optional auto
        /// sign-in, and for a new Receive spot reloads the event if its fields lack GetPickUp.
        /// </summary>
        private void RefreshEventSpots()
        {
            CLSpot entity = CurrentView.CurrentEntity;
            if (_needSyncSpots)
            {
                CurrentView.ShowProgress(90, SR.GetResource("正在清除旧签到点数据..."));
                // The model cache is cleared first so that GetEventSpots reloads the spots for the
                // current event.
                CurrentModel.Clear();

                CurrentView.ShowProgress(95, SR.GetResource("正在刷新签到点数据..."));
                ((ISpotModel)CurrentModel).GetEventSpots(ApplicationFramework.CurrentEvent.EventId);
            }

            if (_oldBackgrounds != null && _oldBackgrounds.Any())
            {
                foreach (string bg in _oldBackgrounds)
                {
                    if (File.Exists(bg))
                    {
                        File.Delete(bg);
                    }
                }
            }

            // The list is replaced after the deletions so that a later save without a pre-step
            // finds nothing left to delete.
            _oldBackgrounds = new List<string>();

            if (_needUploadBackgroud)
            {
                DoUploadCardStyleBackgroundImage(entity);
            }

            TryDoSignInAllowJoins(entity);

            if (_isNewReciveSpot)
            {
                if (!ApplicationFramework.CurrentEvent.Fields.Exists(t => t.FieldName == "GetPickUp"))
                {
                    CurrentView.ShowProgress(99, SR.GetResource("正在刷新会议字段数据..."));
                    //重新刷新一次Event信息
                    var evt = BusinessInterfaceVisitor.GetInterface<IEventModel>().RefrshEventInfo(ApplicationFramework.CurrentEvent.EventId);
                    if (evt != null)
                    {
                        ApplicationFramework.ChangeCurrentEvent(evt);
                    }
                }
            }
        }

        /// <summary>
        /// Front and side images are handled independently. Each one is queued only when it is a
        /// non-remote path whose resolved file exists. Both use the same completion callback, and
        /// the spot is passed as the tag so the callback can find the spot again.
        /// </summary>
        private void DoUploadCardStyleBackgroundImage(CLSpot entity)
        {
            string cardStyleBgFile = entity.GetCardStyleBackgroundImage();
            if (!string.IsNullOrEmpty(cardStyleBgFile) && !cardStyleBgFile.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase))
            {
                string fullpath = GetFullPath(cardStyleBgFile);
                if (File.Exists(fullpath))
                {
                    EventUploadImageManager.Instance.AddNewUploadTask(fullpath, OnUploadSpotCardStyleBackgroundSuccessed, tag: entity);
                }
            }

            string cardStyleSideBgFile = entity.GetCardStyleSideBackgroundImage();
            if (!string.IsNullOrEmpty(cardStyleSideBgFile) && !cardStyleSideBgFile.StartsWith(DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase))
            {
                string fullpath = GetFullPath(cardStyleSideBgFile);
                if (File.Exists(fullpath))
                {
                    EventUploadImageManager.Instance.AddNewUploadTask(fullpath, OnUploadSpotCardStyleBackgroundSuccessed, tag: entity);
                }
            }
        }

        /// <summary>
        /// Runs when an upload finishes. It reloads the spot from storage by the tag's SpotId, so
        /// edits saved after the upload was queued are kept. sourcePath is matched against the
        /// resolved full paths of the stored front and side images.
        /// </summary>
        public void OnUploadSpotCardStyleBackgroundSuccessed(string sourcePath, string remotePath, object tag)
        {
            if (tag is CLSpot)
            {
                CLSpot ent = tag as CLSpot;
                var entInDb = this.CurrentModel.GetModelByBusinessId(ent.SpotId);
                if (entInDb != null)
                {
                    string cardStyleBackground = entInDb.GetCardStyleBackgroundImage();
                    bool isSide = false;
                    bool isSideFile = false;
                    if (!string.IsNullOrEmpty(cardStyleBackground))
                    {
                        isSide = GetFullPath(cardStyleBackground) == sourcePath;
                    }
                    if (!isSide)
                    {
                        var sideCardBg = entInDb.GetCardStyleSideBackgroundImage();
                        if (!string.IsNullOrEmpty(sideCardBg))
                        {
                            isSide = (GetFullPath(sideCardBg) == sourcePath);
                            isSideFile = isSide;
                        }
                    }

                    // A path that matches the stored front image updates the front path; otherwise
                    // the stored side image is tested, and a match there updates the side path.
                    if (isSide)
                    {
                        // The matched face's LocalBG is set to the remote path, and the whole
                        // style is serialized back into PrintSetting with Json.NET before being
                        // saved. If the style does not parse, nothing is saved, but the file copy
                        // below still runs.
                        var style = entInDb.ParseStyle();
                        if (style != null)
                        {
                            if (!isSideFile)
                            {
                                if (style.Paper != null)
                                    style.Paper.LocalBG = remotePath;
                            }
                            else if (style.Side != null && style.Side.Paper != null)
                            {
                                style.Side.Paper.LocalBG = remotePath;
                            }

                            entInDb.PrintSetting = Newtonsoft.Json.JsonConvert.SerializeObject(style);
                            this.CurrentModel.AddOrUpdate(entInDb);
                        }
                        // Copies the uploaded file, overwriting any existing one, to where
                        // GetFullPath maps the remote path, creating the folder if needed, so the
                        // new LocalBG value resolves to a file on disk.
                        string newFilePath = GetFullPath(remotePath);
                        string newFileDir = Path.GetDirectoryName(newFilePath);
                        if (!string.IsNullOrEmpty(newFileDir))
                        {
                            if (!Directory.Exists(newFileDir))
                                Directory.CreateDirectory(newFileDir);

                            File.Copy(sourcePath, newFilePath, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves a stored relative or remote image path to a local file path through the current
        /// event's image visitor, using EventImageType.HWPOOL. Both the comparisons and the
        /// deletions rely on this same mapping.
        /// </summary>
        private string GetFullPath(string path)
        {
            return Framework.Resource.EventImages.EventImageVisitorFactory.GetEventImageVisitor(ApplicationFramework.CurrentEvent.EventId).GetFullPath(EventImageType.HWPOOL, path);
        }

        /// <summary>
        /// 尝试执行批量自动签到
        /// </summary>
        private void TryDoSignInAllowJoins(CLSpot spot)
        {
            // Runs only when the view, cast to IAddOrUpdateSpotView, has AutoSignIn set and the
            // spot is a Signin spot. After the batch, a full event data synchronization is started
            // for the current event.
            if (((IAddOrUpdateSpotView)CurrentView).AutoSignIn && spot.SpotType == ScanSpotType.Signin)
            {
                CurrentView.ShowProgress(0, SR.GetResource("正在查询签到点包含的参会者人员信息..."));
                var allowJoins = GetAllowJoins(spot);
                List<CLEventUserJoin> failedJoins;
                BatchSignIn(spot, allowJoins, out failedJoins);
                // 批量自动签到后，重新同步一次来宾数据
                NewEventDataSynchronizer.Default.SynchronizeEventData(ApplicationFramework.CurrentEvent.EventId, this.CurrentView, true);
            }
        }

        /// <summary>
        /// 获取应该参加签到的参会者集合
        /// </summary>
        /// <param name="spot"></param>
        /// <returns></returns>
        private IList<CLEventUserJoin> GetAllowJoins(CLSpot spot)
        {
            // Returns an empty list for null or non-Signin spots. Otherwise the attendees come
            // from GetSpotShouldSignInJoins for the spot's event and id.
            List<CLEventUserJoin> retList = new List<CLEventUserJoin>();
            if (spot != null && spot.SpotType == ScanSpotType.Signin)
            {
                retList.AddRange(EventJoinInterface.GetSpotShouldSignInJoins(spot.EventId, spot.SpotId));
            }

            return retList;
        }

        /// <summary>
        /// 根据签到点的类型查询应该参会的来宾数
        /// </summary>
        /// <param name="spot"></param>
        /// <returns></returns>
        public long GetAllowJoinsCount(CLSpot spot)
        {
            // AllowSelected returns the size of UsersList, or 0 if it is null. Other Signin user
            // types start from the event's total attendee count, using the current event when
            // spot.EventId is 0. AddHivanUserWithOutSelected then subtracts the excluded users:
            // with 200 attendees and 15 listed, the result is 185.
            if (spot != null && spot.SpotType == ScanSpotType.Signin)
            {
                if (spot.UsersType == SpotUsersType.AllowSelected) return spot.UsersList == null ? 0 : spot.UsersList.Count;

                long eventJoinCount = EventJoinInterface.GetCurrentEventJoinCount(spot.EventId == 0 ? ApplicationFramework.CurrentEvent.EventId : spot.EventId);

                if (spot.UsersType == SpotUsersType.AddHivanUserWithOutSelected && spot.UsersList != null && spot.UsersList.Any())
                    eventJoinCount = eventJoinCount - spot.UsersList.Count;

                return eventJoinCount;
            }

            // Spots that are null or not of type Signin always count as 0.
            return 0;
        }

        /// <summary>
        /// 批量签到
        /// </summary>
        /// <param name="spot"></param>
        /// <param name="joins"></param>
        private void BatchSignIn(CLSpot spot, IList<CLEventUserJoin> joins, out List<CLEventUserJoin> failedJoins)
        {
            // Each attendee is signed in separately. An exception is caught and the attendee is
            // added to failedJoins, so one failure does not stop the batch.
            failedJoins = new List<CLEventUserJoin>();
            if (joins != null && joins.Any())
            {
                double total = joins.Count;
                double current = 0;
                foreach (var item in joins)
                {
                    current++;
                    if (item != null)
                    {
                        try
                        {
                            // The counter advances even for null entries. With 4 attendees, the
                            // third one shows (int)(3 / 4.0 * 100) = 75 percent.
                            this.CurrentView.ShowProgress((int)(current / total * 100), string.Format(SR.GetResource("正在执行批量签到，当前共有[{0}]人需要签到，当前已签到[{1}]人..."), total, current));
                            DoLocalSignIn(spot, item);
                        }
                        catch (Exception)
                        {
                            failedJoins.Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the attendee as signed in now and flagged for upload, then writes a matching scan
        /// log entry for this spot and device. The log is marked as a first, non-repeated scan with
        /// a count of 1.
        /// </summary>
        private void DoLocalSignIn(CLSpot spot, CLEventUserJoin oldJoin)
        {
            if (oldJoin != null)
            {
                EventJoinModel joinModel = new EventJoinModel();
                oldJoin.IsSignIn = true;
                oldJoin.SignInTime = DateTime.Now;
                oldJoin.NeedUpload = true;

                joinModel.AddOrUpdate(oldJoin);

                ScanLogModel scanLogModel = new ScanLogModel();

                CLScanLog nslg = new CLScanLog();
                nslg.AddTime = DateTime.Now;
                nslg.CLJoinId = oldJoin.LocalId;
                nslg.EventId = oldJoin.EventId;
                nslg.JoinId = oldJoin.JoinId;
                nslg.RealName = oldJoin.RealName;
                nslg.UUId = oldJoin.uuid;
                nslg.NeedUpload = true;
                nslg.ScanCounting = 1;
                nslg.ShouldScan = true;
                nslg.SignInCode = oldJoin.SignInCode;
                nslg.SpotId = spot.SpotId;
                nslg.SpotTitle = spot.Title;
                nslg.IsRepeat = false;
                nslg.UpdateTime = DateTime.Now;
                nslg.DeviceCode = ApplicationFramework.CurrentDevice.DeviceCode;
                // A new CLScanLog whose LogId is below 1 is given 1 before it is stored.
                if (nslg.LogId < 1) nslg.LogId = 1;

                scanLogModel.AddOrUpdate(nslg);
            }
        }

        /// <summary>
        /// 根据签到点创建条件查询出默认的会议的来宾
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public long GetEventJoinCountByFilterCondition(FilterCondition condition)
        {
            // Wraps the caller's condition, but only if it is non-null and not empty, together
            // with the default EventId/Status condition as sub-conditions of a new filter, then
            // counts the matching attendees.
            FilterCondition userAllowCondition = new FilterCondition();
            if (condition != null && !condition.IsEmpty)
                userAllowCondition.SubFilterConditions.Add(condition);

            userAllowCondition.SubFilterConditions.Add(_defaultEventJoinCondition);

            return EventJoinInterface.GetListCountByFilter(userAllowCondition);
        }

        public void RecycleSpot(long spotId)
        {
            // Inside the worker, recycling is refused with SignInBaseException when no other
            // non-recycled spot exists in the event, so at least one active spot is always kept. A
            // spot that is missing or already recycled is left unchanged.
            WorkExecuter.Process(() =>
            {
                if (((ISpotModel)CurrentModel).GetEventSpots(ApplicationFramework.CurrentEvent.EventId).Count(t => !t.IsRecycled && t.SpotId != spotId) == 0)
                {
                    throw new Framework.Exceptions.SignInBaseException("必须保留一个签到点是正常的，如果您确定要回收此签到点，请先建立另外一个签到点再进行回收操作！");
                }
                var entity = CurrentModel.GetModelByBusinessId(spotId);
                if (entity != null && !entity.IsRecycled)
                {
                    entity.IsRecycled = true;
                    entity.NeedUpload = true;
                    CurrentModel.AddOrUpdate(entity);
                }
            }).Completed(() => CurrentView.SaveSuccessed()).Run();
        }

        /// <summary>
        /// 获取所有的非回收站签到点
        /// </summary>
        /// <returns></returns>
        public IList<CLSpot> GetAllRegisteSpots()
        {
            // Only spots that are not recycled and have SpotType Registe are returned; other types
            // are excluded.
            return ((ISpotModel)CurrentModel).GetEventSpots(ApplicationFramework.CurrentEvent.EventId).Where(t => !t.IsRecycled && t.SpotType == ScanSpotType.Registe).ToList();
        }

        public CLSpot GetSpotById(long spotId)
        {
            return this.CurrentModel.GetModelByBusinessId(spotId);
        }

        public IList<CLSpot> GetNextSpots(long spotId)
        {
            // Finds the spots whose PrevSpotId equals the given id, that is, the spots that follow
            // this one.
            FilterCondition condition = FilterCondition.CreateFilterCondition("PrevSpotId", spotId, FilterLogicType.Or);
            return this.CurrentModel.GetAllByFilter(condition);
        }

        /// <summary>
        /// 获取所有的签到卡模板样式
        /// </summary>
        /// <returns></returns>
        public IList<ChestCardDesign> GetEventCardDesigns()
        {
            return BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>().GetEventAllDesigns(ApplicationFramework.CurrentEvent.EventId);
        }

        public ChestCardDesign GetDesignById(long designId)
        {
            return BusinessInterfaceVisitor.GetInterface<IChestCardDesignModel>().GetDesignById(ApplicationFramework.CurrentEvent.EventId, designId);
        }

        /// <summary>
        /// Order inside the worker: the pre-save step, the save, adding the sign-image field when
        /// signing is enabled and the event lacks it, the settings message, and then the post-save
        /// step. The view is told SaveSuccessed once the work completes.
        /// </summary>
        protected override void InnerSave()
        {
            var view = CurrentView;
            var entity = view.CurrentEntity;
            WorkExecuter.Process(() =>
                {
                    PreProcess();
                    this.CurrentView.ShowProgress(40, SR.GetResource("正在执行保存操作..."));
                    this.CurrentModel.AddOrUpdate(entity);
                    if (entity.EnableSign)
                    {
                        //如果选择了可签到，但是此会议没有签到照片这个字段
                        if (!ApplicationFramework.CurrentEvent.Fields.Any(t => t.FieldName == CLEventUserJoinField.SignImagePathField.FieldName))
                        {
                            AddNewField(CLEventUserJoinField.SignImagePathField.FieldName, CLEventUserJoinField.SignImagePathField.DisplayName, Common.Enums.HYEnum.EventCustomFieldType.Image);
                        }
                    }
                    //通知 wingate 改变设置
                    WingGateSettingChanged();

                    PostProcess();
                })
                .Completed(() => view.SaveSuccessed()).Run();
        }

        /// <summary>
        /// Sends the command name, a colon, the OpenWingGate setting, the multiselect split
        /// character and the configured IP address as one message through ConRemoting.
        /// </summary>
        private void WingGateSettingChanged()
        {
            Communication.ConRemoting.SendMsg(String.Format("{0}:{1}{2}{3}", ExtScreenCmds.WingGateSettingChanged, ApplicationFramework.App.OpenWingGate, SignIn.Framework.Constants.KeyChars.MultiselectSplitChar, ApplicationFramework.App.WingGateIpAddress));
        }


        /// <summary>
        /// Adds the field to the event, then reloads the event up to two times while the field is
        /// still not found in its Fields. The current event is replaced with the result either way,
        /// and listeners are sent EventFieldChanged.
        /// </summary>
        public void AddNewField(string fieldName, string displayName, EventCustomFieldType fieldType = EventCustomFieldType.BigText)
        {
            CLEvent evt = ApplicationFramework.CurrentEvent;
            EventInterface.AddEventNewField(evt.EventId, 0L, fieldName, displayName, fieldType);
            //防止数据库压力过大而没有新增强成功的情况存在
            if (evt.Fields.FirstOrDefault(t => t.FieldName == fieldName) == null)
                evt = EventInterface.RefrshEventInfo(evt.EventId);
            if (evt.Fields.FirstOrDefault(t => t.FieldName == fieldName) == null)
                evt = EventInterface.RefrshEventInfo(evt.EventId);
            ApplicationFramework.ChangeCurrentEvent(evt);
            ApplicationFramework.Notify("EventFieldChanged", EventArgs.Empty);
        }


    }
}
