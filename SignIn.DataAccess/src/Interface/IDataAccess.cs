/*
 * Declares a DAO contract: a non-generic base exposing the entity type, and a generic set of save,
 * delete, count, paging, first-match and filtered update operations, each taking one filter
 * condition or a list.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Entity;

namespace SignIn.DataAccess.Interface
{
    /// <summary>
    /// A DAO of one entity type, whatever the back end.
    /// </summary>
    public interface IDataAccess
    {
        /// <summary>
        /// Lets callers identify a DAO's entity without knowing its type argument.
        /// </summary>
        Type CurrentEntityType { get; }
    }

    /// <summary>
    /// The operations the Sqlite, NDatabase and Mongodb DAOs share and the business models call.
    /// </summary>
    public interface IDataAccess<T> : IDataAccess where T : EntityObjectBase, new()
    {
        void Clear();
        void AddOrUpdate(T entity);
        int AddOrUpdateBatch(IList<T> entities);
        bool Delete(T entity);
        bool Delete(long id);
        T GetModelById(long id);
        long GetListCountByFilter(FilterCondition filter);
        long GetListCountByFilters(IList<FilterCondition> filters);
        PagerDto<T> GetPagerByFilter(FilterCondition filter, int pageIndex, int pageSize);
        /// <summary>
        /// Page indexes start at 1: the join DAO's GetAllByFilters requests pages i + 1.
        /// </summary>
        PagerDto<T> GetPagerByFilters(IList<FilterCondition> filters, int pageIndex, int pageSize);
        T GetFirstByFilter(FilterCondition filter);
        T GetFirstByFilters(IList<FilterCondition> filters);
        int DeleteByFilter(FilterCondition filter);
        int DeleteByFilters(IList<FilterCondition> filters);
        int UpdateByFilter(FilterCondition filter, Action<T> update);
        /// <summary>
        /// The join DAO runs update on each match, stores it, and returns the match count, or -1
        /// after a rollback.
        /// </summary>
        int UpdateByFilters(IList<FilterCondition> filters, Action<T> update);
        IList<T> GetAllByFilter(FilterCondition filter);
        IList<T> GetAllByFilters(IList<FilterCondition> filters);
    }
}
