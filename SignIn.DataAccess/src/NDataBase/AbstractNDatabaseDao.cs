/*
 * Gives entities of type T an NDatabase-backed IDataAccess<T>: each operation passes a lambda to
 * NDatabaseHelper.Odb.Execute, and filtered operations build odb.Query<T>() and let a fresh parser
 * from ParserCreator apply the FilterCondition list before counting or executing. Saving replaces
 * an object by deleting the id in LocalId and storing the entity again, so LocalId is rewritten
 * with the new object id. Batch saves commit once per page of
 * Builtin.DefaultWriteLocalDataPageSize entities and report progress through ShowProgress.
 * Single-filter methods wrap their argument into a list, and GetLastUpdateEntity picks the newest
 * entity of one EventId in memory.
 */
using NDatabase;
using NDatabase.Api;
using NDatabase.Api.Query;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.DataAccess.FilterParsers.NDatabase;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.FilterParsers.NDatabase;
using System;
using System.Collections.Generic;
using System.Linq;
namespace SignIn.DataAccess.NDatabase
{
    /// <summary>
    /// Factory signature for a filter parser; ParserCreator returns one, and every filtered method
    /// calls it once per query.
    /// </summary>
    public delegate Filter2NDatabaseParser<T> FilterParserCreator<T>() where T : EntityObjectBase;

    public abstract class AbstractNDatabaseDao<T> : IDataAccess<T> where T : EntityObjectBase, new()
    {
        public Type CurrentEntityType { get { return typeof(T); } }
        /// <summary>
        /// The default creates a new Filter2NDatabaseParser&lt;T&gt; per call, so no parser state
        /// carries over between queries; subclasses override it to change how filters become query
        /// conditions.
        /// </summary>
        protected virtual FilterParserCreator<T> ParserCreator
        {
            get
            {
                return () => new Filter2NDatabaseParser<T>();
            }
        }

        #region IDataAccess<T> Members

        /// <summary>
        /// Updates by deleting the stored object and storing the entity again, so LocalId changes
        /// on every save; a store that fails leaves LocalId and the stored object as they were.
        /// </summary>
        public virtual void AddOrUpdate(T entity)
        {
            // LocalId is set inside the lambda and the value Execute returns is not used. Because
            // the store is in finally, a delete that throws still leads to a stored, committed
            // entity before the exception propagates.
            NDatabaseHelper.Odb.Execute<long, T>(odb =>
            {

                try
                {
                    if (entity.LocalId > 0)
                    {
                        odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(entity.LocalId));
                    }
                }
                finally
                {
                    entity.LocalId = odb.Store(entity).ObjectId;
                    odb.Commit();
                }
                return entity.LocalId;
            });
        }

        /// <summary>
        /// Null or empty input returns 0 without calling Execute. A failed delete is logged and the
        /// entity is stored anyway; a failing store propagates and leaves earlier pages committed.
        /// </summary>
        public virtual int AddOrUpdateBatch(IList<T> entities)
        {
            if (entities == null || entities.Count <= 0) return 0;
            return NDatabaseHelper.Odb.Execute<int, T>(odb =>
            {
                int eachSaveCount = 0;
                int oneSaveMaxCount = Builtin.DefaultWriteLocalDataPageSize;
                // Ceiling division by the page size, which must be positive because zero throws
                // DivideByZeroException: with a page size of 100, 250 entities give 2 + 1 = 3
                // pages, the last holding 50.
                int pageTotal = entities.Count / oneSaveMaxCount + ((entities.Count % oneSaveMaxCount) > 0 ? 1 : 0);
                for (int pageIndex = 0; pageIndex < pageTotal; pageIndex++)
                {
                    foreach (T entity in entities.Skip(pageIndex * oneSaveMaxCount).Take(oneSaveMaxCount).ToList())
                    {
                        try
                        {

                            if (entity.LocalId > 0)
                            {
                                odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(entity.LocalId));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error<T>(ex);
                        }
                        finally
                        {

                            entity.LocalId = odb.Store(entity).ObjectId;
                        }
                        eachSaveCount++;
                        // eachSaveCount spans all pages, so a message goes out every tenth entity
                        // overall plus once for the last; the template is looked up through
                        // SR.GetResource before the count is formatted in.
                        if (eachSaveCount % 10 == 0 || eachSaveCount == entities.Count)
                        {
                            ShowProgress(0, string.Format(Framework.Resource.SR.GetResource("成功保存{0}条数据..."), eachSaveCount));
                        }
                    }
                    // One commit per page, so entities of finished pages stay saved if a later
                    // store throws.
                    odb.Commit();

                }
                // The percent stays 0 during the loop and is reported as 100 only here.
                ShowProgress(100, "");
                return eachSaveCount;
            });
        }


        public virtual bool Delete(T entity)
        {
            return Delete(entity.LocalId);
        }

        public bool Delete(long id)
        {
            // Returns true whenever DeleteObjectWithId returns without throwing; exceptions reach
            // the caller. Delete(T) passes LocalId, so it needs the id written back by the last
            // save.
            return NDatabaseHelper.Odb.Execute<bool, T>(odb =>
            {
                odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(id));
                return true;
            });
        }
        public virtual T GetModelById(long id)
        {
            // The cast to T throws InvalidCastException if the id belongs to an object of another
            // type.
            return NDatabaseHelper.Odb.Execute<T, T>(odb => (T)odb.GetObjectFromId(OIDFactory.BuildObjectOID(id)));
        }

        public virtual long GetListCountByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper.Odb.Execute<long, T>(odb =>
            {
                var query = odb.Query<T>();
                ParserCreator().Parse(query, filters);
                return query.Count();
            });
        }

        /// <summary>
        /// pageIndex is 1-based: below 1 throws ArgumentOutOfRangeException, and a pageSize below 1
        /// throws ArgumentNullException naming pageSize.
        /// </summary>
        public virtual PagerDto<T> GetPagerByFilters(IList<FilterCondition> filters, int pageIndex, int pageSize)
        {
            if (pageIndex < 1)
            {
                throw new ArgumentOutOfRangeException("pageIndex");
            }
            if (pageSize < 1)
            {
                throw new ArgumentNullException("pageSize");
            }
            return NDatabaseHelper.Odb.Execute<PagerDto<T>, T>(odb =>
            {
                var query = odb.Query<T>();
                ParserCreator().Parse(query, filters);
                // Page 3 of size 20 gives end 60 and start 40, passed to Execute as the range 40
                // to 60; count comes from the filtered query before paging, so it is the total
                // number of matches.
                int end = (pageIndex) * pageSize;
                int start = end - pageSize;
                long count = query.Count();
                var os = query.Execute<T>(true, start, end);
                List<T> list = new List<T>();

                // Either branch copies the page into a new list; the LINQ Count here throws
                // ArgumentNullException when filters is null.
                if (filters.Count(t => t.OrderBy != null) > 0)
                {
                    foreach (T t in os)
                    {
                        list.Add(t);
                    }
                }
                else
                {
                    list = os.ToList();
                }
                return new PagerDto<T>(list, pageIndex, pageSize, count);
            });
        }
        /// <summary>
        /// 获取某筛选条件下的第一条数据对象
        /// </summary>
        public virtual T GetFirstByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper.Odb.Execute<T, T>(odb =>
            {
                var query = odb.Query<T>();
                ParserCreator().Parse(query, filters);
                return query.Execute<T>().GetFirst();
            });

        }

        /// <summary>
        /// Runs action before each store, so its changes are what gets saved, and deletes the old
        /// object of any entity with LocalId above zero. New ids are collected and written back
        /// only after Commit succeeds, so on failure every entity keeps its old LocalId while the
        /// work is rolled back and false returned.
        /// </summary>
        public bool SaveAll(IList<T> list, Action<T> action)
        {
            return NDatabaseHelper.Odb.Execute<bool, T>(odb =>
            {
                try
                {
                    var ids = new List<long>();
                    foreach (T t in list)
                    {
                        if (action != null)
                        {
                            action(t);
                        }
                        if (t.LocalId > 0)
                            odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(t.LocalId));
                        ids.Add(odb.Store(t).ObjectId);

                    }
                    odb.Commit();
                    // Pairs ids[i] with list[i], relying on foreach having visited the list in
                    // index order.
                    for (int i = 0; i < list.Count; i++)
                        list[i].LocalId = ids[i];
                    return true;
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                    odb.Rollback();
                    return false;
                }
            });

        }

        /// <summary>
        /// Deletes all matches under one commit and returns how many there were; -1 signals an
        /// exception that was logged and rolled back.
        /// </summary>
        public virtual int DeleteByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper.Odb.Execute<int, T>(odb =>
            {
                try
                {
                    var query = odb.Query<T>();
                    ParserCreator().Parse(query, filters);
                    var objects = query.Execute<T>();
                    foreach (var item in objects)
                    {
                        odb.Delete(item);
                    }
                    odb.Commit();
                    return objects.Count;
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                    odb.Rollback();
                    return -1;
                }
            });

        }


        /// <summary>
        /// A null update throws before Execute is called. Each match is modified by update and
        /// stored again under one commit; the result is the match count, or -1 after a logged
        /// exception and rollback.
        /// </summary>
        public virtual int UpdateByFilters(IList<FilterCondition> filters, Action<T> update)
        {
            if (update == null)
            {
                throw new ArgumentNullException("update");
            }
            return NDatabaseHelper.Odb.Execute<int, T>(odb =>
            {
                try
                {
                    var query = odb.Query<T>();
                    ParserCreator().Parse(query, filters);
                    var list = query.Execute<T>();
                    foreach (T model in list)
                    {
                        update(model);
                        odb.Store(model);
                    }
                    odb.Commit();
                    return list.Count;
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                    odb.Rollback();
                    return -1;
                }
            });

        }

        #endregion

        /// <summary>
        /// A null filter gives an empty list rather than a list holding null; the single-filter
        /// wrappers below follow the same rule, except GetAllByFilter.
        /// </summary>
        public long GetListCountByFilter(FilterCondition filter)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null) { filters.Add(filter); }
            return GetListCountByFilters(filters);
        }

        public PagerDto<T> GetPagerByFilter(FilterCondition filter, int pageIndex, int pageSize)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null) { filters.Add(filter); }
            return GetPagerByFilters(filters, pageIndex, pageSize);
        }

        public T GetFirstByFilter(FilterCondition filter)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null) { filters.Add(filter); }
            return GetFirstByFilters(filters);
        }

        public int DeleteByFilter(FilterCondition filter)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null) { filters.Add(filter); }
            return DeleteByFilters(filters);
        }

        public int UpdateByFilter(FilterCondition filter, Action<T> update)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null) { filters.Add(filter); }
            return UpdateByFilters(filters, update);
        }

        /// <summary>
        /// Removes T's stored data through NDatabaseHelper.DeleteTable&lt;T&gt;() instead of a
        /// query, so it takes no filters and reports no count.
        /// </summary>
        public virtual void Clear()
        {
            NDatabaseHelper.DeleteTable<T>();
        }

        protected virtual void ShowProgress(int progress, string msg = "", bool showInWaitingLayer = true)
        {
            try
            {
                // Copying the delegate into a local makes the null check and the call see the same
                // reporter even if ApplicationFramework.ProgressReporter changes in between;
                // reporter exceptions are logged and swallowed so a batch save keeps going.
                var reporter = ApplicationFramework.ProgressReporter;
                if (reporter != null)
                {
                    reporter(progress, msg, showInWaitingLayer);
                }
            }
            catch (Exception e)
            {
                Logger.Error<T>(e);
            }
        }

        public virtual IList<T> GetAllByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper.Odb.Execute<List<T>, T>(odb =>
            {
                var query = odb.Query<T>();
                ParserCreator().Parse(query, filters);
                var count = query.Count();
                // Loads all matches with no paging range; the OrderBy check below decides only how
                // the set is copied into the returned list.
                var os = query.Execute<T>(true);
                List<T> list = new List<T>();

                if (filters.Count(t => t.OrderBy != null) > 0)
                {
                    foreach (T t in os)
                    {
                        list.Add(t);
                    }
                }
                else
                {
                    list = os.ToList();
                }
                return list;
            });
        }

        public IList<T> GetAllByFilter(FilterCondition filter)
        {
            // A null filter becomes FilterCondition.DefaultEmptyCondition, so the list overload
            // always receives exactly one condition.
            return GetAllByFilters(new[] { filter ?? FilterCondition.DefaultEmptyCondition });
        }

        /// <summary>
        /// 获取最新(最后更新)的会议流水
        /// </summary>
        public T GetLastUpdateEntity(long eventId)
        {
            // Loads every entity whose EventId equals eventId, then sorts in memory by UpdateTime
            // descending; returns null when nothing matches, and ties keep the order
            // GetAllByFilters produced because OrderByDescending is stable.
            List<FilterCondition> filters = new List<FilterCondition>
            {
                FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal,
                    FilterLogicType.And, false, null)
            };
            return GetAllByFilters(filters).OrderByDescending(t => t.UpdateTime).FirstOrDefault();
        }
    }
}
