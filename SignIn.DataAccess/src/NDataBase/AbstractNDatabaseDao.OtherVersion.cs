/*
 * Stores, reads, counts, pages, updates and deletes entities of type T in an NDatabase object
 * store, each operation handing its work as a lambda to NDatabaseHelper.Odb.Execute. Filtered
 * methods build odb.Query<T>(), let a fresh parser from ParserCreator add the FilterCondition
 * list, then count or execute the query. The single-filter methods wrap their argument into a list
 * and call the list versions. An entity's LocalId holds its NDatabase object id, and saving
 * replaces the stored object by deleting that id and storing anew, so callers must use the LocalId
 * written back after a save. Batch saves report progress through ShowProgress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NDatabase.Api.Query;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.DataAccess.FilterParsers.NDatabase;
using SignIn.Framework;
using NDatabase.Api;
using NDatabase;
namespace SignIn.DataAccess.NDataBase
{
    /// <summary>
    /// NDatebase对象存取抽象基类，ndatabase数据库持久化存储在独立的文件中，数据库名称=数据库存储目录
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class AbstractNDatabaseDao<T> : Interface.IDataAccess<T>, Interface.IDataAccess where T : EntityObjectBase, new()
    {
        /// <summary>
        /// Returns typeof(T), the one entity type every query and store in this class works on.
        /// </summary>
        public Type CurrentEntityType
        {
            get
            {
                return typeof(T);
            }
        }

        /// <summary>
        /// 每次在执行CRUD时必须提供一份Filter解析实现，用于解析各种查询条件，比如like、equals、gt、store，以及事务统一在此进行
        /// </summary>
        protected virtual FilterParserCreator<T> ParserCreator
        {
            get
            {
                // Each call of the returned delegate builds a new Filter2NDatabaseParser<T>, so
                // every query below is parsed by its own instance; a subclass overrides this
                // property to change how filters become query conditions.
                return () => new Filter2NDatabaseParser<T>();
            }
        }

        /// <summary>
        /// A LocalId above zero is treated as an existing stored object and deleted first. The
        /// store sits in finally, so it still runs and is committed when the delete throws, and
        /// that exception then reaches the caller. The new object id is written into LocalId inside
        /// the lambda, and the value Execute returns is assigned to LocalId as well.
        /// </summary>
        public virtual void AddOrUpdate(T entity)
        {
            entity.LocalId = NDatabaseHelper.Odb.Execute<long, T>(odb =>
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
        /// Null or empty input returns 0 without calling Execute. A delete that throws is caught
        /// and logged and the entity is still stored, so the returned count is the number of
        /// entities stored; a failing store propagates and leaves earlier batches committed.
        /// </summary>
        public virtual int AddOrUpdateBatch(IList<T> entities)
        {
            if (entities == null || entities.Count <= 0) return 0;
            return NDatabaseHelper.Odb.Execute<int, T>( odb =>
            {
                var count = 0;
                // Ceiling division: 250 entities give 250/100 = 2 plus 1 for the remainder of 50,
                // so 3 batches covering items 0 to 99, 100 to 199 and 200 to 249, while exactly
                // 200 entities give 2 batches.
                var batch = entities.Count / 100 + (entities.Count % 100 > 0 ? 1 : 0);    //批量递交
                for (var cursor = 0; cursor < batch; cursor++)
                {
                    var currentEntities = entities.Skip(cursor * 100).Take(100).ToList();
                    foreach (var entity in currentEntities)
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
                            // Storing inside finally means a failed delete of the old object never
                            // skips the save; the fresh object id replaces LocalId.
                            entity.LocalId = odb.Store(entity).ObjectId;

                        }
                        count++;
                        // count runs across all batches, so text goes out every tenth entity
                        // overall and once more for the last: 25 entities report at 10, 20 and 25,
                        // with the percent held at 0 until the final ShowProgress(100).
                        if (count % 10 == 0 || count == entities.Count)
                        {
                            ShowProgress(0, string.Format("成功保存{0}条数据...", count));
                        }
                    }
                    // One commit per batch of up to 100 entities.
                    odb.Commit();
                }
                ShowProgress(100);
                return count;
            });
        }

        public virtual bool Delete(T entity)
        {
            return Delete(entity.LocalId);
        }

        /// <summary>
        /// Returns true whenever DeleteObjectWithId returns without throwing, and any exception
        /// reaches the caller. Delete(T) passes LocalId, so it only reaches the stored object once
        /// a save has written that id back.
        /// </summary>
        public bool Delete(long id)
        {
            return NDatabaseHelper.Odb.Execute<bool, T>(delegate(IOdb odb)
            {
                odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(id));
                return true;
            });
        }

        public virtual T GetModelById(long id)
        {
            return NDatabaseHelper.Odb.Execute<T, T>(delegate(IOdb odb)
                {
                    // The cast to T throws InvalidCastException if the id belongs to an object of
                    // another type.
                    return (T)odb.GetObjectFromId(OIDFactory.BuildObjectOID(id));
                });
        }


        public virtual long GetListCountByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper.Odb.Execute<long, T>(delegate(IOdb odb)
                {
                    IQuery query = odb.Query<T>();
                    var parser = ParserCreator();
                    parser.Parse(query, filters);
                    return query.Count();
                });
        }

        /// <summary>
        /// pageIndex is 1-based: a pageIndex below 1 throws ArgumentOutOfRangeException, and a
        /// pageSize below 1 throws ArgumentNullException naming pageSize.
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
            return NDatabaseHelper.Odb.Execute<PagerDto<T>, T>(delegate(IOdb odb)
            {
                IQuery query = odb.Query<T>();
                var parser = ParserCreator();
                parser.Parse(query, filters);
                // startIndex holds the upper bound and endIndex the lower one, and they are passed
                // to Execute as endIndex, startIndex: pageIndex 3 with pageSize 20 gives
                // startIndex 60 and endIndex 40, so positions 40 to 60 are requested.
                var startIndex = pageIndex * pageSize;
                var endIndex = startIndex - pageSize;
                // Counted on the filtered query before the range is applied, so totalCount is the
                // number of all matches, not the size of this page.
                long totalCount = query.Count();
                IObjectSet<T> objectSet = query.Execute<T>(true, endIndex, startIndex);
                List<T> list = new List<T>();
                // Either branch copies the page into a new List<T>; the LINQ Count here throws
                // ArgumentNullException when filters is null.
                if (filters.Count(t=>t.OrderBy!=null)>0 )
                {
                    foreach (T item in objectSet)
                    {
                        list.Add(item);
                    }
                }
                else
                {
                    list = objectSet.ToList();
                }
                return new PagerDto<T>(list, pageIndex, pageSize, totalCount);
            });
        }

        public virtual T GetFirstByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper.Odb.Execute<T, T>(delegate(IOdb odb)
                {
                    IQuery query = odb.Query<T>();
                    var parser =  ParserCreator();
                    parser.Parse(query, filters);
                    return query.Execute<T>().GetFirst();
                });
        }

        /// <summary>
        /// Runs action on each entity before storing it, with one Commit for the whole list; unlike
        /// AddOrUpdate it neither deletes the object at LocalId nor writes a new id back. Any
        /// exception, including the NullReferenceException a null list raises in foreach, is
        /// logged, rolled back and returned as false.
        /// </summary>
        public bool SaveAll(IList<T> list, Action<T> action)
        {
            return NDatabaseHelper.Odb.Execute<bool, T>(delegate(IOdb odb)
                {
                    try
                    {
                        foreach (T entity in list)
                        {
                            if (action != null)
                            {
                                action(entity);
                            }
                            odb.Store(entity);
                        }
                        odb.Commit();
                        return true;
                    }
                    catch (Exception exception)
                    {
                        Logger.Error(exception);
                        odb.Rollback();
                        return false;
                    }
                });
        }

        /// <summary>
        /// Deletes every object the filters match under a single Commit; the result is
        /// objectSet.Count read after the commit, and -1 means an exception was logged and the work
        /// rolled back.
        /// </summary>
        public virtual int DeleteByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper.Odb.Execute<int, T>(delegate(IOdb odb)
                {
                    int count;
                    try
                    {
                        IQuery query = odb.Query<T>();
                        var parser = ParserCreator();
                        parser.Parse(query, filters);
                        IObjectSet<T> objectSet = query.Execute<T>();
                        foreach (T local in objectSet)
                        {
                            odb.Delete(local);
                        }
                        odb.Commit();
                        count = objectSet.Count;
                    }
                    catch (Exception exception)
                    {
                        Logger.Error(exception);
                        odb.Rollback();
                        count = -1;
                    }
                    return count;
                });
        }

        /// <summary>
        /// A null update throws before any query runs. Each match is changed in place by update and
        /// stored again under one Commit; the result is the number matched, or -1 after a logged
        /// exception and rollback.
        /// </summary>
        public virtual int UpdateByFilters(IList<FilterCondition> filters, Action<T> update)
        {
            if (update == null)
            {
                throw new ArgumentNullException("update");
            }
            return NDatabaseHelper.Odb.Execute<int, T>(delegate(IOdb odb)
                {
                    int count;
                    try
                    {
                        IQuery query = odb.Query<T>();
                        var parser = ParserCreator();
                        parser.Parse(query, filters);
                        IObjectSet<T> objectSet = query.Execute<T>();
                        foreach (T entity in objectSet)
                        {
                            update(entity);
                            odb.Store(entity);
                        }
                        odb.Commit();
                        count = objectSet.Count;
                    }
                    catch (Exception exception)
                    {
                        Logger.Error(exception);
                        odb.Rollback();
                        count = -1;
                    }
                    return count;
                });
        }

        public long GetListCountByFilter(FilterCondition filter)
        {
            // A null filter gives an empty list rather than a list holding null, so the list
            // overload receives no condition; the three wrappers below, before Clear, follow the
            // same rule.
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null)
            {
                filters.Add(filter);
            }
            return GetListCountByFilters(filters);
        }

        public PagerDto<T> GetPagerByFilter(FilterCondition filter, int pageIndex, int pageSize)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null)
            {
                filters.Add(filter);
            }
            return GetPagerByFilters(filters, pageIndex, pageSize);
        }

        public T GetFirstByFilter(FilterCondition filter)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null)
            {
                filters.Add(filter);
            }
            return GetFirstByFilters(filters);
        }


        public int DeleteByFilter(FilterCondition filter)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null)
            {
                filters.Add(filter);
            }
            return DeleteByFilters(filters);
        }

        public int UpdateByFilter(FilterCondition filter, Action<T> update)
        {
            List<FilterCondition> filters = new List<FilterCondition>();
            if (filter != null)
            {
                filters.Add(filter);
            }
            return UpdateByFilters(filters, update);
        }

        /// <summary>
        /// 清空删除数据
        /// </summary>
        public virtual void Clear()
        {
            // Works through NDatabaseHelper.DeleteTable<T>() instead of a filtered query, so it
            // takes no filters and returns no count.
            NDatabaseHelper.DeleteTable<T>();
        }

        /// <summary>
        /// 显示进度
        /// </summary>
        /// <param name="progress"></param>
        /// <param name="msg"></param>
        /// <param name="showInWaitingLayer"></param>
        protected virtual void ShowProgress(int progress, string msg = "", bool showInWaitingLayer = true)
        {
            // Exceptions from the reporter are logged and swallowed, so a failing progress display
            // cannot abort AddOrUpdateBatch midway; with no reporter set the call does nothing.
            try
            {
                if (ApplicationFramework.ProgressReporter != null)
                {
                    ApplicationFramework.ProgressReporter(progress, msg, showInWaitingLayer);
                }
            }
            catch (Exception ex)
            {
                Logger.Error<T>(ex);
            }
        }

        public virtual IList<T> GetAllByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper.Odb.Execute<List<T>, T>(delegate(IOdb odb)
            {
                IQuery query = odb.Query<T>();
                var parser = ParserCreator();
                parser.Parse(query, filters);
                query.Count();
                // Loads every match with no range; the OrderBy check below decides only how the
                // set is copied into the returned list.
                IObjectSet<T> objectSet = query.Execute<T>(true);
                List<T> list = new List<T>();
                if (filters.Count(t => t.OrderBy != null) > 0)
                {
                    foreach (T item in objectSet)
                    {
                        list.Add(item);
                    }
                }
                else
                {
                    list = objectSet.ToList();
                }
                return list;
            });
        }

        public IList<T> GetAllByFilter(FilterCondition filter)
        {
            // Unlike the other single-filter wrappers, a null filter becomes
            // FilterCondition.DefaultEmptyCondition, so the array always holds exactly one
            // condition.
            return GetAllByFilters(new[] { filter ?? FilterCondition.DefaultEmptyCondition});
        }
    }
}
