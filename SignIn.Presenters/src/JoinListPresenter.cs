/*
 * Presenter logic behind the attendee list: bulk delete, bulk field edits, export to files,
 * sign-in and payment status changes, binding of ID card numbers and tracking codes, room
 * predistribution results, quick chest-card printing, and background repairs of pinyin names and
 * gender. Most public operations run inside WorkExecuter.Process and report through ShowProgress.
 * Their Completed callbacks raise BatchEditSuccessed, BatchDeleteSuccessed or ApplicationFramework
 * notifications. When a caller passes no joins, the target set is rebuilt from the view's current
 * filter, either by GetAllJoinsForCurrentCondition or by an inline paging loop. Multi-join writes
 * are wrapped in EventDiffDataSynchronizerSuspender scopes, and everything works against
 * ApplicationFramework.CurrentEvent.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using static SignIn.Common.Regexs;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Entity.ChestCardDesign;
using SignIn.Entity.JoinListView;
using SignIn.Entity.Predistribution;
using SignIn.Framework;
using Constants = SignIn.Framework.Constants;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper;
using SignIn.Framework.Monitors;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer;
using SignIn.Presenters.DataSynchronizer.Scopes;
using SignIn.Presenters.FaceIdentify;
using SignIn.Presenters.Import.Validators;
using SignIn.Presenters.Print;
using SignIn.Presenters.Print.CardDesign;
using SignIn.ViewInterfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SignIn.Common.Enums.HYEnum;

using SR = SignIn.Framework.Resource.SR;

namespace SignIn.Presenters
{
    /// <summary>
    /// Casts CurrentView to IJoinListView and CurrentModel to IEventJoinModel throughout, so it
    /// expects a view and model of those kinds; any other model type makes those casts throw
    /// InvalidCastException.
    /// </summary>
    public class JoinListPresenter : SimpleJoinListViewPresenter
    {
        /// <summary>
        /// Raised after a bulk change. BatchEdit, UpdateJoinsSignInStatus and UpdateJoinsPayStatus
        /// raise it through the overridable OnBatchEditSuccessed. SavePredistributeResult,
        /// SaveValidateResult, ResetAllJoinsNamePinYin and GenerateGenderFromIdCardNo invoke it
        /// directly, so an override of OnBatchEditSuccessed only sees the first group.
        /// </summary>
        public event EventHandler BatchEditSuccessed;
        /// <summary>
        /// Raised from the Completed callback of Delete, after the delete, the resync, the face
        /// cleanup and the EventJoinsDeleted notification have run.
        /// </summary>
        public event EventHandler BatchDeleteSuccessed;

        public JoinListPresenter(IJoinListView view)
            : base(view)
        { }

        /// <summary>
        /// The one-element array always makes joins.Any() true in the list overload, so this
        /// overload never takes the branch that deletes every join under the current filter.
        /// </summary>
        public void Delete(CLEventUserJoin join)
        {
            Delete(new[] { join });
        }
        /// <summary>
        /// An empty or null list means every join matching the view's current condition, not a
        /// no-op. Inside the lock scope the order is BatchDelete, then SyncNewEventDatas to pick up
        /// the resulting diff, then face-library cleanup. The join-count and deleted-joins
        /// notifications are sent only after the scope is disposed.
        /// </summary>
        public void Delete(IList<CLEventUserJoin> joins)
        {
            WorkExecuter.Process(() =>
            {
                var deledJoins = new List<CLEventUserJoin>();
                ShowProgress(20, SR.GetResource("正在处理要修改的数据..."), true);
                if (joins == null || !joins.Any())
                {
                    // The paged load reports progress from 10 upward by at most 70 points; see
                    // GetAllJoinsForCurrentCondition for the arithmetic.
                    deledJoins.AddRange(GetAllJoinsForCurrentCondition(10, 70));
                }
                else
                {
                    deledJoins.AddRange(joins);
                }

                ShowProgress(60, SR.GetResource("正在获取数据同步锁..."), true);
                using (new EventDiffDataSynchronizerSuspender())
                {
                    ShowProgress(65, SR.GetResource("正在执行删除操作..."), true);
                    ((IEventJoinModel)this.CurrentModel).BatchDelete(deledJoins);

                    ShowProgress(85, SR.GetResource("正在刷新数据..."), true);
                    // SyncNewEventDatas may return null. Only a non-null result is tagged with
                    // FromOperation and broadcast as DiffDataSynchronizeCompleted, so listeners
                    // can see which operation triggered that sync.
                    var result = EventDiffDataSynchronizer.Default.SyncNewEventDatas(ApplicationFramework.CurrentEvent.EventId);
                    if (result != null)
                    {
                        result.FromOperation = SR.GetResource("手动_删除名单");
                        ApplicationFramework.Notify("DiffDataSynchronizeCompleted", new Framework.EventArgs.DataSynchronizeCompletedEventArgs(result));
                    }

                    // Face cleanup runs only when face recognition is enabled for the event, and
                    // only for joins whose FaceStatus is Success; all other joins are skipped
                    // silently.
                    if (ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
                    {
                        ShowProgress(65, SR.GetResource("正在删除人脸识别库中头像信息..."), true);
                        var index = 0;
                        foreach (var join in deledJoins)
                        {
                            index++;
                            // Spreads progress over 65 to 85. With 4 joins, index 1 gives 65 +
                            // 20/4 = 70, then 75, 80 and 85. An empty list never enters the loop,
                            // so the division by Count never sees zero.
                            var p = 65.0f + index * 20.0f / deledJoins.Count;
                            ShowProgress((int)p, SR.GetResource("正在删除人脸识别库中头像信息..."), true);
                            if (join.FaceStatus == FaceStatus.Success)
                            {
                                try
                                {
                                    var rs = JoinFaceProcesser.DeleteJoinPerson(join);
                                    // Any status other than None after the delete call is treated
                                    // as a failure and logged with FailedMessage, and the loop
                                    // goes on to the next join.
                                    if (rs.FaceStatus != FaceStatus.None)
                                    {
                                        Logger.Error(new Exception(rs.FailedMessage));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions are logged and swallowed, so one failing face
                                    // deletion neither stops the others nor undoes the database
                                    // delete. The inner exception is logged in place of the outer
                                    // one when it exists.
                                    if (ex.InnerException != null)
                                    {
                                        Logger.Error(ex.InnerException);
                                    }
                                    else
                                    {
                                        Logger.Error(ex);
                                    }
                                }
                            }
                        }
                    }
                }
                //Notify
                ShowProgress(99, SR.GetResource("正在通知删除结果..."), true);
                // EventJoinNumChanged carries plain EventArgs, while EventJoinsDeleted carries the
                // full deleted list, including joins resolved from the filter.
                ApplicationFramework.Notify("EventJoinNumChanged", new EventArgs());
                ApplicationFramework.Notify("EventJoinsDeleted", new Framework.EventArgs.EventJoinsDeletedEventArgs(deledJoins));

                ShowProgress(100, "", true);
            }).Completed(() =>
            {
                if (this.BatchDeleteSuccessed != null)
                {
                    this.BatchDeleteSuccessed(this, new EventArgs());
                }
            }, true).Run();
        }

        /// <summary>
        /// Sets one field to the same value on the given joins, or on every join under the current
        /// filter when the list is null or empty. A unique field with a non-blank value is checked
        /// first, and the exception thrown there leaves the lambda before the lock scope is
        /// entered. The Completed callback calls OnBatchEditSuccessed even when nothing was
        /// written.
        /// </summary>
        public void BatchEdit(IList<CLEventUserJoin> joins, CLEventUserJoinField field, string value)
        {
            WorkExecuter.Process(() =>
            {
                var service = (IEventJoinModel)this.CurrentModel;
                var modifiedJoins = new List<CLEventUserJoin>();
                ShowProgress(10, SR.GetResource("正在处理要修改的数据..."), true);
                if (joins == null || !joins.Any())
                {
                    modifiedJoins.AddRange(GetAllJoinsForCurrentCondition(10, 50));
                }
                else
                {
                    modifiedJoins.AddRange(joins);
                }

                // An empty resolved set skips the uniqueness check, the lock and the write
                // entirely.
                if (modifiedJoins.Any())
                {
                    CheckUniqueFieldHasRepeat(modifiedJoins, field, value);

                    ShowProgress(60, SR.GetResource("正在获取数据同步锁..."), true);
                    using (new EventDiffDataSynchronizerSuspender())
                    {
                        ShowProgress(65, SR.GetResource("正在执行修改操作..."), true);
                        // RealName is handled separately. Each join is copied through the
                        // CLEventUserJoin copy constructor, and the copy gets the new name and
                        // regenerated pinyin. The copies are saved with both the RealName field
                        // and FullPY, so the stored pinyin follows the name. The objects in
                        // modifiedJoins are not assigned the new value here.
                        if (field.FieldName == "RealName")
                        {
                            List<CLEventUserJoin> rs = new List<CLEventUserJoin>();
                            foreach (var j in modifiedJoins)
                            {
                                var newJoin = new CLEventUserJoin(j);
                                newJoin.RealName = value;
                                newJoin.SetRealNamePinYin();
                                rs.Add(newJoin);
                            }
                            // Indexing [0] cannot fail because this block runs only for a
                            // non-empty list. Every join in the batch is written under that first
                            // join's EventId.
                            service.BatchEditJoinsByFields(modifiedJoins[0].EventId, rs, new[] { field, new CLEventUserJoinField() { FieldName = "FullPY" } }, true);
                        }
                        else
                        {
                            // Every other field goes through BatchEdit with the original join
                            // objects, the field and the raw string value.
                            service.BatchEdit(modifiedJoins, field, value);
                        }
                    }

                    ShowProgress(100, "", true);
                }
            }).Completed(() =>
            {
                OnBatchEditSuccessed(new EventArgs());
            }, true).Run();
        }

        /// <summary>
        /// Loads every join matching the view's CurrentCondition. When the view already holds
        /// exactly Total rows, they are reused without a query. Otherwise it reads one-based pages
        /// of Builtin.DefaultReadLocalDataPageSize and reports progress after each page, rising
        /// from startProgress to startProgress + maxProgress.
        /// </summary>
        private IList<CLEventUserJoin> GetAllJoinsForCurrentCondition(int startProgress, int maxProgress)
        {
            var service = (IEventJoinModel)this.CurrentModel;
            List<CLEventUserJoin> handelJoins = new List<CLEventUserJoin>();

            var view = (IJoinListView)this.CurrentView;
            FilterCondition condition = view.CurrentCondition;
            int total = (int)view.Total;

            if (view.Entites != null && view.Entites.Count == total)
            {
                handelJoins.AddRange(view.Entites);
            }
            else
            {
                // Ceiling division. With a page size of 1000 and a total of 2501, 2501 / 1000 = 2
                // and the remainder 501 adds 1, giving 3 pages. A total of 0 gives 0 pages and an
                // empty result.
                var pageCount = total / Builtin.DefaultReadLocalDataPageSize + (total % Builtin.DefaultReadLocalDataPageSize > 0 ? 1 : 0);
                for (int i = 0; i < pageCount; i++)
                {
                    var pageIndex = i + 1;
                    var result = service.GetPagerByFilter(condition, pageIndex, Builtin.DefaultReadLocalDataPageSize);
                    // A null or empty page is skipped, but the loop still runs to pageCount, so a
                    // result set that shrank meanwhile just yields fewer rows.
                    if (result != null && result.Data != null && result.Data.Any())
                    {
                        handelJoins.AddRange(result.Data);
                    }

                    // Uses integer arithmetic. With startProgress 10, maxProgress 70 and 3 pages,
                    // the reports are 10 + 70/3 = 33, 10 + 140/3 = 56 and 10 + 70 = 80. This calls
                    // CurrentView.ShowProgress directly, not the presenter's ShowProgress.
                    CurrentView.ShowProgress(startProgress + (pageIndex * maxProgress / pageCount), string.Format(SR.GetResource("已成功查询{0}条数据..."), handelJoins.Count), true);
                }
            }
            return handelJoins;
        }

        //检测Unique字段是否有重复
        protected void CheckUniqueFieldHasRepeat(IList<CLEventUserJoin> newJoins, CLEventUserJoinField field, string value)
        {
            // Runs only for a unique field with a non-blank value; blank values are never checked.
            // More than one target join is rejected outright, since they would all receive the
            // same value. For one join it reads the first 10 joins of the current event whose
            // field equals the value. It fails if any of them has another uuid, so re-saving a
            // join's own value passes. The failure is a SignInBaseException naming the field's
            // DisplayName.
            if (field.IsUnique && !string.IsNullOrWhiteSpace(value))
            {
                ShowProgress(50, SR.GetResource("正在检测数据不可重复..."), true);
                bool hasRepeated = false;
                if (newJoins.Count > 1)
                {
                    hasRepeated = true;
                }
                else
                {
                    var service = (IEventJoinModel)this.CurrentModel;
                    // The value match goes in as a sub-condition of the EventId condition, both
                    // combined with And. SubFilterConditions gets a fresh list before the Add.
                    var condition = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId, FilterCompareType.Equal, FilterLogicType.And, false);
                    condition.SubFilterConditions = new List<FilterCondition>();
                    condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition(field.FieldName, value, FilterCompareType.Equal, FilterLogicType.And, false));
                    hasRepeated = service.GetPagerByFilter(condition, 1, 10).Data.Any(t => t.uuid != newJoins[0].uuid);
                }
                if (hasRepeated)
                {
                    throw new SignInBaseException(string.Format(SR.GetResource("字段[{0}]数据不允许重复"), field.DisplayName), null);
                }
            }
        }

        /// <summary>
        /// Overridable hook that raises BatchEditSuccessed. Only some batch operations route
        /// through it; see the event.
        /// </summary>
        protected virtual void OnBatchEditSuccessed(EventArgs e)
        {
            if (BatchEditSuccessed != null)
            {
                BatchEditSuccessed(this, e);
            }
        }

        //导出
        public void DoExport(string fileName, IList<CLEventUserJoin> joins = null)
        {
            // Writes the given joins, or all joins under the current filter, to fileName through
            // ExportHelper.ExportJoinsToFile. The columns are the view's current columns plus the
            // extra columns added below. Large filtered sets are split across numbered files, and
            // the view's ExportSuccessed is called from Completed.
            WorkExecuter.Process(() =>
            {
                var fileIndex = 0;
                var handelJoins = new List<CLEventUserJoin>();
                // ToList builds a separate list, so the columns appended below change only this
                // export and not the view's field list.
                List<CLEventUserJoinField> handelFields = ((IJoinListView)this.CurrentView).GetCurrentFields().ToList();
                // Ticket columns are appended only when the event shows ticket info and the field
                // authorizer allows them. A column is added only if no column with that FieldName
                // is already present, so none is exported twice.
                if (ApplicationFramework.CurrentEvent.NeedShowTickectInfo())
                {
                    //添加报名通道导出
                    if (ApplicationFramework.EventFieldAuthorizer.FieldCanShow(CLEventUserJoinField.JoinCateNameField))
                    {
                        if (handelFields.Count(t => t.FieldName == "JoinCateName") <= 0)
                        {
                            handelFields.Add(new CLEventUserJoinField() { FieldName = "JoinCateName", DisplayName = SR.GetResource("报名通道") });
                        }
                    }
                    //添加票种导出
                    if (ApplicationFramework.EventFieldAuthorizer.FieldCanShow(CLEventUserJoinField.TicketTitleField))
                    {
                        if (handelFields.Count(t => t.FieldName == "TicketTitle") <= 0)
                        {
                            handelFields.Add(new CLEventUserJoinField() { FieldName = "TicketTitle", DisplayName = SR.GetResource("票种") });
                        }
                    }
                }
                //添加渠道信息
                if (ApplicationFramework.CurrentEvent.NeedShowMarketChannelsInfo())
                {
                    // Channel name and channel id are appended the same way, each only when no
                    // column with its FieldName already exists.
                    if (handelFields.All(t => t.FieldName != CLEventUserJoinField.ChannelNameField.FieldName))
                    {
                        handelFields.Add(CLEventUserJoinField.ChannelNameField);
                    }
                    if (handelFields.All(t => t.FieldName != CLEventUserJoinField.ChannelIdField.FieldName))
                    {
                        handelFields.Add(CLEventUserJoinField.ChannelIdField);
                    }                   
                }

                // Explicit joins win. Otherwise the view's in-memory rows are used when they are
                // the complete result, with Entites.Count equal to Total. Only when neither
                // applies is the model paged.
                if (joins != null && joins.Any())
                {
                    handelJoins.AddRange(joins);
                }
                else
                {
                    var view = (IJoinListView)this.CurrentView;
                    if (view.Entites != null && view.Entites.Count == view.Total)
                    {
                        handelJoins.AddRange(view.Entites);
                    }
                    else
                    {
                        FilterCondition condition = view.CurrentCondition;
                        ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                        var dataTotal = (double)0;
                        var pageIndex = 0;
                        var totalCounted = 0;
                        // Reads one-based pages until a page is null, has null data, or is shorter
                        // than a full page. That check comes before the split check, so the last
                        // short page always stays in the buffer for the final file. Progress stays
                        // at 0, and only the message carries the running count, totalCounted plus
                        // the buffered rows.
                        while (true)
                        {
                            pageIndex++;
                            var p = this.CurrentModel.GetPagerByFilter(condition, pageIndex, Builtin.DefaultReadLocalDataPageSize);
                            if (p != null)
                            {
                                dataTotal = p.Total;
                                if (p.Data != null)
                                {
                                    handelJoins.AddRange(p.Data);
                                }
                            }

                            var counted = totalCounted + handelJoins.Count;
                            ShowProgress(0, string.Format(SR.GetResource("成功查询到{0}条数据..."), counted), true);
                            if (p == null || p.Data == null || p.Data.Count < Builtin.DefaultReadLocalDataPageSize)
                            {
                                break;
                            }

                            // Splitting applies only when the reported total exceeds 100000, and
                            // then the buffer is flushed to a numbered file once it holds 60000
                            // rows. With 150000 matching rows, the buffer is written as name(1)
                            // and name(2) at about 60000 rows each, and the remainder goes to
                            // name(3) below. dataTotal is taken from the latest page's Total.
                            if (dataTotal > 100000)
                            {
                                if (handelJoins.Count >= 60000)
                                {
                                    ShowProgress(0, SR.GetResource("正在生成文件..."), true);
                                    fileIndex++;
                                    ExportHelper.ExportJoinsToFile(GetSafeFileName(fileName, fileIndex), handelJoins, handelFields, true, true);
                                    totalCounted += handelJoins.Count;
                                    handelJoins.Clear();
                                }
                            }
                        }
                    }
                }

                ShowProgress(0, SR.GetResource("正在生成文件..."), true);
                // If no part file was written, fileIndex stays 0 and the output keeps the exact
                // fileName. Otherwise the remainder takes the number after the last part.
                if (fileIndex > 0)
                {
                    fileIndex++;
                }

                // This final write runs even when handelJoins is empty, for example when the
                // filter matches nothing.
                ExportHelper.ExportJoinsToFile(GetSafeFileName(fileName, fileIndex), handelJoins, handelFields, true, true);
                ShowProgress(100, "", true);
            })
            .Completed(() =>
            {
                ((IJoinListView)this.CurrentView).ExportSuccessed();
            }, true)
            .Run();
        }

        //导出
        public void DoNewExport(string fileName, IList<CLEventUserJoin> joins = null, List<CLEventUserJoinField> fields = null)
        {
            // Follows the same selection and splitting flow as DoExport, with caller-chosen
            // columns and without the added ticket and channel columns. ExportJoinsToFile receives
            // false for both of its flags here instead of true.
            WorkExecuter.Process(() =>
            {
                var fileIndex = 0;
                var exportJoins = new List<CLEventUserJoin>();
                // Assigning to fields replaces the captured parameter, so the fallback to the
                // view's current columns applies to every later use in this lambda.
                if (fields == null || fields.Count == 0)
                {
                    fields = ((IJoinListView)this.CurrentView).GetCurrentFields().ToList();
                }
                if (joins != null && joins.Any())
                {
                    exportJoins.AddRange(joins);
                }
                else
                {
                    var view = (IJoinListView)this.CurrentView;
                    if (view.Entites != null && view.Entites.Count == view.Total)
                    {
                        exportJoins.AddRange(view.Entites);
                    }
                    else
                    {
                        FilterCondition condition = view.CurrentCondition;
                        ShowProgress(0, SR.GetResource("正在查询数据..."), true);
                        var dataTotal = (double)0;
                        var pageIndex = 0;
                        var totalCounted = 0;
                        while (true)
                        {
                            pageIndex++;
                            var p = this.CurrentModel.GetPagerByFilter(condition, pageIndex, Builtin.DefaultReadLocalDataPageSize);
                            if (p != null)
                            {
                                dataTotal = p.Total;
                                if (p.Data != null)
                                {
                                    exportJoins.AddRange(p.Data);
                                }
                            }

                            var counted = totalCounted + exportJoins.Count;
                            ShowProgress(0, string.Format(SR.GetResource("成功查询到{0}条数据..."), counted), true);
                            if (p == null || p.Data == null || p.Data.Count < Builtin.DefaultReadLocalDataPageSize)
                            {
                                break;
                            }

                            // Same split rule as DoExport: with more than 100000 rows in total,
                            // every 60000 buffered rows are flushed to a numbered file.
                            if (dataTotal > 100000)
                            {
                                if (exportJoins.Count >= 60000)
                                {
                                    ShowProgress(0, SR.GetResource("正在生成文件..."), true);
                                    fileIndex++;
                                    ExportHelper.ExportJoinsToFile(GetSafeFileName(fileName, fileIndex), exportJoins, fields, false, false);
                                    totalCounted += exportJoins.Count;
                                    exportJoins.Clear();
                                }
                            }
                        }
                    }
                }

                ShowProgress(0, SR.GetResource("正在生成文件..."), true);
                if (fileIndex > 0)
                {
                    fileIndex++;
                }                

                ExportHelper.ExportJoinsToFile(GetSafeFileName(fileName, fileIndex), exportJoins, fields, false, false);
                ShowProgress(100, "", true);
            })
            .Completed(() =>
            {
                ((IJoinListView)this.CurrentView).ExportSuccessed();
            }, true)
            .Run();
        }

        /// <summary>
        /// Returns fileName unchanged for an index of 0 or less. Otherwise it inserts the index in
        /// parentheses before the extension, in the same directory; for example, reports\list.xlsx
        /// with index 2 becomes reports\list(2).xlsx.
        /// </summary>
        private string GetSafeFileName(string fileName, int fileIndex)
        {
            if (fileIndex <= 0)
            {
                return fileName;
            }
            var directoryName = Path.GetDirectoryName(fileName);
            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName);
            var fileExentension = Path.GetExtension(fileName);
            return Path.Combine(directoryName, string.Format("{0}({1}){2}", fileNameWithoutExtension, fileIndex, fileExentension));
        }

        /// <summary>
        /// Counts joins of the current event. A positive cateId adds a JoinCateId sub-condition,
        /// while 0 or a negative value counts all categories. Only KeyName and Value are set on
        /// each condition, so comparison and logic types keep FilterCondition's defaults.
        /// </summary>
        public long GetAllCount(long cateId = 0)
        {
            var filter = new FilterCondition()
            {
                KeyName = "EventId",
                Value = ApplicationFramework.CurrentEvent.EventId
            };
            if (cateId > 0)
            {
                filter.SubFilterConditions.Add(new FilterCondition()
                    {
                        KeyName = "JoinCateId",
                        Value = cateId
                    });
            }
            return CurrentModel.GetListCountByFilter(filter);
        }

        /// <summary>
        /// Counts the rows for the view's current condition without loading them.
        /// </summary>
        public long GetSearchCount()
        {
            var filter = ((IJoinListView)this.CurrentView).CurrentCondition;
            return CurrentModel.GetListCountByFilter(filter);
        }

        /// <summary>
        /// Uses the same filter as GetAllCount, read as a single page of size int.MaxValue so all
        /// matching rows come back at once. A null pager or null Data yields an empty list.
        /// </summary>
        public List<CLEventUserJoin> GetAllJoins(long cateId = 0)
        {
            var filter = new FilterCondition()
            {
                KeyName = "EventId",
                Value = ApplicationFramework.CurrentEvent.EventId
            };
            if (cateId > 0)
            {
                filter.SubFilterConditions.Add(new FilterCondition()
                {
                    KeyName = "JoinCateId",
                    Value = cateId
                });
            }

            var rs = new List<CLEventUserJoin>();
            var p = CurrentModel.GetPagerByFilter(filter, 1, int.MaxValue);
            if (p?.Data != null)
            {
                rs.AddRange(p.Data);
            }
            return rs;
        }

        //刷新报名人数
        public void RefreshEventJoins()
        {
            // The synchronization runs as background work, and EventJoinNumChanged is sent from
            // Completed so listeners re-read the join count after new data arrived.
            WorkExecuter.Process(DoRefreshEventJoins)
                  .Completed(() =>
                  {
                      ApplicationFramework.Notify("EventJoinNumChanged", new EventArgs());
                  }, true)
                  .Run();
        }

        /// <summary>
        /// Synchronizes the current event's data and uploads images of downloaded joins.
        /// ResetAllJoinsNamePinYin and GenerateGenderFromIdCardNo call it synchronously inside
        /// their own work. An exception here therefore ends that work after its server writes have
        /// already been sent.
        /// </summary>
        protected virtual void DoRefreshEventJoins()
        {
            // LAN clients skip the network check. Any other client throws when the network monitor
            // reports no extranet.
            if (!ApplicationFramework.CurrentParameter.IsLanClient && !NetworkStatusMonitor.DefaultMonitor.HasExtranet)
            {
                throw new SignInBaseException(SR.GetResource("网络连接异常，请先检查网络！"), null);
            }
            var eventId = ApplicationFramework.CurrentEvent.EventId;
            DataSyncResult result;
            // The framework-wide EventDataSynchronizer is used when set. Otherwise
            // NewEventDataSynchronizer.Default is used, which also receives the current view.
            if (ApplicationFramework.EventDataSynchronizer != null)
            {
                result = ApplicationFramework.EventDataSynchronizer.SynchronizeEventData(eventId, true);
            }
            else
            {
                result = NewEventDataSynchronizer.Default.SynchronizeEventData(eventId, this.CurrentView, true);
            }
            if (result != null)
            {
                if (result.DownloadResult != null)
                {
                    if (result.DownloadResult.Joins != null && result.DownloadResult.Joins.Any())
                    {
                        //批量上传图片
                        AddOrUpdateEventJoinPresenter p = new AddOrUpdateEventJoinPresenter(null);
                        // A presenter with a null view is built only to reuse UploadJoinImages on
                        // the joins that came back in the download result.
                        p.UploadJoinImages(result.DownloadResult.Joins);
                    }
                }
            }
        }

        //根据UUId获取Join
        public CLEventUserJoin GetJoinByUuid(string uuid)
        {
            // Passes true as the second argument, while BindIdCardNo and BindTrackCode pass false
            // for the same lookup.
            return ((IEventJoinModel)this.CurrentModel).GetEventJoinByUuid(uuid, true);
        }

        //释放跟踪码
        public void ReleaseTrackCode(CLEventUserJoin join)
        {
            // Clears the tracking code on the caller's own instance, flags it for upload and saves
            // it. SingleEventJoinChanged then carries that same instance. Unlike BindTrackCode,
            // this takes no join lock and does not reload the join.
            WorkExecuter.Process(() =>
            {
                join.TrackingCode = "";
                join.NeedUpload = true;
                this.CurrentModel.AddOrUpdate(join);
            })
            .Completed(() =>
            {
                ApplicationFramework.Notify("SingleEventJoinChanged", new Framework.EventArgs.AddOrUpdateSuccessedEventArgs(join));
            }, true)
            .Run();
        }

        /// <summary>
        /// Same flow as ReleaseTrackCode for IdCardNo: the caller's object is changed, saved with
        /// NeedUpload set, and broadcast as SingleEventJoinChanged.
        /// </summary>
        public void ReleaseIdCardNo(CLEventUserJoin join)
        {
            WorkExecuter.Process(() =>
            {
                join.IdCardNo = "";
                join.NeedUpload = true;
                this.CurrentModel.AddOrUpdate(join);
            })
            .Completed(() =>
            {
                ApplicationFramework.Notify("SingleEventJoinChanged", new Framework.EventArgs.AddOrUpdateSuccessedEventArgs(join));
            }, true)
            .Run();
        }

        //绑定身份证号
        public CLEventUserJoin BindIdCardNo(string uuid, string value)
        {
            // Runs synchronously under SingleJoinTryLockScope for this uuid. In auto mode a new
            // EventJoinModel is used instead of the presenter's model. The join is reloaded by
            // uuid, and if none is found an exception is thrown. An unchanged value writes
            // nothing. The reloaded join is returned whether or not it changed.
            using (new SingleJoinTryLockScope(uuid, SR.GetResource("批量匹卡")))
            {
                IEventJoinModel service = ApplicationFramework.CurrentParameter.IsAuto ? new EventJoinModel() : (IEventJoinModel)this.CurrentModel;
                var join = service.GetEventJoinByUuid(uuid, false);
                if (join == null)
                {
                    throw new SignInBaseException(SR.GetResource("未找到参会者，请检查当前参会者是否已经被删除！"), null);
                }
                if (join.IdCardNo != value)
                {
                    // Excluding the same uuid keeps the lookup from matching the join against its
                    // own stored number. A hit throws an exception naming the other join's
                    // RealName.
                    var other = service.GetEventJoinsByIdCardNo(join.EventId, value).FirstOrDefault(t => t.uuid != uuid);
                    if (other != null)
                    {
                        throw new SignInBaseException(string.Format(SR.GetResource("身份证号与系统中[{0}]的身份证号重复！"), other.RealName), null);
                    }

                    join.IdCardNo = value;
                    join.NeedUpload = true;
                    service.AddOrUpdate(join);
                }
                return join;
            }
        }


        //绑定跟踪码
        public CLEventUserJoin BindTrackCode(string uuid, string value)
        {
            // Mirrors BindIdCardNo for TrackingCode: the same lock, the same auto-mode model
            // choice and reload, skip-if-equal, and a duplicate check across the event by tracking
            // code.
            using (new SingleJoinTryLockScope(uuid, SR.GetResource("批量匹卡")))
            {
                IEventJoinModel service = ApplicationFramework.CurrentParameter.IsAuto ? new EventJoinModel() : (IEventJoinModel)this.CurrentModel;
                var join = service.GetEventJoinByUuid(uuid, false);
                if (join == null)
                {
                    throw new SignInBaseException(SR.GetResource("未找到参会者，请检查当前参会者是否已经被删除！"), null);
                }
                if (join.TrackingCode != value)
                {
                    var other = service.GetEventJoinByTrackingCode(join.EventId, value).FirstOrDefault(t => t.uuid != uuid);
                    if (other != null)
                    {
                        throw new SignInBaseException(string.Format(SR.GetResource("跟踪码与系统中[{0}]的跟踪码重复！"), other.RealName), null);
                    }

                    join.TrackingCode = value;
                    join.NeedUpload = true;
                    service.AddOrUpdate(join);
                }
                return join;
            }
        }

        // 获取Event的需要匹卡的人      
        public IList<CLEventUserJoin> GetNeedBindTrackCodeJoins(FilterCondition condition = null)
        {
            // Builds an EventId-equal condition with a sub-condition requiring an empty
            // TrackingCode, then appends the caller's condition as one more sub-condition. All
            // matches come back unpaged through GetAllByFilter.
            var filter = FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId, FilterCompareType.Equal, FilterLogicType.And, false);
            var filter2 = FilterCondition.CreateFilterCondition("TrackingCode", "");
            filter.SubFilterConditions.Add(filter2);
            if (condition != null)
            {
                filter.SubFilterConditions.Add(condition);
            }
            return CurrentModel.GetAllByFilter(filter);
        }

        public void LoadEventNeedBindTrackCodeJoins()
        {
            List<CLEventUserJoin> joins = new List<CLEventUserJoin>();
            // The list is filled inside the background work and read in Completed.
            // StartMatchJoinsCard is called only when at least one join has an empty tracking
            // code.
            WorkExecuter.Process(() =>
            {
                ShowProgress(30, SR.GetResource("正在加载需要匹卡的来宾数据..."), true);
                joins.AddRange(GetNeedBindTrackCodeJoins(null));
                ShowProgress(100, "", true);
            })
            .Completed(() =>
            {
                if (joins.Any())
                {
                    ((IJoinListView)this.CurrentView).StartMatchJoinsCard(joins);
                }
            }, true)
            .Run();
        }

        //获取当前分房规则
        public DistributionRule GetEventDistributionRule()
        {
            // Resolves IDistributionRuleModel through BusinessInterfaceVisitor instead of the
            // presenter's model, and returns the current event's rule as that service gives it.
            var service = BusinessInterfaceVisitor.GetInterface<IDistributionRuleModel>();
            return service.GetEventCurrentRule(ApplicationFramework.CurrentEvent.EventId);
        }

        //保存分房结果
        public void SavePredistributeResult(CLEventUserJoinField roomNoField, IDictionary<CLEventUserJoin, string> joinRoomNos, IDictionary<CLEventUserJoin, string> joinPredistrbuteHotels)
        {
            // Turns the room-number and hotel dictionaries into sparse update records holding only
            // JoinId, uuid, NeedUpload and the changed values. These are saved in 500-row batches
            // with the room-number, PredistributeHotel and PredistributePartnerNames fields. The
            // event's joins are then reloaded through RefreshEventJoins on the model, and
            // BatchEditSuccessed is raised directly in Completed.
            WorkExecuter.Process(() =>
            {
                ShowProgress(10, SR.GetResource("正在修改数据..."), true);
                var service = (IEventJoinModel)this.CurrentModel;
                List<CLEventUserJoin> modifiedJoins = new List<CLEventUserJoin>();
                foreach (var item in joinRoomNos)
                {
                    var x = item;
                    //设置房间号信息
                    var modifiedJoin = new CLEventUserJoin()
                    {
                        JoinId = x.Key.JoinId,
                        uuid = x.Key.uuid,
                        NeedUpload = true
                    };
                    modifiedJoin.SetVirtualRoomNo(x.Value);
                    //设置同房人姓名
                    var names = joinRoomNos.Where(t => t.Value == x.Value && t.Key.uuid != x.Key.uuid).Select(t => t.Key.RealName).ToArray();
                    if (names.Any())
                    {
                        modifiedJoin.PredistributePartnerNames = string.Join(",", names);
                    }
                    modifiedJoins.Add(modifiedJoin);
                }

                //该分酒店结果
                if (joinPredistrbuteHotels != null && joinPredistrbuteHotels.Any())
                {
                    // Hotels are merged by uuid. A join that already has a room record gets
                    // PredistributeHotel set on that record, and only a join without one gets a
                    // new sparse record, so no second record is made for a uuid already listed.
                    foreach (var item in joinPredistrbuteHotels)
                    {
                        var modifiedJoin = modifiedJoins.FirstOrDefault(t => t.uuid == item.Key.uuid);
                        if (modifiedJoin != null)
                        {
                            modifiedJoin.PredistributeHotel = item.Value;
                        }
                        else
                        {
                            modifiedJoin = new CLEventUserJoin()
                            {
                                JoinId = item.Key.JoinId,
                                uuid = item.Key.uuid,
                                NeedUpload = true,
                                PredistributeHotel = item.Value
                            };
                            modifiedJoins.Add(modifiedJoin);
                        }
                    }
                }
                ShowProgress(65, SR.GetResource("正在上传结果到服务器..."), true);
                // The room field is the caller's; the other two fields are described inline as
                // Text fields.
                var fields = new[] { roomNoField, new CLEventUserJoinField() { FieldName = "PredistributeHotel", FieldType = EventCustomFieldType.Text }, new CLEventUserJoinField() { FieldName = "PredistributePartnerNames", FieldType = EventCustomFieldType.Text } };
                BatchSaveDistributeResult(modifiedJoins, fields);

                ShowProgress(85, SR.GetResource("正在下载新数据..."), true);
                //刷新Event参会人员数据
                service.RefreshEventJoins(ApplicationFramework.CurrentEvent.EventId);

                ShowProgress(100, "", true);
            }).Completed(() =>
            {
                if (this.BatchEditSuccessed != null)
                {
                    this.BatchEditSuccessed(this, new EventArgs());
                }
            }, true).Run();
        }

        /// <summary>
        /// Splits joins into chunks of 500 and sends each chunk through BatchEditJoinsByFields
        /// under one suspender scope. With 1201 joins, 1201 / 500 = 2 and the remainder 201 adds 1,
        /// giving 3 calls with 500, 500 and 201 rows. An empty list makes no calls.
        /// </summary>
        private void BatchSaveDistributeResult(IList<CLEventUserJoin> joins, IList<CLEventUserJoinField> fields)
        {
            int pageCount = joins.Count / 500 + (joins.Count % 500 > 0 ? 1 : 0);
            var service = (IEventJoinModel)this.CurrentModel;
            var eventId = ApplicationFramework.CurrentEvent.EventId;
            using (new EventDiffDataSynchronizerSuspender())
            {
                for (var i = 0; i < pageCount; i++)
                {
                    ShowProgress(75, string.Format(SR.GetResource("正在上传{0}-{1}条数据..."), i * 500, (i + 1) * 500), true);
                    var items = joins.Skip(500 * i).Take(500).ToList();
                    service.BatchEditJoinsByFields(eventId, items, fields, false);
                }
            }
        }
        //保存验证结果
        public void SaveValidateResult(CLEventUserJoinField field, IDictionary<CLEventUserJoin, object> result)
        {
            // When field is null or result is null or empty, nothing runs, not even
            // BatchEditSuccessed. Otherwise each join is updated in place with its validated
            // value, flagged for upload, and saved one at a time through AddOrUpdate.
            if (field != null && result != null && result.Any())
            {
                WorkExecuter.Process(() =>
                    {
                        var service = (IEventJoinModel)this.CurrentModel;
                        int handledCount = 0;
                        foreach (var item in result)
                        {
                            handledCount++;
                            item.Key.SetEventJoinFieldValue(field, item.Value);
                            item.Key.NeedUpload = true;
                            // Shows the percentage of items handled so far; with 4 items the bar
                            // reads 25, 50, 75 and 100.
                            ShowProgress((int)((double)handledCount / result.Count * 100), string.Format(SR.GetResource("正在处理[{0}]的[{1}]数据..."), item.Key.RealName, field.DisplayName), true);
                            service.AddOrUpdate(item.Key);
                        }
                    })
                    .Completed(() =>
                    {
                        if (this.BatchEditSuccessed != null)
                        {
                            this.BatchEditSuccessed(this, new EventArgs());
                        }
                    }, true)
                    .Run();
            }
        }

        //获取超票超额检测结果
        public UserChargeCheckResult GetChargeCheckResult(long eventId, CheckUserChargeType checkType)
        {
            // Delegates to IUserChargeCheckResultModel from BusinessInterfaceVisitor with the
            // caller's eventId and check type, not the current event's.
            var service = BusinessInterfaceVisitor.GetInterface<IUserChargeCheckResultModel>();
            return service.GetChargeCheckResult(eventId, checkType);
        }


        //得到全部参会人员信息
        public IList<CLEventUserJoin> GetCurrentEventAllJoins()
        {
            // Returns an empty list when no event is current instead of dereferencing a null
            // event.
            if (ApplicationFramework.CurrentEvent != null)
            {
                var service = (IEventJoinModel)this.CurrentModel;
                return service.GetEventAllJoins(ApplicationFramework.CurrentEvent.EventId);
            }
            return new List<CLEventUserJoin>();
        }


        //快捷打印
        public void QuickPrintCard(ChestCardDesign design, IList<CLEventUserJoin> joins = null, bool isPrintUnpaidJoin = false)
        {
            // A null joins becomes an empty list, and an empty list means printing every join
            // under the current filter. The chosen set is saved as a print group, and the print
            // task is started through the view's UiInvoke. No Completed callback is registered.
            joins = joins ?? new List<CLEventUserJoin>();
            WorkExecuter.Process(() =>
            {
                var handelJoins = new List<CLEventUserJoin>();

                ShowProgress(10, SR.GetResource("正在处理要打印的数据..."), true);
                if (joins == null || !joins.Any())
                {
                    handelJoins.AddRange(GetAllJoinsForCurrentCondition(10, 70));
                }
                else
                {
                    handelJoins.AddRange(joins);
                }

                ShowProgress(80, SR.GetResource("正在生成打印任务..."), true);
                // With IsAllowSyncServerData the group is saved through the service from
                // BusinessInterfaceVisitor; otherwise a local PrintGroupModel is created.
                IPrintGroupModel service = ApplicationFramework.CurrentParameter.IsAllowSyncServerData ? BusinessInterfaceVisitor.GetInterface<IPrintGroupModel>() : new PrintGroupModel();
                if (!isPrintUnpaidJoin)
                {
                    // Unless isPrintUnpaidJoin is true, only IsPaid joins are kept. This filter
                    // runs after loading, so AllCount and the user list cover only joins that pass
                    // it. If none pass, an empty group is still saved and started.
                    handelJoins = handelJoins.Where(t => t.IsPaid).ToList();
                }
                var group = CreateQuickPrintGroup(design, handelJoins);
                service.AddOrUpdate(group);

                ShowProgress(90, SR.GetResource("正在开启打印任务..."), true);
                this.CurrentView.UiInvoke.Invoke(() =>
                {
                    PrintTaskManager.Instance.StartPrintNewTaskGroup(
                              group, ApplicationFramework.CurrentUser.UserName, Constants.PrintTypes.QuickPrint, Constants.PrintTypeRemarks.QuickPrint);
                });

                CurrentView.ShowProgress(100, "", true);
            }).Run();
        }

        /// <summary>
        /// Builds the group already marked Completed and flagged for upload, named with a prefix
        /// plus the local time to the millisecond. One CLPrintUser set to Locked is added per join.
        /// Each user is created with group.UUId as it stands after the object initializer, so the
        /// group must already have its UUId by then.
        /// </summary>
        private CLPrintGroup CreateQuickPrintGroup(ChestCardDesign design, IList<CLEventUserJoin> joins)
        {
            //创建打印任务组
            var group = new CLPrintGroup()
            {
                Name = SR.GetResource("快捷打印_") + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                EventId = design.EventId,
                AutoSignInChecked = false,
                PrintStatu = (int)PrintCardStatus.Completed,
                SearchCondition = null,
                UserList = new List<CLPrintUser>(),
                AllCount = joins.Count,
                ChestCardDesign = design
            };
            group.NeedUpload = true;

            foreach (var join in joins)
            {
                var user = CLPrintUser.CreateNewFromEventJoin(join, group.UUId);
                user.PrintStatus = (int)PrintTaskUserStatus.Locked;
                group.UserList.Add(user);
            }
            return group;
        }

        //获取10条参会人员数据
        public IList<CLEventUserJoin> GetTop10JoinsByName(string name)
        {
            // A null or empty name returns the first 10 joins of the current event by filter.
            // Otherwise page 1 of size 10 of the name search is returned. A null result becomes an
            // empty list.
            var service = (IEventJoinModel)this.CurrentModel;
            PagerDto<CLEventUserJoin> result;
            if (!string.IsNullOrEmpty(name))
            {
                result = service.GetEventJoinsByName(ApplicationFramework.CurrentEvent.EventId, name, 1, 10);
            }
            else
            {
                result = service.GetPagerByFilter(FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId, FilterCompareType.Equal, FilterLogicType.And, false), 1, 10);
            }
            if (result != null && result.Data != null)
            {
                return result.Data;
            }
            return new List<CLEventUserJoin>();
        }

        //重新生成拼音
        public void ResetAllJoinsNamePinYin()
        {
            // Adds any of the three pinyin fields the event lacks through
            // EventInterface.UpdateEventJoinCateFields and makes the returned event current; a
            // null return keeps the current event. It then reads every Success join 500 at a time,
            // recomputes the three pinyin values from RealName, and writes each page back with
            // those three fields. DoRefreshEventJoins runs last.
            WorkExecuter.Process(() =>
            {
                var fields = new List<KeyValuePair<string, string>>();
                var updatedEvent = ApplicationFramework.CurrentEvent;
                if (!updatedEvent.Fields.Exists(t => t.FieldName == CLEventUserJoinField.FirstNamePyField.FieldName))
                {
                    fields.Add(new KeyValuePair<string, string>(CLEventUserJoinField.FirstNamePyField.FieldName, CLEventUserJoinField.FirstNamePyField.DisplayName));
                }
                if (!updatedEvent.Fields.Exists(t => t.FieldName == CLEventUserJoinField.LastNamePyField.FieldName))
                {
                    fields.Add(new KeyValuePair<string, string>(CLEventUserJoinField.LastNamePyField.FieldName, CLEventUserJoinField.LastNamePyField.DisplayName));
                }
                if (!updatedEvent.Fields.Exists(t => t.FieldName == CLEventUserJoinField.FullNamePyField.FieldName))
                {
                    fields.Add(new KeyValuePair<string, string>(CLEventUserJoinField.FullNamePyField.FieldName, CLEventUserJoinField.FullNamePyField.DisplayName));
                }
                if (fields.Any())
                {
                    ShowProgress(0, SR.GetResource("正在处理对应字段..."), true);
                    updatedEvent = EventInterface.UpdateEventJoinCateFields(updatedEvent.EventId, 0, fields, true);
                    if (updatedEvent != null)
                    {
                        ApplicationFramework.ChangeCurrentEvent(updatedEvent);
                    }
                    else
                    {
                        updatedEvent = ApplicationFramework.CurrentEvent;
                    }
                }
                var service = (IEventJoinModel)this.CurrentModel;

                ShowProgress(0, SR.GetResource("正在生成拼音数据..."), true);
                int pageIndex = Builtin.DefaultPageStartIndex;
                var filters = new List<FilterCondition>() 
                        {FilterCondition.CreateFilterCondition("EventId", updatedEvent.EventId), 
                                FilterCondition.CreateFilterCondition("Status",JoinStatus.Success)};
                var changeFields = new List<CLEventUserJoinField>() { CLEventUserJoinField.FirstNamePyField, CLEventUserJoinField.LastNamePyField, CLEventUserJoinField.FullNamePyField };

                while (true)
                {
                    PagerDto<CLEventUserJoin> pager = service.GetPagerByFilters(filters, pageIndex, 500);
                    // The loop ends on an empty page, or on a page shorter than 500; the length
                    // check runs after that page has been written.
                    if (pager == null || pager.Data == null || !pager.Data.Any())
                    {
                        break;
                    }
                    foreach (var join in pager.Data)
                    {
                        // Joins with an empty RealName keep their stored values, but they stay in
                        // pager.Data and are still sent back in the batch write.
                        if (!string.IsNullOrEmpty(join.RealName))
                        {
                            var fpy = join.RealName.GetPinYin();
                            var fNamepy = "";
                            var lNamepy = "";

                            // When ChineseCharsRegex matches, the first character's pinyin goes to
                            // FirstNamePy and the pinyin of the rest goes to LastNamePy. A
                            // one-character name leaves LastNamePy empty.
                            if (ChineseCharsRegex.IsMatch(join.RealName))
                            {
                                fNamepy = join.RealName.First().ToString().GetPinYin();
                                if (join.RealName.Length > 1)
                                {
                                    lNamepy = join.RealName.Substring(1).GetPinYin();
                                }
                            }
                            else
                            {
                                // Otherwise the name is split on spaces. The last token goes to
                                // FirstNamePy, and all earlier tokens are concatenated with no
                                // separator into LastNamePy; for example, Anna Maria Smith gives
                                // Smith and AnnaMaria. A single token fills FirstNamePy only.
                                // FullNamePy is GetPinYin of the whole name in both branches.
                                var names = join.RealName.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                if (names.Length > 1)
                                {
                                    fNamepy = names.Last();
                                    for (int index = 0; index < names.Length - 1; index++)
                                    {
                                        lNamepy += names[index];
                                    }
                                }
                                else if (names.Length == 1)
                                {
                                    fNamepy = names[0];
                                }
                            }
                            join.SetEventJoinFieldValue(CLEventUserJoinField.FirstNamePyField, fNamepy);
                            join.SetEventJoinFieldValue(CLEventUserJoinField.LastNamePyField, lNamepy);
                            join.SetEventJoinFieldValue(CLEventUserJoinField.FullNamePyField, fpy);
                        }
                    }
                    ShowProgress(0, SR.GetResource("正在更新服务器数据..."), true);
                    service.BatchEditJoinsByFields(updatedEvent.EventId, pager.Data, changeFields, false);
                    if (pager.Data.Count < 500)
                    {
                        break;
                    }
                    // Reports pageIndex * 500 before pageIndex advances, so with a start index of
                    // 1 the second page reports 1000.
                    ShowProgress(0, string.Format(SR.GetResource("成功生成[{0}]条拼音数据"), pageIndex * 500), true);
                    pageIndex++;
                }
                ShowProgress(0, SR.GetResource("正在刷新参会者信息..."), true);
                // The pinyin writes above have already been sent when this runs, so a network
                // exception from the refresh does not undo them.
                DoRefreshEventJoins();

                ShowProgress(100, "", true);
            })
            .Completed(() =>
            {
                if (BatchEditSuccessed != null)
                {
                    BatchEditSuccessed(this, new EventArgs());
                }
            }, true)
            .Run();
        }

        //检测身份证号错误的
        public void CheckIdCardNoError()
        {
            // Scans all Success joins of the current event 500 at a time and collects those whose
            // ID number fails the checks. The list is read in Completed and handed to
            // ShowIdCardNoErrorJoins only when it is non-empty.
            List<CLEventUserJoin> errJoins = new List<CLEventUserJoin>();
            WorkExecuter.Process(() =>
            {
                var service = (IEventJoinModel)this.CurrentModel;
                var filters = new List<FilterCondition>() 
                        {FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId), 
                                FilterCondition.CreateFilterCondition("Status",JoinStatus.Success)};

                // Paging here starts at Builtin.DefaultPageStartIndex, while
                // GetAllJoinsForCurrentCondition and the export loops start at 1.
                int pageIndex = Builtin.DefaultPageStartIndex;

                while (true)
                {
                    var pager = service.GetPagerByFilters(filters, pageIndex, 500);
                    if (pager == null || pager.Data == null || !pager.Data.Any())
                    {
                        break;
                    }
                    foreach (var join in pager.Data)
                    {
                        // string.Format turns a null IdCardNo into an empty string before Trim,
                        // and ToUpper folds lowercase letters. An empty value counts as an error,
                        // so joins with no ID number are listed too.
                        var idNo = (string.Format("{0}", join.IdCardNo)).Trim().ToUpper();
                        if (string.IsNullOrEmpty(idNo) || !IdCardNumber18Regex.IsMatch(idNo) || !IsIdCardNo(idNo))
                        {
                            errJoins.Add(join);
                        }
                    }
                    if (pager.Data.Count < 500)
                    {
                        break;
                    }
                    pageIndex++;
                    ShowProgress(0, string.Format(SR.GetResource("完成检测[{0}]条数据..."), pageIndex * 500), true);
                }

                ShowProgress(100, "", true);
            })
            .Completed(() =>
            {
                if (errJoins.Any())
                {
                    ((IJoinListView)this.CurrentView).ShowIdCardNoErrorJoins(errJoins);
                }
            }, true)
            .Run();
        }

        /// <summary>
        /// Thin wrapper over JoinIdCardNoValidator.IsIdCardNo, used together with
        /// IdCardNumber18Regex in both ID scans.
        /// </summary>
        private bool IsIdCardNo(string cardNo)
        {
            return JoinIdCardNoValidator.IsIdCardNo(cardNo);
        }

        //从身份证号生成性别
        public void GenerateGenderFromIdCardNo()
        {
            // Adds a SexEx field to the event if it has none. For every Success join whose ID
            // number passes both IdCardNumber18Regex and IsIdCardNo, it derives the gender text
            // and writes only joins whose stored SexEx differs. DoRefreshEventJoins runs only when
            // at least one join changed.
            WorkExecuter.Process(() =>
            {
                var fields = new List<KeyValuePair<string, string>>();
                var updatedEvent = ApplicationFramework.CurrentEvent;
                if (!updatedEvent.Fields.Exists(t => t.FieldName == "SexEx"))
                {
                    fields.Add(new KeyValuePair<string, string>("SexEx", SR.GetResource("性别")));
                }
                if (fields.Any())
                {
                    ShowProgress(0, SR.GetResource("正在处理对应字段..."), true);
                    updatedEvent = EventInterface.UpdateEventJoinCateFields(updatedEvent.EventId, 0, fields, true);
                    if (updatedEvent != null)
                    {
                        ApplicationFramework.ChangeCurrentEvent(updatedEvent);
                    }
                    else
                    {
                        updatedEvent = ApplicationFramework.CurrentEvent;
                    }
                }
                var service = (IEventJoinModel)this.CurrentModel;

                ShowProgress(0, SR.GetResource("正在生成性别数据..."), true);
                int pageIndex = Builtin.DefaultPageStartIndex;
                var filters = new List<FilterCondition>() 
                        {FilterCondition.CreateFilterCondition("EventId", updatedEvent.EventId), 
                                FilterCondition.CreateFilterCondition("Status",JoinStatus.Success)};
                // The current event must hold a SexEx field at this point, since First throws
                // InvalidOperationException otherwise.
                var genderField = ApplicationFramework.CurrentEvent.Fields.First(t => t.FieldName == "SexEx");
                var changeFields = new List<CLEventUserJoinField>() { genderField };
                List<string> changedJoinIds = new List<string>();
                while (true)
                {
                    PagerDto<CLEventUserJoin> pager = service.GetPagerByFilters(filters, pageIndex, 500);
                    if (pager == null || pager.Data == null || !pager.Data.Any())
                    {
                        break;
                    }
                    // Collected per page, so each batch write sends only the joins whose gender
                    // text changed.
                    var handledJoins = new List<CLEventUserJoin>();
                    foreach (var join in pager.Data)
                    {
                        if (!string.IsNullOrEmpty(join.IdCardNo))
                        {
                            var idNo = (string.Format("{0}", join.IdCardNo)).Trim().ToUpper();
                            if (IdCardNumber18Regex.IsMatch(idNo) && IsIdCardNo(idNo))
                            {
                                // The character at index 16, the 17th, decides the value: an odd
                                // digit gives the resource for 男 and an even digit the one for 女.
                                // For example, a 7 there gives 7 % 2 = 1, so 男. int.Parse is
                                // reached only after both ID checks have passed.
                                var gender = int.Parse(idNo[16].ToString()) % 2 > 0 ? SR.GetResource("男") : SR.GetResource("女");
                                // Joins whose stored value already matches are skipped, so a rerun
                                // writes nothing and triggers no refresh.
                                if (join.GetEventJoinFieldValue<string>("SexEx") != gender)
                                {
                                    join.SetEventJoinFieldValue(genderField, gender);
                                    handledJoins.Add(join);
                                }
                            }
                        }
                    }
                    if (handledJoins.Any())
                    {
                        ShowProgress(0, SR.GetResource("正在更新服务器数据..."), true);
                        service.BatchEditJoinsByFields(updatedEvent.EventId, handledJoins, changeFields, false);
                        // Only whether changedJoinIds has any entries is used below.
                        changedJoinIds.AddRange(handledJoins.Select(t => t.JoinId.ToString()));
                    }
                    if (pager.Data.Count < 500)
                    {
                        break;
                    }
                    ShowProgress(0, string.Format(SR.GetResource("成功生成[{0}]条性别数据..."), pageIndex * 500), true);
                    pageIndex++;
                }
                if (changedJoinIds.Any())
                {
                    DoRefreshEventJoins();
                }



                ShowProgress(100, "", true);
            })
            .Completed(() =>
            {
                if (BatchEditSuccessed != null)
                {
                    BatchEditSuccessed(this, new EventArgs());
                }
            }, true)
            .Run();
        }

        // 尝试作废旧的签到码
        private IList<CLEventUserJoin> TryCancelPrintedJoinSignInCode(IList<CLEventUserJoin> joins)
        {
            // Considers only joins with PrintCount above 0 and cancels their sign-in codes for the
            // current event in one call. Those joins are then reloaded by id, and the reloaded
            // list is returned. Null, empty or never-printed input returns an empty list without
            // any service call.
            if (joins != null && joins.Any())
            {
                var printedJoins = joins.Where(t => t.PrintCount > 0).ToList();
                if (printedJoins.Any())
                {
                    var service = (IEventJoinModel)this.CurrentModel;
                    ShowProgress(0, SR.GetResource("正在作废旧的签到码..."), true);
                    var joinIds = printedJoins.Select(t => t.JoinId).ToList();
                    service.CancelJoinSignInCode(ApplicationFramework.CurrentEvent.EventId, joinIds);
                    ShowProgress(0, SR.GetResource("正在刷新人员信息..."), true);
                    return service.RefreshEventJoinsByIds(ApplicationFramework.CurrentEvent.EventId,
                              joinIds.Select(t => t.ToString()).ToList());
                }
            }
            return new List<CLEventUserJoin>();
        }

        /// <summary>
        /// Targets the given joins, or all joins under the current filter when none are given. Only
        /// joins whose IsSignIn differs from the requested state are kept, so repeating the call
        /// writes nothing. The objects are changed in place and saved with the IsSignIn and
        /// SignInTime fields.
        /// </summary>
        public void UpdateJoinsSignInStatus(IList<CLEventUserJoin> joins, bool isSignIn)
        {
            WorkExecuter.Process(() =>
            {
                var service = (IEventJoinModel)this.CurrentModel;
                var modifiedJoins = new List<CLEventUserJoin>();
                ShowProgress(10, SR.GetResource("正在处理要修改的数据..."), true);
                if (joins == null || !joins.Any())
                {
                    modifiedJoins.AddRange(GetAllJoinsForCurrentCondition(10, 70));
                }
                else
                {
                    modifiedJoins.AddRange(joins);
                }

                modifiedJoins = modifiedJoins.Where(t => t.IsSignIn != isSignIn).ToList();

                if (modifiedJoins.Any())
                {
                    var fields = new[] { new CLEventUserJoinField() { FieldName = "IsSignIn" }, new CLEventUserJoinField() { FieldName = "SignInTime" } };
                    using (new EventDiffDataSynchronizerSuspender())
                    {
                        foreach (var join in modifiedJoins)
                        {
                            join.IsSignIn = isSignIn;
                            // Signing in keeps an existing SignInTime and stamps DateTime.Now only
                            // when none is set. Signing out clears the time.
                            if (isSignIn && join.SignInTime.IsNull())
                            {
                                join.SignInTime = DateTime.Now;
                            }
                            if (!isSignIn && !join.SignInTime.IsNull())
                            {
                                join.SignInTime = null;
                            }
                        }

                        ShowProgress(80, SR.GetResource("正在修改签到状态数据..."), true);
                        // Indexing [0] is safe because this runs only for a non-empty filtered
                        // list, and the whole batch uses that join's EventId.
                        service.BatchEditJoinsByFields(modifiedJoins[0].EventId, modifiedJoins, fields, true);
                    }

                }

                ShowProgress(100, "", true);
            }).Completed(() =>
            {
                OnBatchEditSuccessed(new EventArgs());
            }, true).Run();
        }

        /// <summary>
        /// Same flow as UpdateJoinsSignInStatus, for IsPaid and PayTime. Marking paid stamps
        /// PayTime only when it is null, and marking unpaid leaves PayTime as it was.
        /// </summary>
        public void UpdateJoinsPayStatus(IList<CLEventUserJoin> joins, bool isPaied)
        {
            WorkExecuter.Process(() =>
            {
                var service = (IEventJoinModel)this.CurrentModel;
                var modifiedJoins = new List<CLEventUserJoin>();
                ShowProgress(10, SR.GetResource("正在处理要修改的数据..."), true);
                if (joins == null || !joins.Any())
                {
                    modifiedJoins.AddRange(GetAllJoinsForCurrentCondition(10, 70));
                }
                else
                {
                    modifiedJoins.AddRange(joins);
                }

                modifiedJoins = modifiedJoins.Where(t => t.IsPaid != isPaied).ToList();

                if (modifiedJoins.Any())
                {
                    var fields = new[] { new CLEventUserJoinField() { FieldName = "IsPaid" }, new CLEventUserJoinField() { FieldName = "PayTime" } };
                    using (new EventDiffDataSynchronizerSuspender())
                    {
                        foreach (var join in modifiedJoins)
                        {
                            join.IsPaid = isPaied;
                            if (isPaied && join.PayTime.IsNull())
                            {
                                join.PayTime = DateTime.Now;
                            }
                        }

                        ShowProgress(80, SR.GetResource("正在修改参会者的支付状态数据..."), true);
                        service.BatchEditJoinsByFields(modifiedJoins[0].EventId, modifiedJoins, fields, true);
                    }

                }

                ShowProgress(100, "", true);
            }).Completed(() =>
            {
                OnBatchEditSuccessed(new EventArgs());
            }, true).Run();
        }

        #region 用户名单自定义列

        /// <summary>
        /// Raised after SaveJoinListCustomeTableColumnsConfig has saved, carrying the same columns
        /// object that was saved.
        /// </summary>
        public event EventHandler<Framework.EventArgs.UserEventJoinListCustomeTableColumnChangedEventArgs> UserEventJoinListCustomeTableColumnChanged;
        //保存参会人报表列配置信息
        public void SaveJoinListCustomeTableColumnsConfig(EventJoinListCustomeTableColumns columns)
        {
            // Saves through IEventJoinListTableColumnsModel from BusinessInterfaceVisitor, not
            // through the presenter's model.
            WorkExecuter.Process(() =>
            {
                ShowProgress(0, SR.GetResource("正在保存数据..."), true);
                var service = BusinessInterfaceVisitor.GetInterface<IEventJoinListTableColumnsModel>();
                service.AddOrUpdate(columns);
                ShowProgress(100, "", true);
            }).Completed(() =>
            {
                if (UserEventJoinListCustomeTableColumnChanged != null)
                {
                    UserEventJoinListCustomeTableColumnChanged(this, new Framework.EventArgs.UserEventJoinListCustomeTableColumnChangedEventArgs(columns));
                }
            }, true).Run();
        }

        #endregion

        #region 胸卡设计使用

        public IList<ChestCardDesign> GetJoinAppliedDesigns(CLEventUserJoin join)
        {
            // Delegates to the EventCardDesignCenter singleton for the designs that apply to this
            // join.
            return EventCardDesignCenter.Instance.GetJoinAppliedDesigns(join);
        }

        #endregion

        #region 需要处理照片

        public int NeedDownloadPhotos()
        {
            // Loads every join of the current event as one int.MaxValue page and counts those
            // whose NeedDownloadPhoto returns true. A null pager or null Data gives 0.
            var filter = new FilterCondition()
            {
                KeyName = "EventId",
                Value = ApplicationFramework.CurrentEvent.EventId
            };
            var rs = new List<CLEventUserJoin>();
            var p = CurrentModel.GetPagerByFilter(filter, 1, int.MaxValue);
            if (p?.Data != null)
            {
                rs.AddRange(p.Data);
            }
            return rs.Count(t => t.NeedDownloadPhoto());
        }

        #endregion
        #region 人脸识别

        public long GetEventJoinCountByFaceStatus(FaceStatus faceStatus)
        {
            // Counts joins with the given face status for the current event through the join
            // model.
            var eventId = ApplicationFramework.CurrentEvent.EventId;
            return ((IEventJoinModel)this.CurrentModel).GetEventJoinCountByFaceStatus(eventId, faceStatus);
        }


        public List<CLEventUserJoin> GetNeedUploadToFaceStoreJoins(bool isIncludeFailed = true)
        {
            // isIncludeFailed is passed through unchanged to the model, which makes the selection.
            var eventId = ApplicationFramework.CurrentEvent.EventId;
            return ((IEventJoinModel)this.CurrentModel).GetNeedUploadToFaceStoreJoins(eventId, isIncludeFailed);
        }

        /// <summary>
        /// 得到当前条件下的人员
        /// 如果是人员名单界面有分类会根据分类条件筛选
        /// 单签签到有会根据签到类型筛选
        /// </summary>
        public IList<CLEventUserJoin> GetJoinsByCurrentCondition()
        {
            // When CurrentView is not an IJoinListView, this falls back to
            // GetCurrentEventAllJoins, which returns an empty list if no event is current.
            var view = this.CurrentView as IJoinListView;
            if (view != null)
            {
                return CurrentModel.GetAllByFilter(view.CurrentCondition);
            }
            return this.GetCurrentEventAllJoins();
        }

        #endregion
    }
}
