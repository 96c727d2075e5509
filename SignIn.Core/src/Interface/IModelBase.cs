/*
 * Declares the local data contract that every entity model here shares, and three narrower
 * contracts built on it. One adds refreshing an event's records, one adds reading an event's
 * records still to upload and their count, and one adds paged refresh. Every entity type must
 * derive from EntityObjectBase and have a public parameterless constructor. Each filter query
 * comes twice, once for a list of FilterCondition and once for a single condition.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    /// <summary>
    /// 业务接口：一个实体的本地存取（AbstractModelBase 的公开成员）
    /// </summary>
    public interface IModelBase<TEntity> where TEntity : EntityObjectBase, new()
    {
        TEntity Create();
        void AddOrUpdate(TEntity entity);
        int AddOrUpdateBatch(IList<TEntity> entities);
        bool Delete(TEntity entity);
        bool Delete(long id);
        TEntity GetModelById(long id);
        /// <summary>
        /// The key is typed object, so this contract does not fix the business id's type.
        /// </summary>
        TEntity GetModelByBusinessId(object id);
        long GetListCountByFilters(IList<FilterCondition> filters);
        PagerDto<TEntity> GetPagerByFilters(IList<FilterCondition> filters, int pageIndex, int pageSize);
        TEntity GetFirstByFilters(IList<FilterCondition> filters);
        int DeleteByFilters(IList<FilterCondition> filters);
        /// <summary>
        /// The change is passed as an Action&lt;TEntity&gt; instead of field values, and an int is
        /// returned.
        /// </summary>
        int UpdateByFilters(IList<FilterCondition> filters, Action<TEntity> update);
        long GetListCountByFilter(FilterCondition filter);
        PagerDto<TEntity> GetPagerByFilter(FilterCondition filter, int pageIndex, int pageSize);
        TEntity GetFirstByFilter(FilterCondition filter);
        int DeleteByFilter(FilterCondition filter);
        int UpdateByFilter(FilterCondition filter, Action<TEntity> update);
        IList<TEntity> GetAllByFilters(IList<FilterCondition> filters);
        IList<TEntity> GetAllByFilter(FilterCondition filter);
        void Clear();
        void SaveAll(IList<TEntity> entities);
        /// <summary>
        /// Takes an event id, so the result is scoped to one event.
        /// </summary>
        TEntity GetLastUpdateEntity(long eventId);
    }

    /// <summary>
    /// 支持从云端按会议刷新的业务接口
    /// </summary>
    public interface ISupportSyncModelBase<TEntity> : IModelBase<TEntity> where TEntity : EntityObjectBase, new()
    {
        /// <summary>
        /// Declared without an attribute here; models deriving from this contract may declare their
        /// own tagged refresh methods.
        /// </summary>
        IList<TEntity> RefreshByEventId(long eventId);
    }

    /// <summary>
    /// 支持本地编辑、稍后上传的业务接口
    /// </summary>
    public interface ISupportLocalEditModelBase<TEntity> : IModelBase<TEntity> where TEntity : EntityObjectBase, new()
    {
        IList<TEntity> GetNeedUploadData(long eid);
        long GetNeedUploadDataCount(long eid);
    }

    /// <summary>
    /// 支持从云端分页刷新的业务接口
    /// </summary>
    public interface ISupportRefreshByPageModelBase<TEntity> : IModelBase<TEntity> where TEntity : EntityObjectBase, new()
    {
        /// <summary>
        /// Takes an event id with a page index and a page size, and returns a
        /// PagerDto&lt;TEntity&gt;.
        /// </summary>
        PagerDto<TEntity> RefreshByPage(long eventId, int pageIndex, int pageSize);
    }
}
