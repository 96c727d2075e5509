/*
 * Generic SQLite implementation of IDataAccess<T> for entities keyed by LocalId, which the other
 * data access classes inherit, often without adding anything. Each operation that touches data
 * opens its own database through the overridable OpenDatabase and disposes it before returning.
 * Most writes run in a transaction that is committed, or on error rolled back, logged and
 * rethrown. Filtered reads and bulk writes turn FilterCondition lists into a predicate with a
 * parser from ParserCreator and first try it as a typed expression on db.Table<T>(). If that
 * throws, they log it and rerun the untyped predicate through
 * LinqSearchMethodHelper.ExpressionWhere. Single-filter methods wrap their argument in a
 * one-element array and call the list variants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Common.Filters;
using SignIn.DataAccess.FilterParsers.Linq;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.SQLite;
using SignIn.Framework;

namespace SignIn.DataAccess.Sqlite
{
    /// <summary>
    /// T must derive from EntityObjectBase, which supplies the LocalId key behind every
    /// insert-or-update choice, delete and ordering here, and must have a parameterless
    /// constructor.
    /// </summary>
    public abstract class AbstractSqliteDao<T> : IDataAccess<T> where T : EntityObjectBase,new()
    {
        public  System.Type CurrentEntityType
        {
            get
            {
                return typeof(T);
            }
        }

        private static FilterParserCreator<T> s_parser_creator;
        /// <summary>
        /// Built afresh on each get, so each query gets a new Filter2LinqParser&lt;T&gt;;
        /// subclasses override this to supply a parser for their own filter fields, as
        /// EventJoinDataAccess does.
        /// </summary>
        protected virtual FilterParserCreator<T> ParserCreator
        {
            get
            {
                return new FilterParserCreator<T>(() => new Filter2LinqParser<T>(false));
            }
        }

        /// <summary>
        /// Keyed by property name, which lets subclasses check whether a field name matches a
        /// public read/write property of T.
        /// </summary>
        protected IDictionary<string,PropertyInfo> GetPublicCanReadWritePropertys() 
        {
            return CLRExtension.GetPublicCanReadWritePropertys(this.CurrentEntityType);
        }

        /// <summary>
        /// Called once per operation, and the caller's using block disposes the result; an override
        /// changes the database for every inherited method, including those that only delegate.
        /// </summary>
        protected virtual SqliteDb OpenDatabase()
        {
            return DbFactory.GetCurrentSqliteDb<T>();
        }
        #region IDataAccess<T> 成员

        /// <summary>
        /// Drops the table for T inside a transaction; on failure the drop is rolled back, logged
        /// against T and rethrown.
        /// </summary>
        public void Clear()
        {
            using (var db = OpenDatabase())
            {
                db.BeginTransaction();
                try
                {
                    db.DropTable<T>();
                    db.Commit();
                    
                }
                catch (Exception ex)
                {
                    db.Rollback();
                    Logger.Error<T>(ex);
                    throw;
                }
            }
        }

        public void AddOrUpdate(T entity)
        {
            using (var db = OpenDatabase())
            {
                db.BeginTransaction();
                try
                {
                    // A positive LocalId is taken to mean the row already exists, so 0 or a
                    // negative id inserts; e.g. LocalId 15 updates row 15, LocalId 0 inserts.
                    if (entity.LocalId > 0)
                    {
                        db.Update(entity);
                    }
                    else
                    {
                        db.Insert(entity);
                    }
                    db.Commit();
                }
                catch (Exception ex)
                {
                    db.Rollback();
                    Logger.Error<T>(ex);
                    throw;
                }
            }
        }

        public virtual int AddOrUpdateBatch(IList<T> entities)
        {
            using (var db = OpenDatabase())
            {
                db.BeginTransaction();
                try
                {
                    // Unlike AddOrUpdate this does not look at LocalId: the whole list goes
                    // through one insert call with the OR REPLACE modifier, and the method returns
                    // whatever InsertAll reports.
                    var result = db.InsertAll(entities, " OR REPLACE", true);
                    db.Commit();
                    return result;
                }
                catch (Exception ex)
                {
                    db.Rollback();
                    Logger.Error<T>(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Only LocalId is read, so a null entity fails before any database work.
        /// </summary>
        public bool Delete(T entity)
        {
            return Delete(entity.LocalId);
        }

        public bool Delete(long id)
        {
            using (var db = OpenDatabase())
            {
                db.BeginTransaction();
                try
                {
                    db.Delete<T>(id);
                    db.Commit();
                    // True only means the delete ran without an exception; it does not say whether
                    // a row with that id existed, and failures are rethrown rather than returned
                    // as false.
                    return true;
                }
                catch (Exception ex)
                {
                    db.Rollback();
                    Logger.Error<T>(ex);
                    throw;
                }
            }
        }

        public T GetModelById(long id)
        {
            using (var db = OpenDatabase())
            {
                return db.Get<T>(id);
            }
        }

        public long GetListCountByFilter(FilterCondition filter)
        {
            // A null filter is replaced with FilterCondition.DefaultEmptyCondition before
            // delegating, as every single-filter wrapper below does.
            return GetListCountByFilters(new FilterCondition[] { filter ?? FilterCondition.DefaultEmptyCondition });
        }

        /// <summary>
        /// 按条件获取 统计数
        /// </summary>
        /// <param name="filters"></param>
        /// <returns></returns>
        public virtual long GetListCountByFilters(IList<FilterCondition> filters)
        {
            using (var db = OpenDatabase())
            {
                // 解析条件值
                var parser = ParserCreator.Invoke();
                // Parsing happens outside the try, so an exception from the parser reaches the
                // caller without the fallback path.
                var predicate = parser.Parse(filters);
                try
                {
                    // The parser's result is untyped; it is cast here for the typed query, while
                    // the catch path passes the original object to LinqSearchMethodHelper.
                    var exp = predicate as Expression<Func<T, bool>>;
                    // Sqlite 查询
                    var result = db.Table<T>().Where(exp);
                    return result.Count();
                }
                catch (Exception ex)
                {
                    Logger.Error<T>(ex);
                    // 首先对实体进行Linq查询
                    var tempList = LinqSearchMethodHelper.ExpressionWhere(db.Table<T>().AsQueryable<T>(), predicate);
                    return tempList.Count();
                }
            }
        }

        public PagerDto<T> GetPagerByFilter(FilterCondition filter, int pageIndex, int pageSize)
        {
            return GetPagerByFilters(new[]{filter ?? FilterCondition.DefaultEmptyCondition }, pageIndex, pageSize);
        }

        public virtual PagerDto<T> GetPagerByFilters(System.Collections.Generic.IList<FilterCondition> filters, int pageIndex, int pageSize)
        {
            using (var db = OpenDatabase())
            {
                // 解析条件值
                var parser = ParserCreator.Invoke();
                var predicate = parser.Parse(filters);
                try
                {
                    // Pages are 1-based and ordered by LocalId: with pageIndex 3 and pageSize 20
                    // the next query skips 40 rows and returns rows 41 to 60.
                    var exp = predicate as Expression<Func<T, bool>>;
                    // Sqlite 查询
                    var tempList = db.Table<T>().Where(exp).OrderBy(t => t.LocalId).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                    // The total comes from a separate count over the unpaged predicate, so
                    // PagerDto gets the number of all matches, not of this page.
                    var count = db.Table<T>().Where(exp).Count();
                    return new PagerDto<T>(tempList, pageIndex, pageSize, count);
                }
                catch (Exception ex)
                {
                    Logger.Error<T>(ex);
                    // 首先对实体进行Linq查询
                    var seek = LinqSearchMethodHelper.ExpressionWhere(db.Table<T>().AsQueryable<T>(), predicate).OrderBy(t => t.LocalId);
                    // The fallback keeps the same LocalId ordering and paging arithmetic, and
                    // counts from the same ordered sequence.
                    var tempList = seek.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                    var count = seek.Count();
                    return new PagerDto<T>(tempList, pageIndex, pageSize, count);
                }
            }
        }

        public T GetFirstByFilter(FilterCondition filter)
        {
            return GetFirstByFilters(new[]{filter ?? FilterCondition.DefaultEmptyCondition });
        }

        public virtual T GetFirstByFilters(System.Collections.Generic.IList<FilterCondition> filters)
        {
            using (var db = OpenDatabase())
            {
                // 解析条件值
                var parser = ParserCreator.Invoke();
                var predicate = parser.Parse(filters);
                try
                {
                    var exp = predicate as Expression<Func<T, bool>>;
                        // Sqlite 查询
                    return db.Table<T>().Where(exp).OrderBy(t => t.LocalId).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    // This fallback applies no LocalId ordering, so the match it returns can
                    // differ from the typed path's.
                    Logger.Error<T>(ex);
                    // 首先对实体进行Linq查询
                    var tempList = LinqSearchMethodHelper.ExpressionWhere(db.Table<T>().AsQueryable<T>(), predicate);
                    return tempList.FirstOrDefault();
                }
            }
        }

        public int DeleteByFilter(FilterCondition filter)
        {
            return DeleteByFilters(new[] { filter ?? FilterCondition.DefaultEmptyCondition });
        }

        public virtual int DeleteByFilters(System.Collections.Generic.IList<FilterCondition> filters)
        {
            using (var db = OpenDatabase())
            {
                // The transaction is opened before parsing and spans both the lookup and every
                // delete, so the deletes commit together.
                db.BeginTransaction();
                // 解析条件值
                var parser = ParserCreator.Invoke();
                var predicate = parser.Parse(filters);
                List<T> tempList = null;

                try
                {
                    var exp = predicate as Expression<Func<T, bool>>;
                        // Sqlite 查询
                    tempList = db.Table<T>().Where(exp).OrderBy(t => t.LocalId).ToList();
                }
                catch (Exception ex)
                {
                    Logger.Error<T>(ex);
                    // 首先对实体进行Linq查询
                    var seek = LinqSearchMethodHelper.ExpressionWhere(db.Table<T>().AsQueryable<T>(), predicate);
                    tempList = seek.ToList();
                }
                // Matches are first loaded into a list, then deleted one by one by LocalId.
                foreach (var t in tempList)
                {
                    db.Delete<T>(t.LocalId);
                }
                db.Commit();
                // Returns the number of matched rows that were passed to Delete.
                return tempList.Count;
            }
        }

        public int UpdateByFilter(FilterCondition filter,Action<T> update)
        {
            return UpdateByFilters(new[] { filter ?? FilterCondition.DefaultEmptyCondition }, update);
        }

        public virtual int UpdateByFilters(System.Collections.Generic.IList<FilterCondition> filters, Action<T> update)
        {
            using (var db = OpenDatabase())
            {
                // One transaction covers loading the matches, the caller's edits and the
                // write-back.
                db.BeginTransaction();
                // 解析条件值
                var parser = ParserCreator.Invoke();
                var predicate = parser.Parse(filters);
                List<T> tempList =null;

                try
                {
                    var exp = predicate as Expression<Func<T, bool>>;
                        // Sqlite 查询
                    tempList = db.Table<T>().Where(exp).OrderBy(t => t.LocalId).ToList();
                }
                catch (Exception ex)
                {
                    Logger.Error<T>(ex);
                    // 首先对实体进行Linq查询
                    tempList = LinqSearchMethodHelper.ExpressionWhere(db.Table<T>().AsQueryable<T>(), predicate).ToList();
                }
                // The returned count is the number of entities handed to the delegate, e.g. 4
                // matches give 4 even if the delegate changes nothing.
                var index = 0;
                // 委托对每一条数据进行修改
                foreach (var t in tempList)
                {
                    // The delegate edits the loaded objects in place; nothing reaches the database
                    // until UpdateAll writes the whole list afterwards.
                    update(t);
                    index++;
                }
                
                db.UpdateAll(tempList,true);
                db.Commit();
                return index;
            }
        }

        /// <summary>
        /// Forwards to ApplicationFramework.ProgressReporter when one is set; any exception it
        /// throws is logged and swallowed, so a failing progress display cannot interrupt the data
        /// operation calling this.
        /// </summary>
        protected virtual void ShowProgress(int progress,string msg = "")
        {
            try
            {
                if (ApplicationFramework.ProgressReporter != null)
                {
                    ApplicationFramework.ProgressReporter(progress, msg, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Error<T>(ex);
            }
        }

        #endregion


        #region IDataAccess<T> 成员


        public virtual IList<T> GetAllByFilters(IList<FilterCondition> filters)
        {
            using (var db = OpenDatabase())
            {
                // 解析条件值
                var parser = ParserCreator.Invoke();
                var predicate = parser.Parse(filters);
                try
                {
                    var exp = predicate as Expression<Func<T, bool>>;
                        // Sqlite 查询
                    return (from t in db.Table<T>().Where(exp)
                                    orderby t.LocalId
                                    select t).ToList();
                }
                catch (Exception ex)
                {
                    Logger.Error<T>(ex);
                    // 首先对实体进行Linq查询
                    var tempList = LinqSearchMethodHelper.ExpressionWhere(db.Table<T>().AsQueryable<T>(), predicate);
                    // As in the other fallbacks, these results are not ordered by LocalId.
                    return tempList.ToList<T>();
                }
            }
        }

        #endregion

        /// <summary>
        /// 按条件获取所有的数据
        /// </summary>
        /// <returns></returns>
        public IList<T> GetAllByFilter(FilterCondition filter)
        {
            return GetAllByFilters(new[]{filter ?? FilterCondition.DefaultEmptyCondition });
        }
    }
}
