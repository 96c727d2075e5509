/*
 * Presents a paged list of scan records for the current event and supports the view's other
 * operations. Paging goes through the base class and the scan-log model, and every page move also
 * starts a background count of distinct attendees under the view's current condition. Export reads
 * every page of the same filter and can keep only each attendee's earliest record per spot. It
 * then writes an .xls sheet whose extra columns come from the attendee records held in the view's
 * Joins, which DoCacheAllJoins and RefreshData fill. Spot groups are built per spot type, system
 * groups before custom ones, and each set of groups is led by a total group. Spot-level lists of
 * unsigned, expected and signed-in attendees are fetched as background work and handed back
 * through events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Entity;
using SignIn.ViewInterfaces;
using SignIn.Framework.ServiceVisitors;
using SignIn.Core.Interface;
using SignIn.Framework;
using System.IO;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Common.Enums;
using static SignIn.Common.Enums.HYEnum;
using System.ComponentModel;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Extensions;
using SignIn.Presenters.DataSynchronizer;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using SignIn.Framework.Resource;
namespace SignIn.Presenters
{
    /// <summary>
    /// 扫码记录列表Presenter
    /// </summary>
    public class ScanLogListPresenter : AbstractSuppotPagingPresenter<CLScanLog>
    {
        /// <summary>
        /// The model given to the base is cast back to IScanLogModel so scan-log calls are
        /// available. The worker handlers are attached only here, so RefreshSignInCount can start
        /// the same worker many times without subscribing again.
        /// </summary>
        public ScanLogListPresenter(IScanLogView view)
            : base(view, BusinessInterfaceVisitor.GetInterface<IScanLogModel>())
        {
            CurrentInterface = CurrentModel as IScanLogModel;
            EventJoinInterface = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();
            _getSignInCountWorker.DoWork += _getSignInCountWorker_DoWork;
            _getSignInCountWorker.RunWorkerCompleted += _getSignInCountWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Starts the attendee count before the page loads, so the count is refreshed on every page
        /// move. It runs on its own worker and may finish after the page has appeared.
        /// </summary>
        protected override void PageMoveTo(int pageIndex)
        {
            RefreshSignInCount();
            base.PageMoveTo(pageIndex);
        }

        /// <summary>
        /// Refers to the same object as CurrentModel, typed as IScanLogModel, and is set once in
        /// the constructor.
        /// </summary>
        protected IScanLogModel CurrentInterface
        {
            get;
            private set;
        }

        /// <summary>
        /// Resolved once in the constructor and used for every attendee query in this presenter.
        /// </summary>
        protected IEventJoinModel EventJoinInterface
        {
            get;
            private set;
        }

        /// <summary>
        /// Unlike the two properties above, this one and the next two resolve their model again
        /// through BusinessInterfaceVisitor on every access.
        /// </summary>
        protected ISignInDeviceModel SignInDeviceInterface
        {
            get
            {
                return BusinessInterfaceVisitor.GetInterface<ISignInDeviceModel>();
            }
        }

        protected ISpotModel SpotInterface
        {
            get
            {
                return BusinessInterfaceVisitor.GetInterface<ISpotModel>();
            }
        }

        protected ISpotGroupModel SpotGroupInterface
        {
            get
            {
                return BusinessInterfaceVisitor.GetInterface<ISpotGroupModel>();
            }
        }

        #region 获取绑定各种签到点过滤器的下拉框数据
        /// <summary>
        /// 获取绑定设备过滤器的下拉列表数据
        /// </summary>
        /// <returns></returns>
        public IList<CLSignInDevice> GetEventSignInDevices(long eventId)
        {
            // Filters devices on the EventId field only and returns whatever the device model
            // gives for that filter.
            return this.SignInDeviceInterface.GetAllByFilter(
                FilterCondition.CreateFilterCondition("EventId", eventId));
        }

        /// <summary>
        /// 获取活动的所有签到点
        /// </summary>
        /// <returns></returns>
        public IList<CLSpot> GetEventSpots(long eventId)
        {
            // Never returns null, so callers such as ExportToFile can search the result without a
            // null check.
            return this.SpotInterface.GetEventSpots(eventId) ?? new List<CLSpot>();
        }

        /// <summary>
        /// 获取会议（签到记录界面显示会议标题）
        /// </summary>
        public CLEvent GetEvent(long eventId)
        {
            // Looks the event up by its business id through the EventInterface model, which this
            // class does not declare.
            return this.EventInterface.GetModelByBusinessId(eventId);
        }
        #endregion

        #region 导出扫码记录

        /// <summary>
        /// Raised from the Completed callback of the export work, with empty EventArgs.
        /// </summary>
        public event EventHandler OnExportScanLogCompleted;
        /// <summary>
        /// Raised by both DoCacheAllJoins and RefreshData once attendee data has been stored in the
        /// view.
        /// </summary>
        public event EventHandler OnCacheJoinDataCompleted;
        /// <summary>
        /// 执行导出扫码日志到文件
        /// </summary>
        /// <param name="fileName">导出文件路径</param>
        public void DoExportScanLogs(string fileName, bool notRepeat = false)
        {
            // The condition is read from the view before the work starts, so the export uses the
            // condition in force at the time of the call.
            var filter = this.CurrentView.CurrentCondition;
            WorkExecuter.Process(() =>
            {
                // Reads page after page of DefaultReadLocalDataPageSize records, and a null page
                // or one shorter than the page size ends the loop. For example, with a page size
                // of 500 and 1200 matching records, pages of 500, 500 and 200 are read and the
                // short third page stops the loop. With exactly 1000 records, a third, empty read
                // is what ends it.
                var startPage = Builtin.DefaultPageStartIndex;
                List<CLScanLog> logs = new List<CLScanLog>();
                while (true)
                {
                    PagerDto<CLScanLog> data = this.CurrentInterface.GetPagerByFilter(filter, startPage, Builtin.DefaultReadLocalDataPageSize);
                    if (data != null && data.Data != null)
                    {
                        logs.AddRange(data.Data);
                    }
                    if (data == null || data.Data == null
                        || data.Data.Count < Builtin.DefaultReadLocalDataPageSize)
                    {
                        break;
                    }
                    startPage++;
                    // Progress stays at 0 while querying, and only the message carries the running
                    // count.
                    this.CurrentView.ShowProgress(0, string.Format(SR.GetResource("成功查询{0}条记录..."), logs.Count), true);
                }

                //不重复导出
                if (notRepeat)
                {
                    // Deduplication runs on the full list after every page is read, so duplicates
                    // that fall on different pages are collapsed as well.
                    logs = GetNotRepeatLogs(logs).ToList();
                }

                // An existing file is removed first, and ExportToFile then opens the path with
                // FileMode.Create.
                if (File.Exists(fileName))
                {
                    this.CurrentView.ShowProgress(0, SR.GetResource("正在删除旧文件..."), true);
                    File.Delete(fileName);
                }
                this.CurrentView.ShowProgress(0, SR.GetResource("正在执行导出到文件..."), true);
                ExportToFile(logs, fileName);
                // Progress reaches 100 with an empty message before the Completed callback raises
                // OnExportScanLogCompleted.
                this.CurrentView.ShowProgress(100, "", true);
            }).Completed(() =>
            {
                if (this.OnExportScanLogCompleted != null)
                {
                    this.OnExportScanLogCompleted(this, new EventArgs());
                }
            }).Run();
        }

        /// <summary>
        /// 实际的将数据导出到excel文件的方法
        /// </summary>
        /// <param name="logs">扫码记录列表</param>
        /// <param name="fileName">导出文件路径</param>
        private void ExportToFile(IList<CLScanLog> logs, string fileName)
        {
            // HSSFWorkbook writes the binary .xls format. The sheet name goes through SR, while
            // the six fixed header names below are written as they stand.
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(SR.GetResource("签到明细"));

            IRow headerRow = sheet.CreateRow(0);
            // These six columns use indexes 0 to 5, and attendee field columns start at
            // columnNames.Length, which is column 6.
            string[] columnNames = new string[] { "签到点", "签到次数", "扫描时间", "签到设备", "签到来源", "方向" };
            for (int i = 0; i < columnNames.Length; i++)
            {
                headerRow.CreateCell(i).SetCellValue(columnNames[i]);
            }

            // The field list starts with the event's own fields ordered by SortId. Any ticket or
            // channel field added below is appended after them, in the order added.
            var userFields = ApplicationFramework.CurrentEvent.Fields.OrderBy(t => t.SortId).ToList();
            if (ApplicationFramework.CurrentEvent.NeedShowTickectInfo()) //显示票种信息才显示票种字段
            {
                // An extra field is added only when the authorizer allows it and no field of that
                // name exists yet, so an event that already defines JoinCateName or TicketTitle
                // keeps its own entry.
                if (ApplicationFramework.EventFieldAuthorizer.FieldCanShow(CLEventUserJoinField.JoinCateNameField))
                {
                    if (!userFields.Exists(t => t.FieldName == "JoinCateName"))
                    {
                        userFields.Add(new CLEventUserJoinField() { FieldName = "JoinCateName", DisplayName = SR.GetResource("报名通道") });
                    }
                }
                if (ApplicationFramework.EventFieldAuthorizer.FieldCanShow(CLEventUserJoinField.TicketTitleField))
                {
                    if (!userFields.Exists(t => t.FieldName == "TicketTitle"))
                    {
                        userFields.Add(new CLEventUserJoinField() { FieldName = "TicketTitle", DisplayName = SR.GetResource("票种") });
                    }
                }
            }

            // Channel fields reuse the shared static field objects instead of new instances, and
            // they do not get the per-field authorizer check at this point.
            if (ApplicationFramework.CurrentEvent.NeedShowMarketChannelsInfo())
            {
                if (!userFields.Exists(t => t.FieldName == CLEventUserJoinField.ChannelNameField.FieldName))
                {
                    userFields.Add(CLEventUserJoinField.ChannelNameField);
                }
                if (!userFields.Exists(t => t.FieldName == CLEventUserJoinField.ChannelIdField.FieldName))
                {
                    userFields.Add(CLEventUserJoinField.ChannelIdField);
                }
            }

            // Every field, including those added above, is checked against the authorizer. The
            // same filtered list drives both the header cells and the value cells, which keeps
            // headers and values in the same columns.
            var showedFields = userFields.Where(t => ApplicationFramework.EventFieldAuthorizer.FieldCanShow(t)).ToList();
            for (int i = 0; i < showedFields.Count; i++)
            {
                headerRow.CreateCell(columnNames.Length + i).SetCellValue(showedFields[i].DisplayName);
            }

            // Attendee data comes from the view. When it is null or empty, each row carries only
            // the six fixed columns.
            var joins = (this.CurrentView as IScanLogView).Joins;

            if (logs != null && logs.Any())
            {
                // Spots are looked up with the first record's EventId only. Any record whose
                // SpotId is not in that list gets an empty spot title, and its count falls back to
                // 1.
                IList<CLSpot> spots = GetEventSpots(logs[0].EventId);
                for (int i = 0; i < logs.Count; i++)
                {
                    var log = logs[i];
                    // Data rows start at row 1 because row 0 holds the headers.
                    var dr = sheet.CreateRow(i + 1);
                    var spot = spots.FirstOrDefault(t => t.SpotId == log.SpotId);
                    dr.CreateCell(0).SetCellValue(spot == null ? "" : spot.Title);
                    // A positive ScanCounting is written as it is. Otherwise the count is 0 for an
                    // IDCard spot and 1 for any other spot or an unknown one, so ScanCounting 0 at
                    // a Common spot gives 1.
                    dr.CreateCell(1).SetCellValue(log.ScanCounting > 0 ? log.ScanCounting : ((spot != null && spot.SpotType == ScanSpotType.IDCard ? 0 : 1)));
                    // The scan time is written as text in a fixed format, not as an Excel date
                    // value.
                    dr.CreateCell(2).SetCellValue(log.AddTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    dr.CreateCell(3).SetCellValue(log.DeviceCode);
                    dr.CreateCell(4).SetCellValue(SR.GetResource(log.GetSignFromTypeName()));
                    // Any direction other than Leave is written as entering.
                    dr.CreateCell(5).SetCellValue(log.Direction == SignInDirection.Leave ? SR.GetResource("离开") : SR.GetResource("进入"));
                    if (joins != null && joins.Any())
                    {
                        // The attendee is matched by UUId first, then by JoinId, then by the local
                        // CLJoinId, and the last two are tried only when they are positive. Each
                        // lookup is a linear search of joins, so the time grows with the number of
                        // records times the number of attendees.
                        var join = joins.FirstOrDefault(t => t.uuid == logs[i].UUId);
                        if (join == null && logs[i].JoinId > 0)
                        {
                            join = joins.FirstOrDefault(t => t.JoinId == logs[i].JoinId);
                        }
                        if (join == null && logs[i].CLJoinId > 0)
                        {
                            join = joins.FirstOrDefault(t => t.LocalId == logs[i].CLJoinId);
                        }

                        // When no attendee matches, no cells are created for the field columns of
                        // this row.
                        if (join != null)
                        {
                            for (int j = 0; j < showedFields.Count; j++)
                            {
                                var field = showedFields[j];
                                object fv = join.GetEventJoinFieldValue(field, true);
                                string strValue = "";
                                // Radio fields print yes or no, and any value that is not a bool,
                                // null included, prints no.
                                if (field.FieldType == EventCustomFieldType.Radio)
                                {
                                    if (!(fv is bool))
                                    {
                                        strValue = SR.GetResource("否");
                                    }
                                    else
                                    {
                                        strValue = ((bool)fv) ? SR.GetResource("是") : SR.GetResource("否");
                                    }
                                }
                                else if (field.FieldType == EventCustomFieldType.Date)
                                {
                                    // Date fields use the same format as the scan time, and any
                                    // value that is not a DateTime prints empty.
                                    if (!(fv is DateTime))
                                    {
                                        strValue = "";
                                    }
                                    else
                                    {
                                        strValue = ((DateTime)fv).ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                }
                                else
                                {
                                    //手机号隐藏显示处理
                                    if ((ApplicationFramework.CurrentParameter.IsPartialClient && ApplicationFramework.ActivedSpot.SpotUserLoginHideMobileMiddle4) || ApplicationFramework.CurrentUser.InvisibleFullMobile)
                                    {
                                        // Masking applies only to the Mobile and Mobile2 fields,
                                        // and only under the settings checked above. fv + "" turns
                                        // a null value into an empty string before
                                        // SpecHandleMobile sees it.
                                        if (field.FieldName == "Mobile" || field.FieldName == "Mobile2")
                                        {
                                            fv = Security.SpecHandleMobile(fv + "");
                                        }
                                    }
                                    // Every other value is written through ToString, with null
                                    // written as an empty string.
                                    strValue = fv == null ? "" : fv.ToString();
                                }
                                dr.CreateCell(columnNames.Length + j).SetCellValue(strValue);
                            }
                        }
                    }
                }
            }

            // The workbook is built entirely in memory and written in one step here, and
            // FileMode.Create creates the file or overwrites it.
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                workbook.Write(fs);
                fs.Close();
            }
        }


        /// <summary>
        /// 执行导出扫码日志到文件
        /// </summary>
        /// <param name="fileName">导出文件路径</param>
        public void DoExportNotRepeatScanLogs(string fileName)
        {
            // Runs the same export with deduplication on, keeping the earliest record for each
            // attendee and spot.
            DoExportScanLogs(fileName, true);
        }

        /// <summary>
        /// 获取不重复的签到记录  以防止同一参会者在同一签到点重复签到 只取最初的一次签到
        /// </summary>
        /// <param name="logs"></param>
        /// <returns></returns>
        private IList<CLScanLog> GetNotRepeatLogs(IList<CLScanLog> logs)
        {
            // A null input returns an empty list, not null.
            List<CLScanLog> retVal = new List<CLScanLog>();
            if (logs != null)
            {
                Dictionary<string, CLScanLog> d = new Dictionary<string, CLScanLog>();
                foreach (var log in logs)
                {
                    // The key is JoinId plus SpotId, with UUId used in place of a zero JoinId, so
                    // records of one attendee at one spot collapse into a single row. For example,
                    // JoinId 12 scanned twice at spot 5 gives key "12_5" once.
                    string key = string.Format("{0}_{1}", log.JoinId > 0 ? log.JoinId.ToString() : "u" + log.UUId, log.SpotId);
                    if (!d.ContainsKey(key))
                    {
                        d.Add(key, log);
                    }
                    else
                    {
                        // On a repeated key, a record with an earlier AddTime replaces the kept
                        // one, so the earliest scan wins. For equal times, the record met first is
                        // kept.
                        if (d[key].AddTime > log.AddTime)
                        {
                            d[key] = log;
                        }
                    }
                }
                retVal = d.Values.ToList();
            }
            return retVal;
        }
        #endregion

        #region 缓存参会者数据
        /// <summary>
        /// 将参会者缓存
        /// </summary>
        public void DoCacheAllJoins(IList<CLSpot> spots)
        {
            // Runs as a single unit of work that loads attendee records and then spot groups. Both
            // are stored on the view before OnCacheJoinDataCompleted is raised.
            WorkExecuter.Process(() =>
            {
                this.ShowProgress(0, SR.GetResource("正在查询参会者..."), true);
                FilterCondition authFilter = null;
                // When an event data authorizer exists and returns a non-empty filter, only the
                // attendees that filter allows are loaded. Otherwise every attendee of the current
                // event is loaded.
                if (ApplicationFramework.UserEventDataAuthorzier != null)
                {
                    authFilter = ApplicationFramework.UserEventDataAuthorzier.GetUserEventAuthorziedDataFilter();
                }
                IList<CLEventUserJoin> joins;
                if (authFilter != null && !authFilter.IsEmpty)
                {
                    joins = this.EventJoinInterface.GetAllByFilter(authFilter);
                }
                else
                {
                    joins = this.EventJoinInterface.GetEventAllJoins(ApplicationFramework.CurrentEvent.EventId);
                }
                IScanLogView ScanLogView = CurrentView as IScanLogView;
                ScanLogView.Joins = joins;
                this.ShowProgress(0, SR.GetResource("正在查询签到点分组信息..."), true);
                // GetAllGroups throws ArgumentNullException for null spots. In that case Joins has
                // already been stored on the view but SpotGroups has not.
                var groups = GetAllGroups(spots);
                ScanLogView.SpotGroups = groups;
                this.CurrentView.ShowProgress(100, "", true);
            }).Completed(() =>
            {
                if (this.OnCacheJoinDataCompleted != null)
                {
                    this.OnCacheJoinDataCompleted(this, new EventArgs());
                }
                // Progress is set to 100 in the work and again here.
                this.CurrentView.ShowProgress(100, "", true);
            }).Run();
        }

        /// <summary>
        /// 从云端服务器重新下载参会者数据到本地
        /// </summary>
        public void RefreshData()
        {
            // The view is captured once before the work starts and is written to from inside the
            // work.
            var view = (CurrentView as IScanLogView);
            WorkExecuter.Process(() =>
            {
                DataSyncResult result = null;
                // The framework's synchronizer is used when one is set. Otherwise the default
                // synchronizer is used, and it also receives the current view.
                if (ApplicationFramework.EventDataSynchronizer != null)
                {
                    result = ApplicationFramework.EventDataSynchronizer.SynchronizeEventData(ApplicationFramework.CurrentEvent.EventId, true);
                }
                else
                {
                    result = NewEventDataSynchronizer.Default.SynchronizeEventData(ApplicationFramework.CurrentEvent.EventId, this.CurrentView, true);
                }
                // Joins are replaced only when the download returned a list, so a failed or empty
                // sync leaves the view's earlier attendees in place.
                if (result != null && result.DownloadResult != null && result.DownloadResult.Joins != null)
                {
                    view.Joins = result.DownloadResult.Joins;
                }
                this.CurrentView.ShowProgress(100, "", true);
            }).Completed(() =>
            {
                //通知各模块刷新参会者相关数据
                ApplicationFramework.Notify("EventJoinNumChanged", new EventArgs());
                // Raises the same completion event as DoCacheAllJoins, but spot groups are not
                // rebuilt on this path.
                if (this.OnCacheJoinDataCompleted != null)
                {
                    this.OnCacheJoinDataCompleted(this, new EventArgs());
                }
            }).Run();
        }
        #endregion

        #region 删除扫码记录
        /// <summary>
        /// 执行删除扫码记录
        /// </summary>
        /// <param name="log"></param>
        public void DeleteScanLog(CLScanLog log)
        {
            // The view reruns its query only in the Completed callback, so the list reloads after
            // the delete call has returned.
            WorkExecuter.Process(() =>
            {
                this.CurrentInterface.DeleteScanLog(log); //标记为删除操作
            }).Completed(() =>
            {
                this.CurrentView.ResetQuery(); //重新加载一遍
            }).Run();
        }
        #endregion

        #region 构造签到点分组
        /// <summary>
        /// 根据签到点类型，筛选签到点列表
        /// </summary>
        /// <param name="spots"></param>
        /// <param name="spotType"></param>
        /// <returns></returns>
        private List<CLSpot> GetFilteredSpots(IList<CLSpot> spots, ScanSpotType spotType)
        {
            // Keeps only spots of the given type that are not recycled.
            return spots.Where(t => t.SpotType == spotType && !t.IsRecycled).ToList();
        }

        /// <summary>
        /// 创建签到点数量总和的分组对象
        /// </summary>
        /// <param name="spotGroups"></param>
        /// <param name="spotType"></param>
        /// <param name="groupType"></param>
        /// <returns></returns>
        private CLSpotGroup CreateTotalGroup(List<CLSpotGroup> spotGroups, ScanSpotType spotType, SpotGroupType groupType)
        {
            // Builds one group whose SpotIdList joins every given group's list in order, so a spot
            // listed in two groups appears twice. For example, groups [1,2] and [2,3] give
            // [1,2,2,3].
            var group = new CLSpotGroup();
            var spotIdList = new List<long>();
            spotGroups.ForEach(t =>
            {
                spotIdList.AddRange(t.SpotIdList);
            });
            group.GroupId = -1;
            group.Name = SR.GetResource("全部签到点分组");
            group.SpotIdList = spotIdList;
            group.SpotType = spotType;
            group.GroupType = groupType;
            return group;
        }

        /// <summary>
        /// 获取签到点类型列表
        /// </summary>
        /// <returns></returns>
        private ScanSpotType[] GetAllSpotTypes()
        {
            // Fixes both the set of spot types and the order in which their groups are emitted.
            // Scan is absent from the list because the callers fold it into Common.
            return new ScanSpotType[] {
                                        ScanSpotType.IDCard,
                                        ScanSpotType.Common,
                                        ScanSpotType.FaceIdentify,
                                        ScanSpotType.Face
                                      };
        }

        /// <summary>
        /// 创建未分组的分组对象
        /// </summary>
        /// <param name="spotIds"></param>
        /// <param name="spotType"></param>
        /// <returns></returns>
        private CLSpotGroup CreateUnCustomGroup(List<long> spotIds, ScanSpotType spotType)
        {
            // GroupId is left at its default value, unlike the total group, which gets -1.
            return new CLSpotGroup()
            {
                GroupType = SpotGroupType.UnCustomGroup,
                Name = SR.GetResource("未分组"),
                SpotIdList = spotIds,
                SpotType = spotType
            };
        }

        /// <summary>
        /// 获取签到点--自定义类型的分组列表
        /// </summary>
        /// <param name="allSpots"></param>
        /// <returns></returns>
        private IList<CLSpotGroup> GetCustomGroups(List<CLSpot> allSpots)
        {
            // For each spot type, takes the stored custom groups of that type and adds one group
            // for spots listed in none of them. If any group results, it adds a total group first
            // and the groups after it.
            var retVal = new List<CLSpotGroup>();
            var spotTypes = GetAllSpotTypes();
            // All stored groups of the event are read once, outside the loop.
            var allSpotGroups = this.SpotGroupInterface.GetSpotGroupList(ApplicationFramework.CurrentEvent.EventId, null);
            foreach (var spotType in spotTypes)
            {
                var groupSpotIdList = new List<long>();
                List<CLSpot> spots;
                List<CLSpotGroup> spotGroups;
                // Common also takes Scan groups and Scan spots. Retyping the Scan groups to Common
                // changes the group objects returned by the group model.
                if (spotType == ScanSpotType.Common)
                {
                    spotGroups = allSpotGroups.Where(t => t.SpotType == ScanSpotType.Common || t.SpotType == ScanSpotType.Scan).ToList();
                    spots = allSpots.Where(t => t.SpotType == ScanSpotType.Common || t.SpotType == ScanSpotType.Scan).ToList();
                    spotGroups.ForEach(t =>
                    {
                        if (t.SpotType == ScanSpotType.Scan)
                        {
                            t.SpotType = ScanSpotType.Common;  //将扫描终端类型修改为签到终端(统一成签到终端来类型，便于统计)
                        }
                        groupSpotIdList.AddRange(t.SpotIdList);
                    });
                }
                else
                {
                    spots = allSpots.Where(t => t.SpotType == spotType).ToList();
                    spotGroups = allSpotGroups.Where(t => t.SpotType == spotType).ToList();
                    spotGroups.ForEach(t =>
                    {
                        groupSpotIdList.AddRange(t.SpotIdList);
                    });
                }
                //将用户绑定的扫码设备类型中查询出来的数据源中, 未出现在自定义分组中签到点的其他签到点归为"未分组"。
                var unGroupSpots = spots.Where(t => !groupSpotIdList.Contains(t.SpotId)).ToList(); //未分组的签到点列表
                // Ungrouped spots are taken from allSpots, which GetAllGroups has already stripped
                // of recycled spots, while the custom group lists are used exactly as stored.
                if (unGroupSpots.Any())
                {
                    spotGroups.Add(CreateUnCustomGroup(unGroupSpots.Select(t => t.SpotId).ToList(), spotType));  //创建一个未自定义分组的分组并加入分组列表
                }
                if (spotGroups.Any())
                {
                    // The custom total group is given UnCustomGroup as its group type, the same as
                    // the ungrouped group, and sits before the groups it sums.
                    var totalGroup = CreateTotalGroup(spotGroups, spotType, SpotGroupType.UnCustomGroup);
                    retVal.Add(totalGroup);
                    retVal.AddRange(spotGroups);
                }
            }
            return retVal;
        }

        /// <summary>
        /// 获取系统分组列表
        /// </summary>
        /// <param name="spots"></param>
        /// <returns></returns>
        private IList<CLSpotGroup> GetSystemGroups(List<CLSpot> spots)
        {
            // For each type, builds date groups and address groups with the BuildSpotDateGroups
            // and BuildSpotAddressGroups extensions. Each non-empty set is emitted as its total
            // group followed by its members, date groups before address groups.
            List<CLSpotGroup> retGroups = new List<CLSpotGroup>();
            var spotTypes = GetAllSpotTypes();
            foreach (var spotType in spotTypes)
            {
                //按签到点日期分组
                var groups = spots.BuildSpotDateGroups(spotType);

                //按签到点来源地分组
                var s_groups = spots.BuildSpotAddressGroups(spotType, true);

                //加入扫描终端的分组
                if (spotType == ScanSpotType.Common)
                {
                    // For Common, Scan spots are grouped on their own and then appended, so the
                    // Common totals cover both kinds of spot.
                    var scanSpotDateGroups = spots.BuildSpotDateGroups(ScanSpotType.Scan);
                    scanSpotDateGroups.ForEach(t =>
                    {
                        t.SpotType = ScanSpotType.Common;  //将扫描终端类型修改为签到终端(统一成签到终端来类型，便于统计)
                    });
                    groups.AddRange(scanSpotDateGroups);

                    var scanSpotAddressGroups = spots.BuildSpotAddressGroups(ScanSpotType.Scan, true);
                    scanSpotAddressGroups.ForEach(t =>
                    {
                        t.SpotType = ScanSpotType.Common;  //将扫描终端类型修改为签到终端(统一成签到终端来类型，便于统计)
                    });
                    s_groups.AddRange(scanSpotAddressGroups);
                }

                if (groups.Any())
                {
                    var tg = CreateTotalGroup(groups, spotType, SpotGroupType.DateGroup);
                    retGroups.Add(tg);
                    retGroups.AddRange(groups);
                }
                if (s_groups.Any())
                {
                    var tg = CreateTotalGroup(s_groups, spotType, SpotGroupType.AddressGroup);
                    retGroups.Add(tg);
                    retGroups.AddRange(s_groups);
                }
            }

            return retGroups;
        }

        /// <summary>
        /// 获取所有签到点分组
        /// </summary>
        /// <param name="allSpots"></param>
        /// <returns></returns>
        public IList<CLSpotGroup> GetAllGroups(IList<CLSpot> allSpots)
        {
            if (allSpots == null)
            {
                throw new ArgumentNullException("allSpots");
            }
            List<CLSpotGroup> retVal = new List<CLSpotGroup>();
            // Recycled spots are removed once here, so neither group builder sees them. System
            // groups come first in the result and custom groups after them.
            List<CLSpot> _noDeletedSpots = allSpots.Where(t => !t.IsRecycled).ToList();
            retVal.AddRange(GetSystemGroups(_noDeletedSpots));
            retVal.AddRange(GetCustomGroups(_noDeletedSpots));
            return retVal;
        }
        #endregion

        #region 获取签到明细表统计信息

        /// <summary>
        /// A single worker reused for every count, with its handlers attached in the constructor.
        /// </summary>
        private BackgroundWorker _getSignInCountWorker = new BackgroundWorker();

        /// <summary>
        /// Runs on a thread-pool thread. The result is the number of distinct UUId values among all
        /// records matching the filter, so records with UUIds a, a and b give 2. A null filter or a
        /// null record list leaves Result null.
        /// </summary>
        private void _getSignInCountWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            FilterCondition filter = e.Argument as FilterCondition;
            if (filter != null)
            {
                var logs = this.CurrentInterface.GetAllByFilter(filter);
                if (logs != null)
                {
                    e.Result = logs.GroupBy(t => t.UUId).Count();
                }
            }
        }

        /// <summary>
        /// The count is a boxed int and is read back as a long through its string form. Only a
        /// non-negative value updates the view.
        /// </summary>
        private void _getSignInCountWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                IScanLogView view = CurrentView as IScanLogView;
                long count;
                if (long.TryParse(e.Result.ToString(), out count) && count >= 0)
                {
                    view.SignInJoinCount = count;
                }
            }
        }

        /// <summary>
        /// BackgroundWorker.RunWorkerAsync throws while the worker is busy, so a request made
        /// during a running count is skipped rather than queued. The view then keeps the count of
        /// the earlier condition.
        /// </summary>
        public void RefreshSignInCount()
        {
            if (!this._getSignInCountWorker.IsBusy)
            {
                IScanLogView view = CurrentView as IScanLogView;
                this._getSignInCountWorker.RunWorkerAsync(view.CurrentCondition);
            }
        }
        #endregion

        #region 签到点明细查询
        /// <summary>
        ///  获取活动签到点未签到参会者的数量
        /// </summary>
        /// <returns></returns>
        public long GetSpotUnsignInJoinCount(long sid)
        {
            // Runs on the caller's thread, unlike the list refreshes below, which run as
            // background work.
            return this.CurrentInterface.GetSpotUnsignInJoinCount(sid);
        }

        public event EventHandler<RefreshSpotJoinsComplatedEventArgs> RefreshSpotUnsigninJoinsCompleted;

        /// <summary>
        /// 从云平台重新获取活动签到点未签到参会者列表
        /// </summary>
        /// <param name="spot"></param>
        public void RefreshSpotUnsignInJoins(CLSpot spot)
        {
            // The list is created before the work so that the Completed callback passes on the
            // same instance the work fills.
            List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
            WorkExecuter.Process(() =>
            {
                this.ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                joins.AddRange(this.EventJoinInterface.GetSpotUnsigninJoins(spot.EventId, spot.SpotId));
                this.ShowProgress(100, "", true);
            }).Completed(() =>
            {
                // The event args carry the spot so that listeners can tell which spot the list
                // belongs to.
                this.OnRefreshSpotUnsigninJoinsCompleted(new RefreshSpotJoinsComplatedEventArgs(spot, joins));
            }).Run();
        }

        /// <summary>
        /// Subclasses can override this to change how the event is raised. Without subscribers
        /// nothing happens.
        /// </summary>
        protected virtual void OnRefreshSpotUnsigninJoinsCompleted(RefreshSpotJoinsComplatedEventArgs args)
        {
            if (this.RefreshSpotUnsigninJoinsCompleted != null)
            {
                this.RefreshSpotUnsigninJoinsCompleted(this, args);
            }
        }

        /// <summary>
        ///  获取活动签到点应签到参会者的数量
        /// </summary>
        /// <returns></returns>
        public long GetSpotShouldSignInJoinCount(long sid)
        {
            // Runs on the caller's thread and returns the model's count for the given spot id.
            return this.CurrentInterface.GetSpotShouldSignInJoinCount(sid);
        }

        public event EventHandler<RefreshSpotJoinsComplatedEventArgs> RefreshSpotShouldSignInJoinsCompleted;

        /// <summary>
        /// 从云平台重新获取活动签到点应签到参会者列表
        /// </summary>
        /// <param name="spot"></param>
        public void RefreshSpotShouldSignInJoins(CLSpot spot)
        {
            // Follows the same pattern as RefreshSpotUnsignInJoins but queries the attendees
            // expected at the spot.
            List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
            WorkExecuter.Process(() =>
            {
                this.ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                joins.AddRange(this.EventJoinInterface.GetSpotShouldSignInJoins(spot.EventId, spot.SpotId));
                this.ShowProgress(100, "", true);
            }).Completed(() =>
            {
                this.OnRefreshSpotShouldSignInJoinsCompleted(new RefreshSpotJoinsComplatedEventArgs(spot, joins));
            }).Run();
        }

        protected virtual void OnRefreshSpotShouldSignInJoinsCompleted(RefreshSpotJoinsComplatedEventArgs args)
        {
            if (this.RefreshSpotShouldSignInJoinsCompleted != null)
            {
                this.RefreshSpotShouldSignInJoinsCompleted(this, args);
            }
        }

        public event EventHandler<RefreshSpotJoinsComplatedEventArgs> RefreshSpotSignInJoinsCompleted;

        /// <summary>
        /// Raises RefreshSpotSignInJoinsCompleted only when it has subscribers.
        /// </summary>
        protected virtual void OnRefreshSpotSignInJoinsCompleted(RefreshSpotJoinsComplatedEventArgs args)
        {
            if (this.RefreshSpotSignInJoinsCompleted != null)
            {
                this.RefreshSpotSignInJoinsCompleted(this, args);
            }
        }

        /// <summary>
        /// 从云平台重新获取活动签到点已签到参会者列表
        /// </summary>
        /// <param name="spot"></param>
        public void RefreshSpotSignInJoins(CLSpot spot)
        {
            // Follows the same pattern again, querying the attendees already signed in at the
            // spot, and reports through RefreshSpotSignInJoinsCompleted.
            List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
            WorkExecuter.Process(() =>
            {
                this.ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                joins.AddRange(this.EventJoinInterface.GetSpotSignInJoins(spot.EventId, spot.SpotId));
                this.ShowProgress(100, "", true);
            }).Completed(() =>
            {
                this.OnRefreshSpotSignInJoinsCompleted(new RefreshSpotJoinsComplatedEventArgs(spot, joins));
            }).Run();
        }
        #endregion

    }
}
