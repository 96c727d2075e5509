/*
 * Provides the data model for event participants ("joins"). It puts an in-memory per-event cache
 * from EventJoinCacheManager in front of the data-access store passed to the base constructor.
 * Most lookups first ask the cache for the event's whole join list and filter it in memory,
 * keeping only joins whose Status is Normal. On a cache miss they build FilterCondition lists,
 * usually including DefaultJoinStatusCondition, and query the store. Writes normalize extra-field
 * values against the event's field definitions, restore uneditable properties from the stored
 * copy, save, hand old and new values to the modify-log recorder, and then push the saved joins
 * back into the cache so later reads see them. Spot queries combine scan logs with a spot's user
 * rules to list who is expected, who has signed in and who has not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Exceptions;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.DataSynchronizer;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.DataAccess.FilterParsers.Linq;
using Constants = SignIn.Framework.Constants;
using SignIn.Framework.Resource;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    /// <summary>
    /// Model for CLEventUserJoin backed by IEventJoinDataAccess. The overrides of the base filter
    /// queries (GetFirstByFilters, GetAllByFilter(s), GetPagerByFilter(s), GetListCountByFilters)
    /// answer from the cached joins of ApplicationFramework.CurrentEvent when that cache is loaded.
    /// They translate the FilterCondition tree to a LINQ expression with
    /// EventJoinFilter2LinqParser, so callers pass the same condition lists whether or not the
    /// cache is loaded.
    /// </summary>
    public class EventJoinModel : SupportLocalEditModelBase<CLEventUserJoin>, IEventJoinModel
    {
        /// <summary>
        /// Resolves the IEventJoinDataAccess implementation through DataAccessInterfaceVisitor and
        /// passes it to the base constructor. Every DataAccess call below uses that object.
        /// </summary>
        public EventJoinModel() : base(DataAccessInterfaceVisitor.Instance.GetInterface<IEventJoinDataAccess>())
        {

        }

        /// <summary>
        /// Counts the Normal-status joins of an event. A cache hit counts in memory. Otherwise one
        /// EventId filter, with the status check nested under it, is counted by the store. Unlike
        /// InnerGetEventAllJoins, a store result here is not written back to the cache.
        /// </summary>
        public long GetCurrentEventJoinCount(long eventId)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Count(t => t.Status == HYEnum.JoinStatus.Normal);
            }

            FilterCondition filter = new FilterCondition
            {
                CompareType = FilterCompareType.Equal,
                IsExtendField = false,
                KeyName = "EventId",
                Value = eventId
            };
            // The status check is nested as a sub-condition of the EventId condition rather than
            // passed as a sibling, because GetListCountByFilter takes a single condition and would
            // otherwise count non-Normal joins too.
            filter.SubFilterConditions.Add(DefaultJoinStatusCondition);

            return DataAccess.GetListCountByFilter(filter);
        }

        /// <summary>
        /// Counts joins that are both signed in and Normal. The store branch sends three flat And
        /// conditions: EventId, IsSignIn equal to true, and the shared status condition.
        /// </summary>
        public long GetCurrentSignInEventJoinCount(long eventId)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Count(t => t.IsSignIn && t.Status == HYEnum.JoinStatus.Normal);
            }

            var filters = new List<FilterCondition>()
            {
                new FilterCondition
                {
                    CompareType = FilterCompareType.Equal,
                    IsExtendField = false,
                    KeyName = "EventId",
                    Value = eventId,
                    LogicType = FilterLogicType.And
                },
                new FilterCondition
                {
                    CompareType = FilterCompareType.Equal,
                    IsExtendField = false,
                    KeyName = "IsSignIn",
                    Value = true,
                    LogicType = FilterLogicType.And
                },
                DefaultJoinStatusCondition
            };

            return DataAccess.GetListCountByFilters(filters);
        }

        /// <summary>
        /// Public entry point that always allows the cache; see InnerGetEventAllJoins for how the
        /// list is produced.
        /// </summary>
        public IList<CLEventUserJoin> GetEventAllJoins(long eventId)
        {
            return InnerGetEventAllJoins(eventId);
        }

        /// <summary>
        /// Returns the Normal joins of an event. When readFromCache is true, a cache hit is
        /// filtered in memory, and a miss is loaded through GetAllByFilter and then pushed into the
        /// cache with RefreshJoins. When it is false, this method skips its own cache lookup and
        /// the refresh. GetAllByFilter below can still answer from the cache of
        /// ApplicationFramework.CurrentEvent when that cache is loaded.
        /// </summary>
        internal IList<CLEventUserJoin> InnerGetEventAllJoins(long eventId, bool readFromCache = true)
        {
            IList<CLEventUserJoin> joins;
            if (readFromCache && EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out joins))
            {
                return joins.Where(t => t.Status == HYEnum.JoinStatus.Normal).ToList();
            }

            FilterCondition filter = new FilterCondition
            {
                CompareType = FilterCompareType.Equal,
                IsExtendField = false,
                KeyName = "EventId",
                Value = eventId
            };
            filter.SubFilterConditions.Add(DefaultJoinStatusCondition);
            // GetAllByFilter is this class's override, so it reaches the store only when the
            // current event's cache is not loaded.
            joins = GetAllByFilter(filter);
            if (readFromCache)
            {
                EventJoinCacheManager.Default.RefreshJoins(joins);
            }

            return joins;
        }

        /// <summary>
        /// Finds one join by uuid. The cache is consulted only for
        /// ApplicationFramework.CurrentEvent, and the cached search does not check Status. On the
        /// store path, the result is passed to RefreshJoins as a one-element array when useCache is
        /// true. With useCache false, neither the cache lookup nor the refresh happens.
        /// </summary>
        public CLEventUserJoin GetEventJoinByUuid(string uuid, bool useCache = true)
        {
            if(useCache && ApplicationFramework.CurrentEvent != null && EventJoinCacheManager.Default.TryGetEventAllJoins(ApplicationFramework.CurrentEvent.EventId, out var joins))
            {
                return joins.FirstOrDefault(t => t.uuid == uuid);
            }

            var filter = FilterCondition.CreateFilterCondition("uuid", uuid);
            var join = DataAccess.GetFirstByFilter(filter);

            if (useCache)
            {
                EventJoinCacheManager.Default.RefreshJoins(new[] { join });
            }

            return join;
        }

        /// <summary>
        /// Identifies the stored copy of an entity by its uuid. Passing false skips this method's
        /// cache lookup and cache refresh, so AddOrUpdate and InnerAddOrUpdateBatch compare against
        /// what the store returns.
        /// </summary>
        protected override CLEventUserJoin GetModelByBusinessProperty(CLEventUserJoin entity)
        {
            return GetEventJoinByUuid(entity.uuid, false);
        }

        /// <summary>
        /// Saves one join. The order matters. A missing SignInCode is generated first. Extra fields
        /// are then normalized against the event's definitions. The stored origin is fetched, and
        /// uneditable properties are restored from it before the save, so the saved row keeps those
        /// stored values. After the save, the modify-log recorder (if configured) receives the
        /// origin, which is null when no stored row had the uuid, together with the entity. Finally
        /// the skip-log flag is reset and the cache is refreshed.
        /// </summary>
        public override void AddOrUpdate(CLEventUserJoin entity)
        {
            // Only a null or empty code is replaced; an existing code is kept as it is.
            if (string.IsNullOrEmpty(entity.SignInCode))
            {
                entity.SignInCode = SignInCodeGenerator.Default.GenerateNew();
            }

            var evt = GetEvent(entity.EventId);
            FormartExtFieldValue(entity, evt);
            var origin = GetModelByBusinessProperty(entity);
            if (origin != null)
            {
                entity.RestoreUneditableProperties(origin);
            }

            DataAccess.AddOrUpdate(entity);
            if(!entity.NotRecordToModifyLog && ApplicationFramework.DefaultJoinModifiedLogRecorder != null)
            {
                ApplicationFramework.DefaultJoinModifiedLogRecorder.Record(origin, entity);
            }
            // Reset after every save, whether or not a log was written, so the flag suppresses
            // logging for this call only.
            entity.NotRecordToModifyLog = false;
            EventJoinCacheManager.Default.RefreshJoins(new[] { entity });
        }

        /// <summary>
        /// Normalizes extra fields using the event of the first entity for the whole batch, so
        /// every entity is formatted against that one event's field list. It then saves through
        /// InnerAddOrUpdateBatch and refreshes the cache only when the store reports at least one
        /// affected row.
        /// </summary>
        public override int AddOrUpdateBatch(IList<CLEventUserJoin> entities)
        {
            if (entities.Any())
            {
                var evt = GetEvent(entities[0].EventId);
                foreach (var item in entities)
                {
                    FormartExtFieldValue(item, evt);
                }
            }

            int res = InnerAddOrUpdateBatch(entities);
            if (res > 0)
            {
                EventJoinCacheManager.Default.RefreshJoins(entities);
            }

            return res;
        }

        /// <summary>
        /// Saves a batch and records modify logs. It returns 0 for null or empty input without
        /// touching the store. Before saving, each item's stored origin is looked up by uuid and
        /// its uneditable properties are restored from it. Origins are kept only for items that
        /// will be logged. After the save, each logged item is matched back to its origin by uuid.
        /// If the same uuid appears twice, both items are logged against the first collected
        /// origin.
        /// </summary>
        protected int InnerAddOrUpdateBatch(IList<CLEventUserJoin> entities)
        {
            if(entities == null || entities.Count <= 0)
            {
                return 0;
            }

            // When the count for a null filter is 0, the per-item origin lookups are skipped,
            // which saves one store query per entity.
            var total = GetListCountByFilter(null);
            List<CLEventUserJoin> originJoins = new List<CLEventUserJoin>();
            if (total > 0)
            {
                foreach (var item in entities)
                {
                    var origin = GetModelByBusinessProperty(item);
                    if (origin != null)
                    {
                        item.RestoreUneditableProperties(origin);
                        if (!item.NotRecordToModifyLog)
                        {
                            originJoins.Add(origin);
                        }
                    }
                }
            }

            var res = DataAccess.AddOrUpdateBatch(entities);

            // Logging runs only when the store reports affected rows and a recorder is configured.
            // Items with no stored origin are not logged on this path, whereas AddOrUpdate passes
            // a null origin to the recorder.
            if (res > 0 && ApplicationFramework.DefaultJoinModifiedLogRecorder != null)
            {
                foreach (var item in entities.Where(t=>!t.NotRecordToModifyLog))
                {
                    var uid = item.uuid;
                    var origin = originJoins.FirstOrDefault(t => t.uuid == uid);
                    if (origin != null)
                    {
                        ApplicationFramework.DefaultJoinModifiedLogRecorder.Record(origin, item);
                    }
                }
            }
            // As in AddOrUpdate, the skip-log flag applies to this save only (a downloaded join
            // handed on to an edit screen must be logged when the user saves it).
            foreach (var item in entities) item.NotRecordToModifyLog = false;

            return res;
        }

        /// <summary>
        /// Creates a fresh EventModel on each call and looks the event up by its business id.
        /// FormartExtFieldValue skips the event-based step when the result is null.
        /// </summary>
        private CLEvent GetEvent(long eventId)
        {
            return new EventModel().GetModelByBusinessId(eventId);
        }

        /// <summary>
        /// Normalizes a join before it is saved. It lowercases Email and turns null extra-field
        /// values into empty strings. When the event is known, it writes the current value of every
        /// extra field the event defines into ExtraFields as a string.
        /// </summary>
        private void FormartExtFieldValue(CLEventUserJoin entity, CLEvent e)
        {
            if (entity != null)
            {
                if (!string.IsNullOrEmpty(entity.Email))
                {
                    entity.Email = entity.Email.ToLower();
                }

                if (entity.ExtraFields != null && entity.ExtraFields.Any())
                {
                    // ToList takes a snapshot of the null entries before the loop assigns into the
                    // same dictionary.
                    foreach (var item in entity.ExtraFields.Where(t => t.Value == null).ToList())
                    {
                        entity.ExtraFields[item.Key] = "";
                    }
                }

                if (e != null)
                {
                    // Only the event's fields for which IsExtraField() is true are copied into
                    // ExtraFields; other fields are left as they are.
                    var exFields = e.Fields
                        .Where(t => t.IsExtraField())
                        .ToList();
                    if (exFields.Any())
                    {
                        // ExtraFields is created on demand, but only when the event has at least
                        // one extra field.
                        if (entity.ExtraFields == null)
                        {
                            entity.ExtraFields = new Dictionary<string, string>();
                        }

                        foreach (var item in exFields)
                        {
                            var val = entity.GetEventJoinFieldValue(item);
                            // For Date, Time and DateTime fields, a non-empty value that
                            // DateTime.TryParse accepts is rewritten with the matching default
                            // format from Builtin.DefaultValueConstants. A value that does not
                            // parse is kept as its ToString text.
                            if (item.FieldType == HYEnum.EventCustomFieldType.Date || item.FieldType == HYEnum.EventCustomFieldType.Time || item.FieldType == HYEnum.EventCustomFieldType.DateTime)
                            {
                                if (val != null && !string.IsNullOrEmpty(val.ToString()) 
                                    && DateTime.TryParse(val.ToString(), out var dt))
                                {
                                    var format = item.FieldType == HYEnum.EventCustomFieldType.Date ? Builtin.DefaultValueConstants.DefaultDateStringFormater : item.FieldType == HYEnum.EventCustomFieldType.Time ? Builtin.DefaultValueConstants.DefaultTimeStringFormater : Builtin.DefaultValueConstants.DefaultDateTimeStringFormater;
                                    val = dt.ToString(format);
                                }
                            }
                            // A new key is added and an existing key is overwritten; both store ""
                            // for a null value. As a result, every extra field the event defines
                            // is present in ExtraFields after this loop.
                            if (!entity.ExtraFields.ContainsKey(item.FieldName))
                            {
                                entity.ExtraFields.Add(item.FieldName, val == null ? "" : val.ToString());
                            }
                            else
                            {
                                entity.ExtraFields[item.FieldName] = val == null ? "" : val.ToString();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cache is updated only after the base delete reports success, so a failed delete
        /// leaves the cached join visible.
        /// </summary>
        public override bool Delete(CLEventUserJoin entity)
        {
            var resule = base.Delete(entity);
            if (resule)
            {
                EventJoinCacheManager.Default.DeleteJoins(new[] { entity });
            }

            return resule;
        }

        /// <summary>
        /// Removes the given joins from the cache first. It then deletes the scan logs of those
        /// that are signed in, in pages of 100 uuids with one DeleteByFilters call per page. Any
        /// exception from the scan-log step is logged, not rethrown. The return value is the number
        /// of joins passed in, not a count of affected rows.
        /// </summary>
        public int BatchDelete(IList<CLEventUserJoin> joins)
        {
            EventJoinCacheManager.Default.DeleteJoins(joins);

            try
            {
                ShowProgress(0, SR.GetResource("正在清除对应签到记录..."));
                ScanLogModel scanLogModel = new ScanLogModel();
                var temps = joins.Where(t => t.IsSignIn).ToList();
                if (temps.Any())
                {
                    int pageSize = 100;
                    // Ceiling division. For example, 250 signed-in joins give 250 / 100 = 2, plus
                    // 1 for the remainder of 50, so three pages hold 100, 100 and 50 uuids.
                    int pageCount = temps.Count / pageSize + (temps.Count % pageSize > 0 ? 1 : 0);
                    for (int i = 0; i < pageCount; i++)
                    {
                        var filters = new List<FilterCondition>();
                        foreach (var join in temps.Skip(i * pageSize).Take(pageSize).ToList())
                        {
                            // The key is "UUId", the scan-log property name, and the value is each
                            // join's uuid.
                            filters.Add(FilterCondition.CreateFilterCondition("UUId", join.uuid));
                        }

                        scanLogModel.DeleteByFilters(filters);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(new Framework.Exceptions.SignInBaseException(SR.GetResource("批量删除参会者之后，删除对应的签到记录错误"), e));
            }

            return joins.Count;
        }

        public void ImportJoins(IList<CLEventUserJoin> joins)
        {
        }

        /// <summary>
        /// When joins are given and a diff synchronizer is configured, it synchronizes new data for
        /// the event of the first join. Any downloaded joins are pushed into the cache. The result
        /// is tagged with a localized operation name, and DiffDataSynchronizeCompleted is raised.
        /// It returns true in every case.
        /// </summary>
        public bool BatchEdit(IList<CLEventUserJoin> joins, CLEventUserJoinField field, string value)
        {
            if (joins != null && joins.Any() && ApplicationFramework.EventDiffDataSynchronizer != null)
            {
                var result = ApplicationFramework.EventDiffDataSynchronizer.SyncNewEventDatas(joins[0].EventId);
                if (result != null)
                {
                    // The cache is refreshed only when the download succeeded and returned a join
                    // list; the notification is raised for any non-null result.
                    if (result.DownloadSuccessed && result.DownloadResult.Joins != null)
                    {
                        EventJoinCacheManager.Default.RefreshJoins(result.DownloadResult.Joins);
                    }
                    result.FromOperation = SR.GetResource("手动_批量修改");
                    ApplicationFramework.Notify<SignIn.Framework.EventArgs.DataSynchronizeCompletedEventArgs>("DiffDataSynchronizeCompleted", new SignIn.Framework.EventArgs.DataSynchronizeCompletedEventArgs(result));
                }
            }

            return true;
        }

        /// <summary>
        /// Returns Normal joins with the given sign-in code. Unlike the other lookups, an empty
        /// cache result falls through to the store. If the cache is not loaded, or it holds no
        /// Normal join with that code, the first page of store matches is read and pushed into the
        /// cache. A miss in both places yields a new empty list.
        /// </summary>
        public IList<CLEventUserJoin> GetEventJoinBySignInCode(long eventId, string signInCode)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                joins = joins.Where(t => t.SignInCode == signInCode && t.Status == HYEnum.JoinStatus.Normal).ToList();
            }
            if (joins == null || joins.Count <= 0)
            {
                var filters = new List<FilterCondition>();
                filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId));
                filters.Add(FilterCondition.CreateFilterCondition("SignInCode", signInCode, FilterCompareType.Equal, FilterLogicType.And));
                filters.Add(DefaultJoinStatusCondition);
                // Reading a single page caps the result at Builtin.DefaultMaxPageSize joins.
                var pager = DataAccess.GetPagerByFilters(filters, Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize);
                if (pager == null || pager.Data == null || pager.Data.Count <= 0)
                {
                    return new List<CLEventUserJoin>();
                }

                joins = pager.Data;

                EventJoinCacheManager.Default.RefreshJoins(joins);
            }

            return joins;
        }

        /// <summary>
        /// A cache hit returns its filtered list, even when that list is empty. The store path
        /// reads one page capped at Builtin.DefaultMaxPageSize and returns a new empty list when
        /// the pager or its data is null or empty. Store results are not added to the cache here.
        /// </summary>
        public IList<CLEventUserJoin> GetEventJoinByTrackingCode(long eventId, string trackingCode)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Where(t => t.TrackingCode == trackingCode && t.Status == HYEnum.JoinStatus.Normal).ToList();
            }

            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId));
            filters.Add(FilterCondition.CreateFilterCondition("TrackingCode", trackingCode, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(DefaultJoinStatusCondition);
            var pager = DataAccess.GetPagerByFilters(filters, Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize);
            if (pager == null || pager.Data == null || pager.Data.Count <= 0)
            {
                return new List<CLEventUserJoin>();
            }

            return pager.Data;
        }

        /// <summary>
        /// Same pattern as GetEventJoinByTrackingCode, with an exact match on PersonId.
        /// </summary>
        public IList<CLEventUserJoin> GetEventJoinsByPersonId(long eventId, string personId)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Where(t => t.PersonId == personId && t.Status == HYEnum.JoinStatus.Normal).ToList();
            }

            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId));
            filters.Add(FilterCondition.CreateFilterCondition("PersonId", personId, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(DefaultJoinStatusCondition);
            var pager = DataAccess.GetPagerByFilters(filters, Builtin.DefaultPageStartIndex, Builtin.DefaultMaxPageSize);
            if (pager == null || pager.Data == null || pager.Data.Count <= 0)
            {
                return new List<CLEventUserJoin>();
            }

            return pager.Data;
        }

        /// <summary>
        /// The cached search ignores joins that have no IdCardNo, so an empty idCardNo matches
        /// nothing there. The store path returns every match without paging.
        /// </summary>
        public IList<CLEventUserJoin> GetEventJoinsByIdCardNo(long eventId, string idCardNo)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Where(t => !string.IsNullOrEmpty(t.IdCardNo) && t.IdCardNo == idCardNo && t.Status == HYEnum.JoinStatus.Normal).ToList();
            }

            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition("IdCardNo", idCardNo, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(DefaultJoinStatusCondition);
            return DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// The cached search is always a substring match (Contains), whatever isLike is. isLike
        /// only chooses between Like and Equal for the store query.
        /// </summary>
        public IList<CLEventUserJoin> GetEventJoinsByMobile(long eventId, string mobile, bool isLike = true)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Where(t => !string.IsNullOrEmpty(t.Mobile) && t.Mobile.Contains(mobile) && t.Status == HYEnum.JoinStatus.Normal).ToList();
            }

            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition("Mobile", mobile, isLike ? FilterCompareType.Like : FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(DefaultJoinStatusCondition);
            return DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// From the cache, a join matches when its RealName contains the text (case-sensitive) or
        /// its FullPY contains it after both sides are uppercased. For the store, two EventId
        /// conditions are added, each carrying one Like sub-condition: RealName with the text as
        /// given, and FullPY with the text uppercased. The status condition is added after them.
        /// </summary>
        public IList<CLEventUserJoin> GetEventJoinsByNamePy(long eventId, string nameOrPy)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Where(t => t.Status == HYEnum.JoinStatus.Normal && ((!string.IsNullOrEmpty(t.RealName) && t.RealName.Contains(nameOrPy)) ||
                    (!string.IsNullOrEmpty(t.FullPY) && t.FullPY.ToUpper().Contains(nameOrPy.ToUpper())))).ToList();
            }

            var filters = new List<FilterCondition>();
            var condition = FilterCondition.CreateFilterCondition("EventId", eventId);
            condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("RealName", nameOrPy, FilterCompareType.Like, FilterLogicType.And));
            filters.Add(condition);

            var condition2 = FilterCondition.CreateFilterCondition("EventId", eventId);
            condition2.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("FullPY", nameOrPy.ToUpper(), FilterCompareType.Like, FilterLogicType.And));
            filters.Add(condition2);

            filters.Add(DefaultJoinStatusCondition);
            return DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// A null email becomes an empty code. In the cache path, an empty code matches every
        /// Normal join that has an email, because Contains("") is true. Both paths compare the
        /// lowercased input, which matches the lowercasing FormartExtFieldValue applies on save.
        /// </summary>
        public IList<CLEventUserJoin> GetEventJoinsByEmail(long eid, string email)
        {
            var code = (email ?? string.Empty).ToLower();
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eid, out var joins))
            {
                return joins.Where(t => t.Status == HYEnum.JoinStatus.Normal && !string.IsNullOrEmpty(t.Email) && t.Email.ToLower().Contains(code)).ToList();
            }

            var filters = new List<FilterCondition>();
            var condition = FilterCondition.CreateFilterCondition("EventId", eid);
            condition.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("Email", code, FilterCompareType.Like, FilterLogicType.And));
            filters.Add(condition);
            filters.Add(DefaultJoinStatusCondition);
            return DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// Pages are 1-based: pageIndex 2 with pageSize 20 skips 20 matches and takes the next 20.
        /// The cached path orders by JoinId before paging and reports the full match count as the
        /// total.
        /// </summary>
        public PagerDto<CLEventUserJoin> GetEventJoinsByName(long eventId, string name, int pageIndex, int pageSize)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                joins = joins.Where(t => t.Status == HYEnum.JoinStatus.Normal && !string.IsNullOrEmpty(t.RealName) && t.RealName.Contains(name)).OrderBy(t => t.JoinId).ToList();

                return new PagerDto<CLEventUserJoin>(joins.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList(), pageIndex, pageSize, joins.Count);
            }

            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition("RealName", name, FilterCompareType.Like, FilterLogicType.And));
            filters.Add(DefaultJoinStatusCondition);
            return DataAccess.GetPagerByFilters(filters, pageIndex, pageSize);
        }

        /// <summary>
        /// Counts Normal joins linked to one contact, in memory or through three And conditions in
        /// the store.
        /// </summary>
        public long GetEventJoinCountByContactId(long eventId, long contactId)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Count(t => t.JoinContactId == contactId && t.Status == HYEnum.JoinStatus.Normal);
            }

            FilterCondition[] filters = new[]
            {
                FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("JoinContactId", contactId, FilterCompareType.Equal, FilterLogicType.And),
                DefaultJoinStatusCondition
            };
            return DataAccess.GetListCountByFilters(filters);
        }

        /// <summary>
        /// PrintCount &gt; 0 in memory mirrors the GreaterThan 0 condition sent to the store, so
        /// both paths count joins printed at least once.
        /// </summary>
        public long GetEventPrintedJoinCountByContactId(long eventId, long contactId)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Count(t => t.JoinContactId == contactId && t.PrintCount > 0 && t.Status == HYEnum.JoinStatus.Normal);
            }

            FilterCondition[] filters = new[]
            {
                FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("JoinContactId", contactId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("PrintCount", 0, FilterCompareType.GreaterThan, FilterLogicType.And),
                DefaultJoinStatusCondition
            };
            return DataAccess.GetListCountByFilters(filters);
        }

        /// <summary>
        /// Counts a contact's Normal joins that are signed in; the store condition compares
        /// IsSignIn with true.
        /// </summary>
        public long GetEventSignInJoinCountByContactId(long eventId, long contactId)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Count(t => t.JoinContactId == contactId && t.IsSignIn && t.Status == HYEnum.JoinStatus.Normal);
            }

            FilterCondition[] filters = new[]
            {
                FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("JoinContactId", contactId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("IsSignIn", true, FilterCompareType.Equal, FilterLogicType.And),
                DefaultJoinStatusCondition
            };
            return DataAccess.GetListCountByFilters(filters);
        }

        /// <summary>
        /// Requires an exact match on both RealName and Mobile. The cache path returns the first
        /// such Normal join, or null when none match.
        /// </summary>
        public CLEventUserJoin GetEventJoinByNameAndMobile(long eventId, string name, string mobile)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.FirstOrDefault(t => t.RealName == name && t.Mobile == mobile && t.Status == HYEnum.JoinStatus.Normal);
            }

            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition("RealName", name, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition("Mobile", mobile, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(DefaultJoinStatusCondition);
            return DataAccess.GetFirstByFilters(filters);
        }

        /// <summary>
        /// Downloads the event's joins through the IEventJoinModel resolved by
        /// BusinessInterfaceVisitor rather than through this instance, and pushes them into the
        /// cache before the scan logs are fetched. Errors from the scan-log download and the
        /// sync-status refresh are logged, not thrown, so the downloaded joins are still returned.
        /// </summary>
        public IList<CLEventUserJoin> SyncEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts)
        {
            ShowProgress(0, SR.GetResource("开始下载参会者信息..."));
            var eventJoins = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>().RefreshEventJoins(eventId);
            EventJoinCacheManager.Default.RefreshJoins(eventJoins);
            try
            {
                ShowProgress(0, SR.GetResource("开始下载签到记录信息..."));
                var logs = BusinessInterfaceVisitor.GetInterface<IScanLogModel>().RefreshEventScanLogs(eventId);
                if (ApplicationFramework.EventDiffDataSynchronizer != null)
                {
                    // The sync-status refresh runs only when a diff synchronizer is configured,
                    // and it receives the downloaded joins and logs together with the contacts
                    // passed in.
                    ApplicationFramework.EventDiffDataSynchronizer.RefreshJoinDataSyncStatus(eventId, eventJoins, logs, contacts);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return eventJoins;
        }

        public IList<CLEventUserJoin> RefreshEventJoins(long eventId)
        {
            return null;
        }

        public IList<CLEventUserJoin> RefreshEventJoinsByIds(long eventId, IList<string> joinIds)
        {
            return null;
        }

        public PagerDto<CLEventUserJoin> RefreshByPage(long eventId, int pageIndex, int pageSize)
        {
            return null;
        }

        public IList<CLEventUserJoin> RefreshEventJoinsByLastUpdateTime(long eventId, DateTime lastUpdateTime)
        {
            return null;
        }

        /// <summary>
        /// Starts caching for the given event; paired with RefreshCacheJoins, this exposes the
        /// cache manager through the model interface.
        /// </summary>
        public void StartCache(long eventId)
        {
            EventJoinCacheManager.Default.StartCache(eventId);
        }

        public void RefreshCacheJoins(IList<CLEventUserJoin> joins)
        {
            EventJoinCacheManager.Default.RefreshJoins(joins);
        }

        /// <summary>
        /// Runs only when both lists are non-empty and the app is offline or editLocal is set; the
        /// non-short-circuit | simply evaluates both booleans. For each incoming join, the stored
        /// copy is found by uuid and each listed field is copied onto it. NeedUpload, __v and
        /// JoinId are also taken from the incoming join. Joins with no stored copy are skipped. The
        /// changed copies are saved in one DataAccess batch and pushed into the cache. This path
        /// does no extra-field normalization and no modify logging.
        /// </summary>
        public void BatchEditJoinsByFields(long eventId, IList<CLEventUserJoin> joins, IList<CLEventUserJoinField> fields, bool editLocal = false)
        {
            if (joins.Any() && fields.Any() && (ApplicationFramework.CurrentParameter.IsOffline | editLocal))
            {
                List<CLEventUserJoin> changedJoins = new List<CLEventUserJoin>();
                foreach (var join in joins)
                {
                    // GetEventJoinByUuid uses the cache here, so the stored copy may be the cached
                    // instance itself.
                    var storedJoin = GetEventJoinByUuid(join.uuid);
                    if (storedJoin != null)
                    {
                        foreach (var field in fields)
                        {
                            storedJoin.SetEventJoinFieldValue(field, join.GetEventJoinFieldValue(field));
                        }
                        storedJoin.NeedUpload = join.NeedUpload;
                        storedJoin.__v = join.__v;
                        storedJoin.JoinId = join.JoinId;
                        changedJoins.Add(storedJoin);
                    }
                }

                DataAccess.AddOrUpdateBatch(changedJoins);
                EventJoinCacheManager.Default.RefreshJoins(changedJoins);
            }
        }

        /// <summary>
        /// Returns Normal joins sharing a virtual room number. In memory the value is read with
        /// GetEventJoinFieldValue. For the store, the condition passes true as the last
        /// CreateFilterCondition argument, unlike the fixed-column EventId condition.
        /// </summary>
        public IList<CLEventUserJoin> GetPartnersByVirtualRoomNo(long eventId, string virtualRoomNo)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Where(t => t.Status == HYEnum.JoinStatus.Normal && t.GetEventJoinFieldValue<string>("VirtualRoomNo") == virtualRoomNo).ToList();
            }

            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition("VirtualRoomNo", virtualRoomNo, FilterCompareType.Equal, FilterLogicType.And, true));
            filters.Add(DefaultJoinStatusCondition);
            return DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// Same as GetPartnersByVirtualRoomNo, keyed on RealRoomNo.
        /// </summary>
        public IList<CLEventUserJoin> GetPartnersByRealRoomNo(long eventId, string realRoomNo)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Where(t => t.Status == HYEnum.JoinStatus.Normal && t.GetEventJoinFieldValue<string>("RealRoomNo") == realRoomNo).ToList();
            }

            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition("RealRoomNo", realRoomNo, FilterCompareType.Equal, FilterLogicType.And, true));
            filters.Add(DefaultJoinStatusCondition);
            return DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// Room-mate lookup optionally narrowed by a hotel field. In the cache path, the room is
        /// read with GetRealRoomNo() and the hotel check applies whenever hotelField is set, even
        /// if hotelName is null. In that case only joins whose hotel value is null match. The store
        /// path adds the hotel condition only when both hotelField and hotelName are non-null.
        /// </summary>
        public IList<CLEventUserJoin> GetPartnersByRealRoomNo(long eventId, string realRoomNo, CLEventUserJoinField hotelField, string hotelName)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                if (hotelField != null)
                {
                    return joins.Where(t => t.Status == HYEnum.JoinStatus.Normal && t.GetRealRoomNo() == realRoomNo
                    && t.GetEventJoinFieldValue<string>(hotelField.FieldName) == hotelName).ToList();
                }

                return joins.Where(t => t.Status == HYEnum.JoinStatus.Normal && t.GetRealRoomNo() == realRoomNo).ToList();
            }

            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And));
            filters.Add(FilterCondition.CreateFilterCondition("RealRoomNo", realRoomNo, FilterCompareType.Equal, FilterLogicType.And, true));
            if(hotelField != null && hotelName != null)
            {
                filters.Add(FilterCondition.CreateFilterCondition(hotelField.FieldName, hotelName, FilterCompareType.Equal, FilterLogicType.And, true));
            }
            filters.Add(DefaultJoinStatusCondition);
            return DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// Returns null when the app is online. When offline, it maps each distinct join id to its
        /// __v version. Repeated ids are looked up once, and ids with no join are left out, so the
        /// dictionary can have fewer entries than joinIds. The cached search checks every cached
        /// join regardless of Status. Without the cache, each id is fetched individually through
        /// GetModelByBusinessId.
        /// </summary>
        public IDictionary<long, long> GetEventJoinVersions(long eventId, IList<long> joinIds)
        {
            if(ApplicationFramework.CurrentParameter.IsOnline)
            {
                return null;
            }

            var results = new Dictionary<long, long>();
            if(EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                foreach (var id in joinIds)
                {
                    if (!results.ContainsKey(id))
                    {
                        var join = joins.FirstOrDefault(t => t.JoinId == id);
                        if (join != null)
                        {
                            results.Add(id, join.__v);
                        }
                    }
                }
            }
            else
            {
                foreach (var id in joinIds)
                {
                    if (!results.ContainsKey(id))
                    {
                        var join = GetModelByBusinessId(id);
                        if(join != null)
                        {
                            results.Add(id, join.__v);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Orders by UpdateTime descending and takes the first Normal join, which is the most
        /// recently updated Normal join. Falls back to the base implementation when the event's
        /// cache is not loaded.
        /// </summary>
        public override CLEventUserJoin GetLastUpdateEntity(long eventId)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.OrderByDescending(t => t.UpdateTime).FirstOrDefault(t => t.Status == HYEnum.JoinStatus.Normal);
            }

            return base.GetLastUpdateEntity(eventId);
        }

        /// <summary>
        /// A null filter is replaced by FilterCondition.DefaultEmptyCondition before delegating to
        /// GetFirstByFilters.
        /// </summary>
        public override CLEventUserJoin GetFirstByFilter(FilterCondition filter)
        {
            return GetFirstByFilters(new[] { filter ?? FilterCondition.DefaultEmptyCondition });
        }

        /// <summary>
        /// Uses the cache only when it holds at least one Normal join. An empty cached set falls
        /// through to the store instead of returning null from memory.
        /// </summary>
        public override CLEventUserJoin GetFirstByFilters(IList<FilterCondition> filters)
        {
            if (ApplicationFramework.CurrentEvent != null && EventJoinCacheManager.Default.TryGetEventAllJoins(ApplicationFramework.CurrentEvent.EventId, out var joins))
            {
                var list = joins.Where(t => t.Status == HYEnum.JoinStatus.Normal).ToList();
                var query = list.AsQueryable();

                if (query.Any())
                {
                    var filterExp = new EventJoinFilter2LinqParser(true).Parse(filters);
                    return query.ExpressionWhere(filterExp).FirstOrDefault();
                }
            }

            return DataAccess.GetFirstByFilters(filters);
        }

        /// <summary>
        /// When the filter is null, the cached path substitutes an EventId condition for the
        /// current event, while the store path passes the null through unchanged.
        /// </summary>
        public override IList<CLEventUserJoin> GetAllByFilter(FilterCondition filter)
        {
            if (ApplicationFramework.CurrentEvent != null && EventJoinCacheManager.Default.TryGetEventAllJoins(ApplicationFramework.CurrentEvent.EventId, out var joins))
            {
                var list = joins.Where(t => t.Status == HYEnum.JoinStatus.Normal).ToList();
                var query = list.AsQueryable();

                var filters = new List<FilterCondition>();
                if (filter != null)
                {
                    filters.Add(filter);
                }
                else
                {
                    filters.Add(FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId));
                }

                var filterExp = new EventJoinFilter2LinqParser(true).Parse(filters);
                return query.ExpressionWhere(filterExp).ToList();
            }

            return DataAccess.GetAllByFilter(filter);
        }

        /// <summary>
        /// The cached path adds no EventId condition; the caller's filters are applied to the
        /// current event's Normal joins only.
        /// </summary>
        public override IList<CLEventUserJoin> GetAllByFilters(IList<FilterCondition> filters)
        {
            if (ApplicationFramework.CurrentEvent != null && EventJoinCacheManager.Default.TryGetEventAllJoins(ApplicationFramework.CurrentEvent.EventId, out var joins))
            {
                var list = joins.Where(t => t.Status == HYEnum.JoinStatus.Normal).ToList();
                var query = list.AsQueryable();
                
                var filterExp = new EventJoinFilter2LinqParser(true).Parse(filters);
                return query.ExpressionWhere(filterExp).ToList();
            }

            return DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// Cached paging orders matches by JoinId with a 1-based pageIndex. For example, page 3 of
        /// size 10 returns matches 21 to 30 and reports the full match count as the total. A null
        /// filter becomes an EventId condition for the current event, as in GetAllByFilter.
        /// </summary>
        public override PagerDto<CLEventUserJoin> GetPagerByFilter(FilterCondition filter, int pageIndex, int pageSize)
        {
            if (ApplicationFramework.CurrentEvent != null && EventJoinCacheManager.Default.TryGetEventAllJoins(ApplicationFramework.CurrentEvent.EventId, out var joins))
            {
                var list = joins.Where(t => t.Status == HYEnum.JoinStatus.Normal).ToList();
                var query = list.AsQueryable();

                var filters = new List<FilterCondition>();
                if (filter != null)
                {
                    filters.Add(filter);
                }
                else
                {
                    filters.Add(FilterCondition.CreateFilterCondition("EventId", ApplicationFramework.CurrentEvent.EventId));
                }

                var filterExp = new EventJoinFilter2LinqParser(true).Parse(filters);
                var matches = query.ExpressionWhere(filterExp).ToList();
                return new PagerDto<CLEventUserJoin>(matches.OrderBy(t => t.JoinId).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList(), pageIndex, pageSize, matches.Count);
            }

            return DataAccess.GetPagerByFilter(filter, pageIndex, pageSize);
        }

        /// <summary>
        /// Same cached paging as GetPagerByFilter, applied to the caller's condition list as given.
        /// </summary>
        public override PagerDto<CLEventUserJoin> GetPagerByFilters(IList<FilterCondition> filters, int pageIndex, int pageSize)
        {
            if (ApplicationFramework.CurrentEvent != null && EventJoinCacheManager.Default.TryGetEventAllJoins(ApplicationFramework.CurrentEvent.EventId, out var joins))
            {
                var list = joins.Where(t => t.Status == HYEnum.JoinStatus.Normal).ToList();
                var query = list.AsQueryable();

                var filterExp = new EventJoinFilter2LinqParser(true).Parse(filters);
                var matches = query.ExpressionWhere(filterExp).ToList();

                return new PagerDto<CLEventUserJoin>(matches.OrderBy(t => t.JoinId).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList(), pageIndex, pageSize, matches.Count);
            }

            return DataAccess.GetPagerByFilters(filters, pageIndex, pageSize);
        }

        /// <summary>
        /// Empties the store and then the cache, so neither keeps joins the other has dropped.
        /// </summary>
        public override void Clear()
        {
            DataAccess.Clear();
            EventJoinCacheManager.Default.Clear();
        }

        /// <summary>
        /// Applies the same first-entity extra-field normalization as AddOrUpdateBatch, saves
        /// through base.SaveAll, and then pushes the entities into the cache.
        /// </summary>
        public override void SaveAll(IList<CLEventUserJoin> entities)
        {
            if (entities.Any())
            {
                var evt = GetEvent(entities[0].EventId);
                foreach (var item in entities)
                {
                    FormartExtFieldValue(item, evt);
                }
            }

            base.SaveAll(entities);
            if(entities != null && entities.Any())
            {
                EventJoinCacheManager.Default.RefreshJoins(entities);
            }
        }

        /// <summary>
        /// Cached counting applies the parsed filters to Normal joins of the current event;
        /// otherwise the base count is used.
        /// </summary>
        public override long GetListCountByFilters(IList<FilterCondition> filters)
        {
            if (ApplicationFramework.CurrentEvent != null && EventJoinCacheManager.Default.TryGetEventAllJoins(ApplicationFramework.CurrentEvent.EventId, out var joins))
            {
                var list = joins.Where(t => t.Status == HYEnum.JoinStatus.Normal).ToList();
                var query = list.AsQueryable();

                var filterExp = new EventJoinFilter2LinqParser(true).Parse(filters);
                return query.ExpressionWhere(filterExp).Count();
            }

            return base.GetListCountByFilters(filters);
        }

        /// <summary>
        /// Pages a caller-supplied list without touching the cache or the store. A null srcJoins
        /// acts as an empty list, non-Normal joins are dropped first, and a null condition is
        /// replaced by the status condition. For example, with 45 matches, pageSize 20 and
        /// pageIndex 3, the page holds matches 41 to 45 and the total is 45.
        /// </summary>
        public PagerDto<CLEventUserJoin> GetPagedJoins(IList<CLEventUserJoin> srcJoins, FilterCondition condition, int pageIndex, int pageSize)
        {
            var query = (srcJoins ?? new List<CLEventUserJoin>()).Where(t => t.Status == HYEnum.JoinStatus.Normal).ToList().AsQueryable();
            var filterExp = new EventJoinFilter2LinqParser(true).Parse(new[] { condition ?? DefaultJoinStatusCondition });
            var list = query.ExpressionWhere(filterExp).ToList();

            return new PagerDto<CLEventUserJoin>(list.OrderBy(t => t.JoinId).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList(), pageIndex, pageSize, list.Count);
        }

        public void CancelJoinSignInCode(long eventId, IList<long> joinIds)
        {
        }

        /// <summary>
        /// Marks each supplied join, scan log, contact and print-card log as no longer needing
        /// upload, and saves each kind in one batch through its own data-access interface. Null or
        /// empty lists are skipped. Joins go straight to DataAccess, so no normalization, logging
        /// or cache refresh happens here.
        /// </summary>
        public void UploadEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts, IList<PrintCardLog> printCardLogs)
        {
            if (joins != null && joins.Any())
            {
                foreach (var item in joins)
                {
                    item.NeedUpload = false;
                }

                DataAccess.AddOrUpdateBatch(joins);
            }

            if (scanLogs != null && scanLogs.Any())
            {
                foreach (var item in scanLogs)
                {
                    item.NeedUpload = false;
                }

                DataAccessInterfaceVisitor.Instance.GetInterface<IScanLogDataAccess>().AddOrUpdateBatch(scanLogs);
            }

            if (contacts != null && contacts.Any())
            {
                foreach (var item in contacts)
                {
                    item.NeedUpload = false;
                }

                DataAccessInterfaceVisitor.Instance.GetInterface<IJoinContactDataAccess>().AddOrUpdateBatch(contacts);
            }
            if (printCardLogs != null && printCardLogs.Any())
            {
                foreach (var item in printCardLogs)
                {
                    item.NeedUpload = false;
                }
                DataAccessInterfaceVisitor.Instance.GetInterface<IPrintCardLogDataAccess>().AddOrUpdateBatch(printCardLogs);
            }
        }

        /// <summary>
        /// Marks the join as paid and saves it through AddOrUpdate, so the usual normalization,
        /// logging and cache refresh apply. An unknown joinId does nothing.
        /// </summary>
        public void SetJoinOfflinePayCompleted(long joinId, string remark)
        {
            var join = GetModelByBusinessId(joinId);
            if (join != null)
            {
                join.IsPaid = true;
                AddOrUpdate(join);
            }
        }

        /// <summary>
        /// Lists joins a spot still expects that have no scan log for that spot's SpotId. For
        /// AllJoins, these are the event's joins minus the scanned uuids. For JoinUsers, the listed
        /// ids that no log carries. For Exclude, the event's joins minus both the listed ids and
        /// the scanned JoinIds. For ConditionCode, the joins matching the spot condition minus the
        /// scanned uuids. Any other rule, or an unknown spot, gives an empty list.
        /// </summary>
        public IList<CLEventUserJoin> GetSpotUnsigninJoins(long eid, long sid)
        {
            var list = new List<CLEventUserJoin>();
            var spot = BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetModelByBusinessId(sid);
            var scanLog = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
            if(spot != null)
            {
                FilterCondition fspot = FilterCondition.CreateFilterCondition("SpotId", sid);
                var logs = scanLog.GetAllByFilter(fspot);

                // Scanned uuids are de-duplicated, so a join scanned several times is excluded
                // once.
                var scanedUuids = logs.Select(t => t.UUId).Distinct().ToList();
                if (spot.UsersType == HYEnum.SpotUsersType.AllJoins)
                {
                    //所有参会者
                    return GetEventJoinExcludeUuids(eid, scanedUuids);
                }
                else if (spot.UsersType == HYEnum.SpotUsersType.JoinUsers && spot.UsersList.Count > 0)
                {
                    //排除已签到的参会者
                    var ids = spot.UsersList.Where(t => logs.All(x => x.JoinId != t)).ToList();

                    // For each listed id, the whole log list is checked; an id drops out as soon
                    // as any log carries it.
                    return GetEventJoinByIds(eid, ids);
                }
                else if(spot.UsersType == HYEnum.SpotUsersType.Exclude && spot.UsersList.Count > 0)
                {
                    //排除已签到和不需要签到的参会者
                    List<long> ids = new List<long>(spot.UsersList);
                    // Scanned join ids are appended to the excluded ids; GetEventJoinExcludeIds
                    // removes the duplicates.
                    ids.AddRange(logs.Select(t => t.JoinId).Distinct());

                    return GetEventJoinExcludeIds(eid, ids);
                }
                else if(spot.UsersType == HYEnum.SpotUsersType.ConditionCode && spot.Condition != null && !spot.Condition.IsEmpty)
                {
                    //符合条件的参会者
                    var filters = new List<FilterCondition>()
                    {
                        FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And),
                        spot.Condition
                    };
                    //排除已签到的参会者
                    list = GetAllByFilters(filters).Where(t => logs.All(x => x.UUId != t.uuid)).ToList();
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the joins a spot expects: all Normal joins, the listed ids, all but the listed
        /// ids, or those matching the spot condition. A JoinUsers or Exclude rule with an empty
        /// list, or a ConditionCode rule with no condition, falls back to all joins. An unknown
        /// spot gives an empty list.
        /// </summary>
        public IList<CLEventUserJoin> GetSpotShouldSignInJoins(long eid, long sid)
        {
            var spot = BusinessInterfaceVisitor.GetInterface<ISpotModel>().GetModelByBusinessId(sid);
            if(spot != null)
            {
                if (spot.UsersType == HYEnum.SpotUsersType.AllJoins)
                {
                    //所有参会者
                    return InnerGetEventAllJoins(eid);
                }
                else if (spot.UsersType == HYEnum.SpotUsersType.JoinUsers && spot.UsersList.Count > 0)
                {
                    return GetEventJoinByIds(eid, spot.UsersList).ToList();
                }
                else if (spot.UsersType == HYEnum.SpotUsersType.Exclude && spot.UsersList.Count > 0)
                {
                    return GetEventJoinExcludeIds(eid, spot.UsersList);
                }
                else if (spot.UsersType == HYEnum.SpotUsersType.ConditionCode && spot.Condition != null && !spot.Condition.IsEmpty)
                {
                    //符合条件的参会者
                    var filter = FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And);
                    return GetAllByFilters(new List<FilterCondition>() { filter, spot.Condition });
                }
                return InnerGetEventAllJoins(eid);
            }

            return new List<CLEventUserJoin>();
        }

        /// <summary>
        /// Fetches joins by id in pages of Builtin.DefaultReadLocalDataPageSize. Each page becomes
        /// one And group whose JoinId equality sub-conditions are joined by Or, and it is queried
        /// together with the EventId condition. For example, if the page size were 500, 1,200
        /// distinct ids would give 1200 / 500 = 2, plus 1 for the remainder, so three queries with
        /// 500, 500 and 200 ids. An empty list gives zero pages and an empty result.
        /// </summary>
        public IList<CLEventUserJoin> GetEventJoinByIds(long eid, List<long> jids)
        {
            var list = new List<CLEventUserJoin>();
            var ids = jids.Distinct().ToList();

            //21.10.20 修改sqlite太多变量的超过999的问题
            var page = ids.Count / Builtin.DefaultReadLocalDataPageSize + (ids.Count % Builtin.DefaultReadLocalDataPageSize > 0 ? 1 : 0);

            FilterCondition filter = FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And);
            for (int j = 0; j < page; j++)
            {
                var tempIds = ids.Skip(j * Builtin.DefaultReadLocalDataPageSize).Take(Builtin.DefaultReadLocalDataPageSize);
                var filters = new FilterCondition() { LogicType = FilterLogicType.And };
                foreach (var jid in tempIds)
                {
                    FilterCondition subFilter = FilterCondition.CreateFilterCondition(nameof(CLEventUserJoin.JoinId), jid, FilterCompareType.Equal, FilterLogicType.Or);
                    filters.SubFilterConditions.Add(subFilter);
                }

                var joins = GetAllByFilters(new List<FilterCondition>() { filter, filters });
                if (joins != null && joins.Any())
                {
                    list.AddRange(joins);
                }
            }
            return list;
        }

        /// <summary>
        /// Only the first 500 distinct ids go into the query as NotEqual conditions. The in-memory
        /// Where afterwards removes every excluded id, including any beyond those 500, so the
        /// result leaves out all of them whatever the list length.
        /// </summary>
        private IList<CLEventUserJoin> GetEventJoinExcludeIds(long eid, List<long> excludeIds)
        {
            var list = new List<CLEventUserJoin>();
            var ids = excludeIds.Distinct().ToList();

            FilterCondition filter = FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And);
            var tids = ids.Take(500);
            var filters = new FilterCondition() { LogicType = FilterLogicType.And };
            foreach (var id in tids)
            {
                FilterCondition f = FilterCondition.CreateFilterCondition(nameof(CLEventUserJoin.JoinId), id, FilterCompareType.NotEqual, FilterLogicType.And);
                filters.SubFilterConditions.Add(f);
            }

            var joins = GetAllByFilters(new List<FilterCondition>() { filter, filters });
            if (joins != null && joins.Any())
            {
                list.AddRange(joins.Where(t => !ids.Contains(t.JoinId)));
            }

            return list;
        }

        /// <summary>
        /// Same as GetEventJoinExcludeIds, excluding by uuid instead of JoinId.
        /// </summary>
        private IList<CLEventUserJoin> GetEventJoinExcludeUuids(long eid, List<string> excludeUuids)
        {
            var list = new List<CLEventUserJoin>();
            var ids = excludeUuids.Distinct().ToList();

            FilterCondition filter = FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And);
            var tids = ids.Take(500);
            var filters = new FilterCondition() { LogicType = FilterLogicType.And };
            foreach (var id in tids)
            {
                FilterCondition f = FilterCondition.CreateFilterCondition(nameof(CLEventUserJoin.uuid), id, FilterCompareType.NotEqual, FilterLogicType.And);
                filters.SubFilterConditions.Add(f);
            }

            var joins = GetAllByFilters(new List<FilterCondition>() { filter, filters });
            if (joins != null && joins.Any())
            {
                list.AddRange(joins.Where(t => !ids.Contains(t.uuid)));
            }

            return list;
        }

        /// <summary>
        /// Finds the spot's scan logs for the event, optionally bounded by AddTime: startTime is
        /// inclusive and endTime exclusive, each applied only when set and not IsNull(). The logs'
        /// uuids are resolved to joins through GetEventJoinByUuids, which removes duplicates, so a
        /// join scanned twice in the window appears once.
        /// </summary>
        public IList<CLEventUserJoin> GetSpotSignInJoins(long eid, long sid, DateTime? startTime = null, DateTime? endTime = null)
        {
            ScanLogModel model = new ScanLogModel();
            var filters = new List<FilterCondition>()
            {
                FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("SpotId", sid, FilterCompareType.Equal, FilterLogicType.And)
            };
            if(startTime != null && !startTime.Value.IsNull())
            {
                filters.Add(FilterCondition.CreateFilterCondition("AddTime", startTime.Value, FilterCompareType.GreaterThanOrEqual, FilterLogicType.And));
            }
            if (endTime != null && !endTime.Value.IsNull())
            {
                filters.Add(FilterCondition.CreateFilterCondition("AddTime", endTime.Value, FilterCompareType.LessThan, FilterLogicType.And));
            }
            var logs = model.GetAllByFilters(filters);
            if (logs.Any())
            {
                var uuids = logs.Select(t => t.UUId).ToList();

                return GetEventJoinByUuids(eid, uuids);
            }

            return new List<CLEventUserJoin>();
        }

        /// <summary>
        /// Same paging as GetEventJoinByIds, matching on uuid instead of JoinId.
        /// </summary>
        private IList<CLEventUserJoin> GetEventJoinByUuids(long eid, List<string> uuids)
        {
            var list = new List<CLEventUserJoin>();
            var ids = uuids.Distinct().ToList();

            //21.10.20 修改sqlite太多变量的超过999的问题
            var page = ids.Count / Builtin.DefaultReadLocalDataPageSize + (ids.Count % Builtin.DefaultReadLocalDataPageSize > 0 ? 1 : 0);

            FilterCondition filter = FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And);
            for (int j = 0; j < page; j++)
            {
                var tempIds = ids.Skip(j * Builtin.DefaultReadLocalDataPageSize).Take(Builtin.DefaultReadLocalDataPageSize);
                var filters = new FilterCondition() { LogicType = FilterLogicType.And };
                foreach (var jid in tempIds)
                {
                    FilterCondition subFilter = FilterCondition.CreateFilterCondition(nameof(CLEventUserJoin.uuid), jid, FilterCompareType.Equal, FilterLogicType.Or);
                    filters.SubFilterConditions.Add(subFilter);
                }

                var joins = GetAllByFilters(new List<FilterCondition>() { filter, filters });
                if (joins != null && joins.Any())
                {
                    list.AddRange(joins);
                }
            }
            return list;
        }

        public void BackupEventJoins(long eid)
        {

        }

        public void BackupEventJoinsAsync(BackupEventJoinsAsyncResult actionResult)
        {

        }

        public BackupEventJoinsAsyncResult GetBackupEventJoinsAsyncResult(long taskId)
        {
            return null;
        }

        /// <summary>
        /// Returns a contact's Normal joins, filtered in memory or read from the store with three
        /// And conditions.
        /// </summary>
        public IList<CLEventUserJoin> GetJoinsByContactId(long eid, long contactId)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eid, out var list))
            {
                return list.Where(t => t.JoinContactId == contactId && t.Status == HYEnum.JoinStatus.Normal).ToList();
            }

            FilterCondition[] filters = new[]
            {
                FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("JoinContactId", contactId, FilterCompareType.Equal, FilterLogicType.And),
                DefaultJoinStatusCondition
            };
            return DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// Copies each contact's mobile, email and name onto every Normal join linked to that
        /// contact id. All changed joins are then saved in one batch, and the cache is refreshed
        /// only when the store reports affected rows. If two contacts share an id, their joins are
        /// added twice and end with the later contact's values.
        /// </summary>
        public void RefreshJoinContactInfo(IList<CLJoinContact> contacts)
        {
            if (contacts != null && contacts.Any())
            {
                var changedJoins = new List<CLEventUserJoin>();
                foreach (var item in contacts)
                {
                    var joins = GetJoinsByContactId(item.EventId, item.JoinContactId);
                    if (joins.Any())
                    {
                        foreach (var j in joins)
                        {
                            j.ContactMobilePhone = item.MobilePhone;
                            j.ContactEmail = item.Email;
                            j.ContactName = item.RealName;
                            changedJoins.Add(j);
                        }
                    }
                }

                if (changedJoins.Any())
                {
                    if (DataAccess.AddOrUpdateBatch(changedJoins) > 0)
                    {
                        EventJoinCacheManager.Default.RefreshJoins(changedJoins);
                    }
                }
            }
        }

        public PagerDto<CLEventUserJoin> RefreshByPage(long eventId, FilterCondition filter, int pageIndex, int pageSize)
        {
            return null;
        }

        /// <summary>
        /// Reads candidate joins with an EventId condition that carries two sub-conditions: the
        /// image starts with RemoteImageFileHeader, and FaceStatus is not Unknown. In memory, a
        /// join is then kept only when its image starts with that header (ignoring case) or
        /// IsWebFile() is true. When isIncludeFailed is false, joins whose FaceStatus is Failed are
        /// also dropped.
        /// </summary>
        public List<CLEventUserJoin> GetNeedUploadToFaceStoreJoins(long eid, bool isIncludeFailed = true)
        {
            var filters = FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.Or);
            filters.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("EventUserJoinImage", Constants.DefaultConstant.RemoteImageFileHeader, FilterCompareType.StartWith, FilterLogicType.And));
            filters.SubFilterConditions.Add(FilterCondition.CreateFilterCondition("FaceStatus", HYEnum.FaceStatus.Unknown, FilterCompareType.NotEqual, FilterLogicType.And));
            var joins = GetAllByFilter(filters).Where(t => t.EventUserJoinImage.StartsWith(Constants.DefaultConstant.RemoteImageFileHeader, StringComparison.InvariantCultureIgnoreCase) || t.EventUserJoinImage.IsWebFile());
            if (!isIncludeFailed)
            {
                joins = joins.Where(t => t.FaceStatus != HYEnum.FaceStatus.Failed);
            }

            return joins.ToList();
        }

        /// <summary>
        /// Counts Normal joins with the given face status, in memory or through three And
        /// conditions in the store.
        /// </summary>
        public long GetEventJoinCountByFaceStatus(long eventId, HYEnum.FaceStatus faceStatus)
        {
            if (EventJoinCacheManager.Default.TryGetEventAllJoins(eventId, out var joins))
            {
                return joins.Count(t => t.FaceStatus == faceStatus && t.Status == HYEnum.JoinStatus.Normal);
            }

            FilterCondition[] filters = new[]
            {
                FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("FaceStatus", faceStatus, FilterCompareType.Equal, FilterLogicType.And),
                DefaultJoinStatusCondition
            };
            return DataAccess.GetListCountByFilters(filters);
        }

        /// <summary>
        /// Shared condition Status equals Normal, compared as the enum's name string. This one
        /// static instance is reused in many condition lists and nested as a sub-condition in two
        /// places, so changing it changes every query that uses it.
        /// </summary>
        private static readonly FilterCondition DefaultJoinStatusCondition = FilterCondition.CreateFilterCondition("Status", HYEnum.JoinStatus.Normal.ToString(), FilterCompareType.Equal, FilterLogicType.And);
    }
}
