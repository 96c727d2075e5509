/*
 * Keeps a separate NDatabase file per event holding one ExtraQuickSearchIndex row per extra field
 * of each join (uuid, FieldName, Value), and answers filter searches over those rows with matching
 * join uuids. Instances are cached per event id in a static dictionary guarded by a lock. Each
 * operation opens the event's file, does its work and disposes it. A row whose uuid is "SyncTag"
 * marks a built index: CreateSyncTag deletes the file and writes that row, and
 * ExistQuickSearchIndexDb checks for it. Empty values are stored as "{null}", and searches map
 * empty filter values to the same marker so that blanks can be matched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NDatabase;
using NDatabase.Api;
using NDatabase.Api.Query;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.DataAccess.FilterParsers.NDatabase;
using SignIn.Entity;

namespace SignIn.DataAccess.NDatabase
{
    /// <summary>
    /// The constructor is private, so instances come from CreateSearchIndexCenter (cached) or from
    /// ExistQuickSearchIndexDb (uncached).
    /// </summary>
    public class EventJoinExtraQuickSearchIndexCenter
    {
        /// <summary>
        /// Shares the uuid column with join rows, so the tag is found by the same uuid lookup used
        /// for joins.
        /// </summary>
        private const string UUIdForSyncTag = "SyncTag";

        /// <summary>
        /// Selects the file that every instance method opens.
        /// </summary>
        private readonly long _currentEventId;

        private readonly string _debugLogPath;

        private void DebugToTxt(string msg, Exception ex = null)
        {
        }

        private EventJoinExtraQuickSearchIndexCenter(long eventId)
        {
            _currentEventId = eventId;
            _debugLogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                         string.Format("_Logs/Debug{0}.log", eventId));
        }

        /// <summary>
        /// The path under the application base directory is formatted by DbFactory.DbNameFormater
        /// from "EventExtraQuickSearchIndex" plus the id. For example, event 42 uses
        /// "EventExtraQuickSearchIndex42".
        /// </summary>
        private static string GetDbName(long eventId)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                                string.Format(DbFactory.DbNameFormater, "EventExtraQuickSearchIndex" + eventId));
        }

        /// <summary>
        /// 外部直接删除DB
        /// </summary>
        /// <param name="eventId"></param>
        public static void DeleteTable(long eventId)
        {
            // A missing file is a no-op. File errors are logged and then rethrown to the caller.
            try
            {
                var dbName = GetDbName(eventId);
                if (File.Exists(dbName))
                {
                    File.Delete(dbName);
                }
            }
            catch (Exception e)
            {
                Logger.Error<EventJoinExtraQuickSearchIndexCenter>(e);
                throw;
            }
        }

        /// <summary>
        /// 判断是否存在该会议的高级查询索引文件
        /// </summary>
        /// <returns></returns>
        public static bool ExistQuickSearchIndexDb(long eventId)
        {
            // The file is checked first, so no database is opened for an event that has no index
            // file.
            if (!File.Exists(GetDbName(eventId)))
            {
                return false;
            }
            var center = new EventJoinExtraQuickSearchIndexCenter(eventId);
            return center.HasSyncTag();
        }

        /// <summary>
        /// Keyed by event id. Entries are added but never removed.
        /// </summary>
        private static readonly IDictionary<long, EventJoinExtraQuickSearchIndexCenter> ExtraSearchIndexCenters =
            new Dictionary<long, EventJoinExtraQuickSearchIndexCenter>();

        public static EventJoinExtraQuickSearchIndexCenter CreateSearchIndexCenter(long eventId)
        {
            // The lock makes the check-and-add atomic, so concurrent callers asking for the same
            // id share one instance.
            lock (ExtraSearchIndexCenters)
            {
                if (ExtraSearchIndexCenters.ContainsKey(eventId))
                {
                    return ExtraSearchIndexCenters[eventId];
                }
                var center = new EventJoinExtraQuickSearchIndexCenter(eventId);
                ExtraSearchIndexCenters.Add(eventId, center);
                return center;
            }
        }

        /// <summary>
        /// Wipes the whole index file and stores a single tag row holding the current timestamp.
        /// Any failure is swallowed. AddOrUpdateBatch is called after this, because it only appends
        /// rows.
        /// </summary>
        public void CreateSyncTag()
        {
            try
            {
                //先清空DB
                DeleteTable(_currentEventId);

                using (var odb = OdbFactory.Open(GetDbName(_currentEventId)))
                {
                    var tag = new ExtraQuickSearchIndex()
                    {
                        uuid = UUIdForSyncTag,
                        Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")
                    };
                    odb.Store(tag);
                }
                DebugToTxt("CreateSyncTag Successed...");
            }
            catch (Exception ex)
            {
                DebugToTxt("CreateSyncTag Failed...", ex);
            }
        }

        /// <summary>
        /// True when at least one row carries the tag uuid.
        /// </summary>
        public bool HasSyncTag()
        {
            using (var odb = OdbFactory.Open(GetDbName(_currentEventId)))
            {
                var query = odb.Query<ExtraQuickSearchIndex>();
                query.Descend("uuid").Constrain(UUIdForSyncTag).Equal();
                return query.Count() > 0;
            }
        }

        /// <summary>
        /// Removes every row for the join's uuid under one commit. It returns false on any
        /// exception.
        /// </summary>
        public bool Delete(CLEventUserJoin join)
        {
            try
            {
                using (var odb = OdbFactory.Open(GetDbName(_currentEventId)))
                {
                    var query = odb.Query<ExtraQuickSearchIndex>();
                    query.Descend("uuid").Constrain(join.uuid).Equal();
                    var list = query.Execute<ExtraQuickSearchIndex>();
                    foreach (var item in list)
                    {
                        odb.Delete(item);
                    }
                    odb.Commit();
                    DebugToTxt(string.Format("Delete Join[{0}:{1}:{2}] Successed...", join.RealName, join.Mobile, join.uuid));
                    return true;
                }
            }
            catch (Exception ex)
            {
                DebugToTxt(string.Format("Delete Join[{0}:{1}:{2}] Failed...", join.RealName, join.Mobile, join.uuid), ex);
                return false;
            }
        }

        /// <summary>
        /// Old rows for this uuid are removed before the entries are stored, so updating a record
        /// replaces its rows.
        /// </summary>
        public bool AddOrUpdate(CLEventUserJoin join)
        {
            try
            {
                // A join with null or empty ExtraFields opens nothing and returns false, leaving
                // its old rows in place.
                if (join.ExtraFields != null && join.ExtraFields.Count > 0)
                {
                    using (var odb = OdbFactory.Open(GetDbName(_currentEventId)))
                    {
                        var oldQuery = odb.Query<ExtraQuickSearchIndex>();
                        oldQuery.Descend("uuid").Constrain(join.uuid).Equal();
                        foreach (var old in oldQuery.Execute<ExtraQuickSearchIndex>())
                        {
                            odb.Delete(old);
                        }
                        foreach (var ext in join.ExtraFields)
                        {
                            odb.Store(new ExtraQuickSearchIndex
                            {
                                FieldName = ext.Key,
                                uuid = join.uuid,
                                Value = string.IsNullOrEmpty(ext.Value) ? "{null}" : ext.Value.ToString()
                            });
                        }
                        odb.Commit();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                DebugToTxt(string.Format("Update Join[{0}:{1}:{2}] Failed...", join.RealName, join.Mobile, join.uuid), ex);
            }
            return false;
        }

        /// <summary>
        /// Only appends rows, without removing existing rows for the same uuid, and commits once
        /// for all joins. It returns false for a null or empty list or on any exception.
        /// </summary>
        public bool AddOrUpdateBatch(IList<CLEventUserJoin> joins)
        {
            if (joins != null && joins.Any())
            {
                try
                {
                    using (var odb = OdbFactory.Open(GetDbName(_currentEventId)))
                    {
                        foreach (var join in joins)
                        {
                            if (join.ExtraFields != null && join.ExtraFields.Count > 0)
                            {
                                foreach (var ext in join.ExtraFields)
                                {
                                    odb.Store(new ExtraQuickSearchIndex
                                    {
                                        FieldName = ext.Key,
                                        uuid = join.uuid,
                                        Value = string.IsNullOrEmpty(ext.Value) ? "{null}" : ext.Value.ToString()
                                    });
                                }
                            }
                        }
                        odb.Commit();
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        public IList<string> SearchUuid(IList<FilterCondition> filters)
        {
            using (var odb = OdbFactory.Open(GetDbName(_currentEventId)))
            {
                IEnumerable<string> uuids = null;
                DebugToTxt("SearchUUId Condition:");
                foreach (var filter in filters)
                {
                    DebugToTxt(filter.ToString());
                    // Each stored row holds one field, so each filter is searched on its own.
                    IQuery query = odb.Query<ExtraQuickSearchIndex>();
                    // Each filter becomes two conditions: FieldName equals the filter's KeyName,
                    // and Value is compared with the filter's CompareType. For example, Company
                    // Equal "X" matches rows with FieldName "Company" and Value "X".
                    var emptyValueFilterList = new List<FilterCondition>()
                    {
                        new FilterCondition
                        {                            
                            KeyName = "FieldName",
                            Value = filter.KeyName,
                            CompareType = FilterCompareType.Equal,
                            LogicType = FilterLogicType.And
                        },
                        new FilterCondition
                        {                            
                            KeyName = "Value",
                            Value = (filter.Value == null || string.IsNullOrEmpty(filter.Value.ToString())) ? "{null}" : filter.Value,
                            CompareType = filter.CompareType,
                            LogicType = FilterLogicType.And
                        }
                    };
                    // A parser over the ExtraQuickSearchIndex type itself, not the join type.
                    var parser =
                        new Filter2NDatabaseParser(typeof(ExtraQuickSearchIndex));
                    parser.Parse(query, emptyValueFilterList);
                    // Example of combining: filters A, then B (Or), then C (And) give (A ∪ B) ∩ C.
                    // The first filter's own LogicType is not used.
                    var filterUuids = query.Execute<ExtraQuickSearchIndex>().Select(t => t.uuid);
                    // The per-filter uuids are joined by each filter's own LogicType (Or a union,
                    // else an intersection); uuids starts as null for the first filter.
                    uuids = uuids == null ? filterUuids.ToList() : filter.LogicType == FilterLogicType.Or ? uuids.Union(filterUuids).ToList() : uuids.Intersect(filterUuids).ToList();
                }
                // With no filter every row is returned. A uuid can appear more than once when
                // one filter matches several rows.
                var uuidList = (uuids ?? odb.Query<ExtraQuickSearchIndex>().Execute<ExtraQuickSearchIndex>().Select(t => t.uuid)).ToList();
                // Aggregate throws on an empty sequence, so the result is logged only when there
                // is at least one uuid.
                if (uuidList.Any())
                {
                    DebugToTxt("SearchUUId Result:" + uuidList.Aggregate((a, b) => a + "," + b));
                }
                return uuidList;
            }
        }

        /// <summary>
        /// 历史从本地取的高级查询的索引库没有加载索引处理
        /// </summary>
        public void CheckSearchIndex()
        {
            // Adds the uuidIndex on uuid only when it is absent, so repeated calls are harmless.
            using (var odb = OdbFactory.Open(GetDbName(_currentEventId)))
            {
                if (!odb.IndexManagerFor<ExtraQuickSearchIndex>().ExistIndex("uuidIndex"))
                {
                    odb.IndexManagerFor<ExtraQuickSearchIndex>().AddIndexOn("uuidIndex", new[] { "uuid" });
                }
            }
        }
    }
}
