/*
 * Provides generic object-database persistence with one database file per entity type.
 * NDatabaseHelper<T> builds the file path from the type's short name, and Execute opens that file
 * for a single callback. NAbstractDatabaseDao<T> implements IDataAccess by running every operation
 * through Execute. Saving works as delete-then-store, so an entity's LocalId changes on each save.
 * Filter methods create a FilterParser<T> per call, and single-filter overloads wrap their
 * condition in a list. Failures mostly come back as default values; the batch delete and update
 * methods catch their own errors and return -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NDatabase;
using NDatabase.Api;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using System.IO;
using System.Configuration;

namespace SignIn.DataAccess.NDataBase
{
    public class NDatabaseHelper<T> where T:class{

        private static readonly string DbNameFormater = "Db02/_31Qd{0}.db";
        private static readonly object _state = new Object();
        private static Dictionary<string, NDatabaseHelper<T>> _DH = new Dictionary<string,NDatabaseHelper<T>> ();
        public static NDatabaseHelper<T> Odb
        {
            get {
                // Static fields are separate for each closed T, so _DH only ever holds the single
                // entry keyed by typeof(T).FullName. The helper is created on first access.
                var dbname = typeof(T).FullName;
                if (!_DH.ContainsKey (dbname)) {
                    _DH.Add (dbname, new NDatabaseHelper<T>());
                }
                return _DH [dbname];
            }
        }

        /// <summary>
        /// When the DbPath app setting is present, it replaces the application base directory as
        /// the folder for every database file.
        /// </summary>
        private static string BaseDirPath = ConfigurationManager.AppSettings["DbPath"] != null
            ? ConfigurationManager.AppSettings["DbPath"]
            : AppDomain.CurrentDomain.BaseDirectory;
        public static string GetDbName(string typename) {
          
            // Only the part after the last dot goes into DbNameFormater; for example,
            // SignIn.Entity.CLSynLog uses CLSynLog. Types with the same short name in different
            // namespaces therefore share one file.
            return Path.Combine(BaseDirPath , string.Format(DbNameFormater, typename.Split(new char[] {'.' }).LastOrDefault()));
        }
        /// <summary>
        /// Accepts a full or short type name and deletes that file. Failures are logged and not
        /// rethrown, unlike DeleteDb.
        /// </summary>
        public static void DeleteTable(string tableName) {
                try
                {
                    OdbFactory.Delete(GetDbName (tableName));
                }
                catch (Exception e)
                {
                    Common.Logger.Error<NDatabaseHelper<T>>(e);
                }
            
        }
        /// <summary>
        /// Private, so instances come only through Odb.
        /// </summary>
        private NDatabaseHelper() { 
        }
	    /// <summary>
	    /// Opens the file for each call and disposes it afterward. Exceptions are logged and
	    /// swallowed after what the callback left uncommitted is rolled back, so callers get
	    /// default(TResult): 0, false or null.
	    /// </summary>
	    public TResult Execute<TResult>(Func<IOdb, TResult> callback)
		{
		    // A null callback opens nothing.
		    if (callback == null) return default(TResult);
		    var result = default(TResult);
            using (var odb = OdbFactory.Open(GetDbName(typeof(T).FullName)))
            {
                try
                {
                    result = callback(odb);
                }
                catch (Exception e)
                {
                    Common.Logger.Error<NDatabaseHelper<T>>(e);
                    // The rollback runs while odb is still open, before the using block disposes
                    // it.
                    odb.Rollback();
                }
            }
          
            return result;
		}
        /// <summary>
        /// Deletes T's whole database file; exceptions reach the caller.
        /// </summary>
        public static void DeleteDb()
        {
            OdbFactory.Delete(GetDbName(typeof(T).FullName));
        }
    }
    public abstract class NAbstractDatabaseDao<T> : IDataAccess<T> where T : EntityObjectBase,new()
    {
        #region IDataAccess
        public static string PrivateLocalId="_privateid";
        /// <summary>
        /// A positive LocalId marks an object stored earlier: it is deleted, the entity is stored
        /// as a new object, and LocalId takes the new object id. A LocalId of 0 simply inserts.
        /// </summary>
        public virtual void AddOrUpdate(T entity)
        {
           
            // If the callback fails, the delete is rolled back and LocalId keeps the stored id.
            NDatabaseHelper<T>.Odb.Execute(odb => {
                if(entity.LocalId>0)
                odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(entity.LocalId));
                var result= odb.Store(entity).ObjectId;
                odb.Commit();
                return entity.LocalId = result;
            });
            
        }

        public virtual void DeleteTable()
        {
            NDatabaseHelper<T>.DeleteDb();
        }

        public virtual int AddOrUpdateBatch(IList<T> entities)
        {
            if (entities == null || entities.Count <= 0)
                return 0;

            return NDatabaseHelper<T>.Odb.Execute(odb =>
            {
                int storedCount = 0;
                foreach (var t in entities)
                {
                    // A failed delete for one entity is ignored so the rest of the batch
                    // continues, and all stores share one Commit. The count equals entities.Count,
                    // or 0 when a store or the commit throws and Execute rolls back.
                    if (t.LocalId > 0)
                    {
                        try
                        {
                            odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(t.LocalId));
                        }
                        catch (Exception)
                        {
                        }
                    }
                    t.LocalId = odb.Store(t).ObjectId;
                    storedCount++;
                }
                odb.Commit();
                return storedCount;
            });
        }

        public virtual bool Delete(T entity)
        {
            // A null entity returns false without opening the database.
            if (entity == null)
                return false;
            return Delete(entity.LocalId);
        }
        public bool Delete(long id)
        {
            // Returns true unless the delete throws; Execute then logs the error and returns
            // false.
            return NDatabaseHelper<T>.Odb.Execute(odb =>
            {
                odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(id));
                return true;
            });
        }
        public virtual T GetModelById(long id)
        {
            // Any exception from the lookup or the cast yields null through Execute.
            return NDatabaseHelper<T>.Odb.Execute(odb =>
            {
                return (T)odb.GetObjectFromId(OIDFactory.BuildObjectOID(id));
            });

        }
        
        public virtual long GetListCountByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper<T>.Odb.Execute(odb =>
            {
                var query = odb.Query<T>();
                var parser = new FilterParser<T>();
                // Parse registers its constraints on query through Descend and Constrain, so the
                // returned root is not needed. Null or empty filters leave the query
                // unconstrained, and all T are counted.
                parser.Parse(query, filters);
                return query.Count();
            });
        }
        public virtual PagerDto<T> GetPagerByFilters(IList<FilterCondition> filters, int pageIndex, int pageSize)
        {
            // These checks run before Execute, so the exceptions reach the caller instead of being
            // logged.
            if (pageIndex < 1)
                throw new ArgumentOutOfRangeException("pageIndex");
            if (pageSize < 1)
                throw new ArgumentOutOfRangeException("pageSize");

            return NDatabaseHelper<T>.Odb.Execute(odb =>
            {
                var query = odb.Query<T>();
                var parser = new FilterParser<T>();
                parser.Parse(query, filters);
                // Bounds are zero-based: pageIndex 3 with pageSize 10 gives start 20 and end 30,
                // which Execute receives as start and end indexes.
                var end = pageIndex * pageSize;
                var start = end - pageSize;
                // Counted before paging, so PagerDto gets the total number of matches, not the
                // page size.
                var count = query.Count();
                var objectSet = query.Execute<T>( true, start, end);
                var list = new List<T>();
                if (filters.Count(t => t.OrderBy!=null)>0)
                {
                    foreach (var t in objectSet)
                    {
                        list.Add(t);
                    }
                }
                else
                {
                    list = objectSet.ToList();
                }
                return new PagerDto<T>(list, pageIndex, pageSize, count);
            });
        }
        public virtual T GetFirstByFilters(IList<FilterCondition> filters)
        {
            // Uses a one-item first page, so the filters' OrderBy decides which object comes back.
            var pager = GetPagerByFilters(filters, 1, 1);
            if (pager.Data != null && pager.Data.Count > 0)
                return pager.Data[0];
            return default(T);
        }
        public bool SaveAll(IList<T> list, Action<T> action)
        {
            return NDatabaseHelper<T>.Odb.Execute(odb =>
            {
                try
                {
                    // action runs on each item before it is stored. The collected ids are copied
                    // to LocalId only after Commit succeeds, so after a failure the objects keep
                    // their old LocalId and false is returned. ids[i] belongs to list[i] because
                    // both follow list order.
                    var ids = new List<long>();
                    foreach (T obj in list)
                    {
                        if (action != null) action(obj);
                        if (obj.LocalId > 0)
                            odb.DeleteObjectWithId(OIDFactory.BuildObjectOID(obj.LocalId));
                        ids.Add(odb.Store(obj).ObjectId);
                    }
                    odb.Commit();
                    for (int i = 0; i < list.Count; i++)
                        list[i].LocalId = ids[i];
                    return true;
                }
                catch(Exception e)
                {
                    Logger.Error(e);
                    odb.Rollback();
                    return false;
                }
                
            });
	     }
        public virtual int DeleteByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper<T>.Odb.Execute(odb =>
            {
                try
                {
                    // Null, empty or all-invalid filters add no constraint, so every stored T is
                    // deleted. The return is the number of matches, or -1 after a logged rollback,
                    // which tells failure apart from 0 matches.
                    var query = odb.Query<T>();
                    var parser = new FilterParser<T>();
                    parser.Parse(query, filters);
                    var list = query.Execute<T>();
                    foreach (var t in list)
                    {
                        odb.Delete(t);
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
        public virtual int UpdateByFilters(IList<FilterCondition> filters, Action<T> update)
        {
            if (update == null)
                throw new ArgumentNullException("update");

            return NDatabaseHelper<T>.Odb.Execute(odb =>
            {
                try
                {
                    // Follows the same filter rules as DeleteByFilters: with no constraint, every
                    // stored T is passed to update. Each object is changed and stored again in
                    // this session, and LocalId is not reassigned, unlike in AddOrUpdate.
                    var query = odb.Query<T>();
                    var parser = new FilterParser<T>();
                    parser.Parse(query, filters);
                    var list = query.Execute<T>();
                    foreach (var t in list)
                    {
                        update(t);
                        odb.Store(t);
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
        public virtual int UpdateByFilters(IList<FilterCondition> filters, object update)
        {
            return -1;
        }


        #region IDataAccess<T>
        /// <summary>
        /// The single-condition overloads wrap the condition in a one-element list. A null
        /// condition becomes an empty list, which means no constraint at all.
        /// </summary>
        public long GetListCountByFilter(FilterCondition filter)
        {
            var filters = new List<FilterCondition>();
            if (filter != null)
                filters.Add(filter);

            return GetListCountByFilters(filters);
        }
        public PagerDto<T> GetPagerByFilter(FilterCondition filter, int pageIndex, int pageSize)
        {
            var filters = new List<FilterCondition>();
            if (filter != null)
                filters.Add(filter);
            return GetPagerByFilters(filters, pageIndex, pageSize);
        }
        public T GetFirstByFilter(FilterCondition filter)
        {
            var filters = new List<FilterCondition>();
            if (filter != null)
                filters.Add(filter);
            return GetFirstByFilters(filters);
        }
        public int DeleteByFilter(FilterCondition filter)
        {
            var filters = new List<FilterCondition>();
            if (filter != null)
                filters.Add(filter);
            return DeleteByFilters(filters);
        }
        public int UpdateByFilter(FilterCondition filter, Action<T> update)
        {
            var filters = new List<FilterCondition>();
            if (filter != null)
                filters.Add(filter);
            return UpdateByFilters(filters, update);
        }
        #endregion

        /// <summary>
        /// Removes T's entire database file instead of deleting objects one by one.
        /// </summary>
        public void DeleteAll()
        {
            NDatabaseHelper<T>.DeleteDb();
           
        }

        /// <summary>
        /// The rest of IDataAccess&lt;T&gt;: Clear drops the file as DeleteAll does; a null filter
        /// reads everything.
        /// </summary>
        public virtual void Clear()
        {
            DeleteAll();
        }
        public virtual IList<T> GetAllByFilters(IList<FilterCondition> filters)
        {
            return NDatabaseHelper<T>.Odb.Execute(odb =>
            {
                var query = odb.Query<T>();
                new FilterParser<T>().Parse(query, filters);
                // ToList copies the results while the database is still open inside Execute; a
                // failure returns null.
                return (IList<T>)query.Execute<T>().ToList();
            });
        }
        public IList<T> GetAllByFilter(FilterCondition filter)
        {
            var filters = new List<FilterCondition>();
            if (filter != null)
                filters.Add(filter);
            return GetAllByFilters(filters);
        }
        #endregion
        #region IDataAccess Members

        public Type CurrentEntityType
        {
            get { return typeof(T); }
        }

        #endregion
    }
}
