/*
 * Stores, updates and deletes event-join records in the shared NDatabase store, and mirrors each
 * record's extra field values into a per-event quick-search index kept by
 * EventJoinExtraQuickSearchIndexCenter. Each write reaches the main store first. The index update
 * then runs in its own try block, so an index failure is logged but the stored join stays in
 * place. A batch save first fills in the extra fields, then stores the records in pages of 100
 * while a background worker reports progress until the shared _saveCompleted flag is set, and then
 * rebuilds the event's index from the records that were stored. The filter-based delete and update
 * use ApplicationFramework.CurrentEvent both to parse filters and to pick the index, so they need
 * a current event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using NDatabase;
using NDatabase.Api;
using NDatabase.Api.Query;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.DataAccess.FilterParsers.NDatabase;
using SignIn.DataAccess.Interface;
using SignIn.DataAccess.NDataBase;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;

namespace SignIn.DataAccess.NDatabase
{
    /// <summary>
    /// Data access for CLEventUserJoin that keeps the quick-search index in step with add, update,
    /// delete and clear.
    /// </summary>
    public class EventJoinDataAccess : AbstractNDatabaseDao<CLEventUserJoin>, IEventJoinDataAccess
    {
        private readonly IDictionary<long, CLEvent> _eventFields = new Dictionary<long, CLEvent>();
        /// <summary>
        /// Shared between AddOrUpdateBatch and its progress worker: it is set false before paging
        /// and true after the last page, which ends the worker's polling loop.
        /// </summary>
        private bool _saveCompleted;

        /// <summary>
        /// When an event is current, filters are parsed by an EventJoinSearchFilterParser bound to
        /// that event's id. Otherwise the base parser is used.
        /// </summary>
        protected override FilterParserCreator<CLEventUserJoin> ParserCreator
        {
            get
            {
                if (ApplicationFramework.CurrentEvent != null)
                {
                    return () => new EventJoinSearchFilterParser(ApplicationFramework.CurrentEvent.EventId);
                }
                return base.ParserCreator;
            }
        }

        /// <summary>
        /// Returns 0 for a null or empty list without touching the store. The result is the number
        /// of list elements processed, not the number confirmed deleted.
        /// </summary>
        public int BatchDelete(IList<CLEventUserJoin> joins)
        {
            if (joins == null || joins.Count <= 0)
            {
                return 0;
            }
            // All deletes run inside one Execute call and are committed once at the end.
            return NDatabaseHelper.Odb.Execute<int, CLEventUserJoin>(odb =>
            {
                int count = 0;
                foreach (var join in joins)
                {
                    try
                    {
                        // Only joins with a positive LocalId are deleted by an object id built
                        // from it. Others are skipped here but still counted below.
                        if (join.LocalId > 0)
                        {
                            odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(join.LocalId));
                        }
                    }
                    catch (Exception e1)
                    {
                        // If deleting by id throws, the error is logged and the join is deleted by
                        // object reference instead. A second failure is only logged.
                        Logger.Error<CLEventUserJoin>(e1);
                        try
                        {
                            odb.Delete(join);
                        }
                        catch (Exception e2)
                        {
                            Logger.Error<CLEventUserJoin>(e2);
                        }
                    }
                    count++;
                }
                odb.Commit();
                return count;
            });
        }

        /// <summary>
        /// Loads the join's event so that missing extra fields are filled in before storing. The
        /// stored record and its index rows then carry the same ExtraFields.
        /// </summary>
        public override void AddOrUpdate(CLEventUserJoin entity)
        {
            CLEvent @event = GetEvent(entity.EventId);
            FormartExtFieldValue(entity, @event);
            base.AddOrUpdate(entity);
            try
            {
                // Runs after the base store. An exception here is logged and not rethrown, so the
                // join remains saved even when its index rows are not refreshed.
                EventJoinExtraQuickSearchIndexCenter indexCenter = EventJoinExtraQuickSearchIndexCenter.CreateSearchIndexCenter(entity.EventId);
                indexCenter.AddOrUpdate(entity);
            }
            catch (Exception e)
            {
                Logger.Error<EventJoinExtraQuickSearchIndexCenter>(e);
            }
        }

        /// <summary>
        /// Builds a new EventDataAccess on each call and returns the first event whose EventId
        /// matches. FormartExtFieldValue accepts a null event.
        /// </summary>
        private CLEvent GetEvent(long eventId)
        {
            var eventDataAccess = new EventDataAccess();
            return eventDataAccess.GetFirstByFilter(
                FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal,
                                                       FilterLogicType.Or));
        }

        /// <summary>
        /// Normalises ExtraFields in place. Null values become "", and each extra field defined on
        /// the event but absent from the entity is added from GetEventJoinFieldValue, with null
        /// becoming "". Keys already present are never overwritten. Example: {"A": null} with event
        /// extra fields A and B gives {"A": "", "B": B's value or ""}.
        /// </summary>
        private void FormartExtFieldValue(CLEventUserJoin entity, CLEvent e)
        {
            if (entity != null)
            {
                if (entity.ExtraFields != null && entity.ExtraFields.Any())
                {
                    // The keys are copied to a list first, because assigning through the
                    // dictionary indexer while enumerating the dictionary itself would invalidate
                    // the enumerator.
                    List<KeyValuePair<string, string>> emptyValueExtraFields =
                        entity.ExtraFields.Where(t => t.Value == null).ToList();
                    foreach (KeyValuePair<string, string> extraField in emptyValueExtraFields)
                    {
                        entity.ExtraFields[extraField.Key] = "";
                    }
                }

                if (e != null)
                {
                    var extFields = e.Fields.Where(t => t.IsExtraField()).ToList();
                    if (extFields.Any())
                    {
                        // The dictionary is created only when the event actually defines extra
                        // fields.
                        if (entity.ExtraFields == null)
                        {
                            entity.ExtraFields = new Dictionary<string, string>();
                        }
                        foreach (CLEventUserJoinField field in extFields)
                        {
                            if (!entity.ExtraFields.ContainsKey(field.FieldName))
                            {
                                object fieldValue = entity.GetEventJoinFieldValue(field);
                                entity.ExtraFields.Add(field.FieldName, fieldValue == null ? "" : fieldValue.ToString());
                            }
                        }
                    }
                }
            }
        }

        public override int AddOrUpdateBatch(IList<CLEventUserJoin> entities)
        {
            // Makes sure the composite MobileRealName index exists before the bulk store.
            CheckIndex();
            if (entities != null && entities.Any())
            {
                // Every entity in the batch is formatted against the event of the first entity.
                CLEvent @event = GetEvent(entities[0].EventId);
                ShowProgress(0, "正在格式化自定义字段数据...", true);
                foreach (CLEventUserJoin join in entities)
                {
                    FormartExtFieldValue(join, @event);
                }
                var fastAddCollectList = new List<CLEventUserJoin>();
                _saveCompleted = false;
                ShowProgress(0, "开始保存数据到本地...", true);
                // The worker only reports progress. It is started after the first page has been
                // committed.
                var worker = new BackgroundWorker();
                worker.DoWork += (sender, args) =>
                {
                    // Polls every 500 ms, reading the count of fastAddCollectList while the main
                    // thread keeps appending to it.
                    while (!_saveCompleted)
                    {
                        ShowProgress(0, string.Format("成功保存{0}条参会者数据...", fastAddCollectList.Count), true);
                        Thread.Sleep(500);
                    }
                };

                var totalCount = 0;
                // Ceiling division into pages of 100. For example, 250 entities give 2 + 1 = 3
                // pages of 100, 100 and 50.
                int pageCount = entities.Count/100 + (entities.Count%100 > 0 ? 1 : 0);
                for (int i = 0; i < pageCount; i++)
                {
                    List<CLEventUserJoin> pager = entities.Skip(i*100).Take(100).ToList();
                    // Each page is stored and committed in its own Execute call.
                    int actualCount = NDatabaseHelper.Odb.Execute<int, CLEventUserJoin>(odb =>
                    {
                        int pagerCount = 0;
                        foreach (CLEventUserJoin entity in pager)
                        {
                            try
                            {
                                // pagerCount rises before Store, so it counts attempts even when
                                // Store throws. Only successfully stored entities reach
                                // fastAddCollectList, which feeds the index.
                                pagerCount++;
                                odb.Store(entity);
                                fastAddCollectList.Add(entity);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        odb.Commit();
                        return pagerCount;
                    });
                    // The worker is started only once, on the first page.
                    if (i == 0)
                    {
                        worker.RunWorkerAsync();
                    }
                    totalCount += actualCount;
                }
                _saveCompleted = true;
                ShowProgress(0, "正在创建高级查询索引信息...", true);
                try
                {
                    // CreateSyncTag deletes and recreates the index file for the first entity's
                    // event. AddOrUpdateBatch, which only appends, then fills it from the stored
                    // entities.
                    EventJoinExtraQuickSearchIndexCenter indexCenter = EventJoinExtraQuickSearchIndexCenter.CreateSearchIndexCenter(entities[0].EventId);
                    indexCenter.CreateSyncTag();
                    indexCenter.AddOrUpdateBatch(fastAddCollectList);
                }
                catch (Exception e1)
                {
                    Logger.Error<EventJoinExtraQuickSearchIndexCenter>(e1);
                }
                // The sum of each page's pagerCount, that is the number of store attempts.
                return totalCount;
            }
            return 0;
        }

        /// <summary>
        /// After the base clear, the current event's index file is deleted. With no current event,
        /// only the base clear happens. DeleteTable rethrows, so its errors are caught and logged
        /// here.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            try
            {
                if (ApplicationFramework.CurrentEvent != null)
                {
                    EventJoinExtraQuickSearchIndexCenter.DeleteTable(ApplicationFramework.CurrentEvent.EventId); 
                }
            }
            catch (Exception e)
            {
                Logger.Error<EventJoinExtraQuickSearchIndexCenter>(e);
            }
        }

        public override bool Delete(CLEventUserJoin entity)
        {
            // The index rows are removed only when the base delete reports success.
            bool result = base.Delete(entity);
            if (result)
            {
                try
                {
                    var indexCenter = EventJoinExtraQuickSearchIndexCenter.CreateSearchIndexCenter(entity.EventId);
                    indexCenter.Delete(entity);
                }
                catch (Exception e)
                {
                    Logger.Error<EventJoinExtraQuickSearchIndexCenter>(e);
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes every match and commits before cleaning the index, so an index failure does not
        /// undo the delete. Any exception in the store part rolls back and returns -1.
        /// </summary>
        public override int DeleteByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper.Odb.Execute<int, CLEventUserJoin>(odb =>
            {
                try
                {
                    IQuery query = odb.Query<CLEventUserJoin>();
                    // Dereferences ApplicationFramework.CurrentEvent, so a current event is
                    // required.
                    var filter2NDatabaseParser = new EventJoinSearchFilterParser(ApplicationFramework.CurrentEvent.EventId);
                    filter2NDatabaseParser.Parse(query, filters);
                    IObjectSet<CLEventUserJoin> matchedJoins = query.Execute<CLEventUserJoin>();
                    foreach (CLEventUserJoin item in matchedJoins)
                    {
                        odb.Delete(item);
                    }
                    odb.Commit();
                    if (matchedJoins.Any())
                    {
                        try
                        {

                            EventJoinExtraQuickSearchIndexCenter indexCenter = EventJoinExtraQuickSearchIndexCenter.CreateSearchIndexCenter(ApplicationFramework.CurrentEvent.EventId);
                            foreach (CLEventUserJoin join in matchedJoins)
                            {
                                indexCenter.Delete(join);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.Error<EventJoinExtraQuickSearchIndexCenter>(e);
                        }
                    }

                    // Returns the number of matched joins.
                    return matchedJoins.Count;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    odb.Rollback();
                    return -1;
                }
            });
        }

        /// <summary>
        /// A null update throws before the store is opened. All matches are updated, stored and
        /// re-indexed one by one under a single commit. Any exception rolls back and returns -1.
        /// </summary>
        public override int UpdateByFilters(IList<FilterCondition> filters, Action<CLEventUserJoin> update)
        {
            if (update == null)
            {
                throw new ArgumentNullException("update");
            }
            return NDatabaseHelper.Odb.Execute<int, CLEventUserJoin>(delegate(IOdb odb)
            {
                try
                {
                    IQuery query = odb.Query<CLEventUserJoin>();
                    // Parses through ParserCreator, so the event-bound parser is used when an
                    // event is current.
                    Filter2NDatabaseParser<CLEventUserJoin> filter2NDatabaseParser = ParserCreator();
                    filter2NDatabaseParser.Parse(query, filters);
                    IObjectSet<CLEventUserJoin> matchedJoins = query.Execute<CLEventUserJoin>();
                    int updatedCount = 0;
                    // Requires a current event. The index is refreshed per item before the commit.
                    var indexCenter = EventJoinExtraQuickSearchIndexCenter.CreateSearchIndexCenter(ApplicationFramework.CurrentEvent.EventId);
                    foreach (CLEventUserJoin item in matchedJoins)
                    {
                        update(item);
                        odb.Store(item);
                        updatedCount++;
                        indexCenter.AddOrUpdate(item);
                        ShowProgress(0, string.Format("成功更新{0}条参会者数据...", updatedCount), true);
                    }
                    odb.Commit();
                    return matchedJoins.Count;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    odb.Rollback();
                    return -1;
                }
            });
        }

        /// <summary>
        /// Ensures the composite index named MobileRealName over EventId, Mobile and RealName.
        /// </summary>
        protected void CheckIndex()
        {
            NDatabaseHelper.CheckIndex<CLEventUserJoin>("MobileRealName", new string[]
            {
                "EventId", 
                "Mobile", 
                "RealName"
            });
        }

        /// <summary>
        /// Reads all matches in pages of 300, using page numbers that start at 1.
        /// </summary>
        public override IList<CLEventUserJoin> GetAllByFilters(IList<FilterCondition> filters)
        {
            long totalCount = GetListCountByFilters(filters);
            // Ceiling division. For example, 650 matches give 2 + 1 = 3 pages.
            long count = totalCount/300 + (totalCount%300 > 0 ? 1 : 0);
            var list = new List<CLEventUserJoin>();
            for (int i = 0; i < count; i++)
            {
                PagerDto<CLEventUserJoin> dto = GetPagerByFilters(filters, i + 1, 300);
                if (dto != null && dto.Data != null)
                {
                    list.AddRange(dto.Data);
                }
                // Integer percentage. With 3 pages, the progress is 33, then 66, then 100.
                ShowProgress((int) ((i + 1)*100/count), string.Format("成功查询到[{0}]条数据...", list.Count), false);
            }
            ShowProgress(100, "", true);
            return list;
        }

        /// <summary>
        /// Loads every join of the event with Normal status and returns the one with the latest
        /// UpdateTime, or null when there are none.
        /// </summary>
        public CLEventUserJoin GetLastUpdateEventJoin(long eventId)
        {
            var filters = new List<FilterCondition>()
            {
                FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("Status", HYEnum.JoinStatus.Normal, FilterCompareType.Equal, FilterLogicType.And),
            };
            IList<CLEventUserJoin> result = GetAllByFilters(filters);
            return result.OrderByDescending(t => t.UpdateTime).FirstOrDefault();
        }

        /// <summary>
        /// Marks the join as signed in with local time, then saves through AddOrUpdate so its index
        /// rows are refreshed too.
        /// </summary>
        public void DoSignInJoin(CLEventUserJoin join)
        {
            join.IsSignIn = true;
            join.SignInTime = DateTime.Now;
            AddOrUpdate(join);
        }
    }
}
