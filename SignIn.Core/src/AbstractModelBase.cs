/*
 * Gives each entity model a business layer over the IDataAccess<TEntity> passed to its
 * constructor. The query, count, paging, delete and update members hand their arguments straight
 * to that data access. AddOrUpdate and AddOrUpdateBatch first call RestoreUneditableProperties,
 * which finds the stored copy of each entity so that values the screen could not edit are copied
 * back before saving. The stored copy is found by the business key property EntityHelper reports
 * for TEntity, with LocalId as the fallback. AbstractSuportRemoteModelBase adds the sync interface
 * on top of the same base.
 */
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using SignIn.DataAccess.Abstraction;
using SignIn.Common;
using SignIn.Common.Extensions;
using SignIn.Common.Enums;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    /// <summary>
    /// 业务接口基类
    /// </summary>
    public abstract class AbstractModelBase<TEntity> : IModelBase<TEntity> where TEntity : EntityObjectBase, new()
    {
        /// <summary>
        /// 实体对应的数据访问接口
        /// </summary>
        protected IDataAccess<TEntity> DataAccess { get; private set; }

        /// <summary>
        /// Each model keeps this data access for its whole life, so a null one fails here with
        /// ArgumentNullException rather than at the first query.
        /// </summary>
        protected AbstractModelBase(IDataAccess<TEntity> dataAccess)
        {
            if (dataAccess == null)
            {
                throw new ArgumentNullException("dataAccess");
            }
            DataAccess = dataAccess;
        }

        public virtual TEntity Create()
        {
            return new TEntity();
        }

        /// <summary>
        /// Restoring must run before the save, so that an entity bound from a form does not
        /// overwrite stored fields with default values.
        /// </summary>
        public virtual void AddOrUpdate(TEntity entity)
        {
            RestoreUneditableProperties(entity);
            this.DataAccess.AddOrUpdate(entity);
        }

        /// <summary>
        /// 重置界面上不可能修改的属性到待保存的实体上
        /// 因为界面上获取的实体，可能会丢掉某些不可编辑属性的值，导致直接保存后，会重置为默认值
        /// </summary>
        /// <param name="entity"></param>
        protected virtual void RestoreUneditableProperties(TEntity entity)
        {
            // A null entity skips the lookup entirely.
            if (entity != null)
            {
                // The business key is tried first. Only when it finds nothing and LocalId is
                // positive is the row looked up by LocalId, so a new entity with no key and
                // LocalId 0 gets nothing restored.
                TEntity oldEntity = this.GetModelByBusinessProperty(entity);
                if (oldEntity == null && entity.LocalId > 0)
                {
                    oldEntity = this.GetModelById(entity.LocalId);
                }
                if (oldEntity != null)
                {
                    // The copying itself is done by the entity's own RestoreUneditableProperties,
                    // with the stored copy as its source.
                    entity.RestoreUneditableProperties(oldEntity);
                }
            }
        }

        public virtual int AddOrUpdateBatch(IList<TEntity> entities)
        {
            // Null or empty input returns 0 without touching the data access.
            if (entities == null || entities.Count <= 0)
            {
                return 0;
            }
            // Restoring costs up to two lookups per entity, so it is skipped when the count under
            // DefaultEmptyCondition is zero. For example, 500 entities saved while that count is 0
            // go straight to the batch save with no lookups.
            if (this.GetListCountByFilter(FilterCondition.DefaultEmptyCondition) > 0)
            {
                foreach (TEntity entity in entities)
                {
                    this.RestoreUneditableProperties(entity);
                }
            }

            return this.DataAccess.AddOrUpdateBatch(entities);
        }

        public virtual bool Delete(TEntity entity)
        {
            return this.DataAccess.Delete(entity);
        }

        public virtual bool Delete(long id)
        {
            return this.DataAccess.Delete(id);
        }

        public virtual TEntity GetModelById(long id)
        {
            return this.DataAccess.GetModelById(id);
        }

        public virtual TEntity GetModelByBusinessId(object id)
        {
            // With no business key property there is nothing to filter on, so the call throws
            // NotSupportedException instead of returning null.
            var businessProperty = EntityHelper.GetBusinessProperty<TEntity>();
            if (businessProperty == null)
                throw new NotSupportedException(SR.GetResource("不支持当前操作，原因：没有定义相关业务主键！"));
            // These ids return null with no query: null, a boxed long of 0 or less, or an empty
            // string. Values of other types, such as a boxed int, are not screened and go into the
            // filter as they are.
            if (id == null || (id is long && (long)id <= 0) || (id is string && string.IsNullOrEmpty(id.ToString())))
                return null;

            var filter = new FilterCondition()
            {
                KeyName = businessProperty.Name,
                CompareType = FilterCompareType.Equal,
                Value = id,
                IsExtendField = false
            };
            var filters = new List<FilterCondition> { filter };
            return this.GetFirstByFilters(filters);
        }
        /// <summary>
        /// 获得与实体上自定义唯一主键相等的数据库存储的实体
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected virtual TEntity GetModelByBusinessProperty(TEntity entity)
        {
            PropertyInfo businessProperty = EntityHelper.GetBusinessProperty<TEntity>();
            if (businessProperty != null)
            {
                object val = businessProperty.GetValue(entity, null);
                // Null, or the default value of the property's type (0 for a long key), counts as
                // having no business key yet. No query is made in that case and null is returned.
                if (val != null && !businessProperty.PropertyType.IsDefaultValue(val))
                {
                    FilterCondition filter = new FilterCondition()
                    {
                        KeyName = businessProperty.Name,
                        CompareType = FilterCompareType.Equal,
                        Value = val,
                        IsExtendField = false
                    };
                    // Only the first match is used, so duplicate business keys in storage resolve
                    // to whichever row the data access returns first.
                    return this.GetFirstByFilter(filter);
                }
            }
            return null;
        }

        public virtual long GetListCountByFilters(IList<FilterCondition> filters)
        {
            return this.DataAccess.GetListCountByFilters(filters);
        }

        public virtual PagerDto<TEntity> GetPagerByFilters(IList<FilterCondition> filters, int pageIndex, int pageSize)
        {
            return this.DataAccess.GetPagerByFilters(filters, pageIndex, pageSize);
        }

        /// <summary>
        /// 根据filters过滤条件列表获得第一个匹配条件的项
        /// </summary>
        /// <param name="filters">过滤条件</param>
        /// <returns></returns>
        public virtual TEntity GetFirstByFilters(IList<FilterCondition> filters)
        {
            return this.DataAccess.GetFirstByFilters(filters);
        }

        public virtual int DeleteByFilters(IList<FilterCondition> filters)
        {
            return this.DataAccess.DeleteByFilters(filters);
        }

        public virtual int UpdateByFilters(IList<FilterCondition> filters, Action<TEntity> update)
        {
            return this.DataAccess.UpdateByFilters(filters, update);
        }

        /// <summary>
        /// This member is not virtual, and neither are DeleteByFilter and UpdateByFilter, so
        /// subclasses cannot replace it. AddOrUpdateBatch relies on it for its count check.
        /// </summary>
        public long GetListCountByFilter(FilterCondition filter)
        {
            return this.DataAccess.GetListCountByFilter(filter);
        }

        public virtual PagerDto<TEntity> GetPagerByFilter(FilterCondition filter, int pageIndex, int pageSize)
        {
            return this.DataAccess.GetPagerByFilter(filter, pageIndex, pageSize);
        }

        public virtual TEntity GetFirstByFilter(FilterCondition filter)
        {
            return this.DataAccess.GetFirstByFilter(filter);
        }

        public int DeleteByFilter(FilterCondition filter)
        {
            return this.DataAccess.DeleteByFilter(filter);
        }

        public int UpdateByFilter(FilterCondition filter, Action<TEntity> update)
        {
            return this.DataAccess.UpdateByFilter(filter, update);
        }

        public virtual IList<TEntity> GetAllByFilters(IList<FilterCondition> filters)
        {
            return this.DataAccess.GetAllByFilters(filters);
        }

        /// <summary>
        /// Does nothing when no ProgressReporter is set on ApplicationFramework, so models can
        /// report progress without checking for a listener.
        /// </summary>
        protected void ShowProgress(int progress, string msg = "", bool isShowInWaitting = true)
        {
            if (ApplicationFramework.ProgressReporter != null)
            {
                ApplicationFramework.ProgressReporter(progress, msg, isShowInWaitting);
            }
        }


        public virtual IList<TEntity> GetAllByFilter(FilterCondition filter)
        {
            return this.DataAccess.GetAllByFilter(filter);
        }

        /// <summary>
        /// Empty here. Several subclasses override it to clear their data access, while DeleteAll
        /// below clears storage directly.
        /// </summary>
        public virtual void Clear()
        {
        }

        /// <summary>
        /// Saves the batch without the restore step or count check that AddOrUpdateBatch performs,
        /// and discards the returned count.
        /// </summary>
        public virtual void SaveAll(IList<TEntity> entities)
        {
            this.DataAccess.AddOrUpdateBatch(entities);
        }

        public virtual TEntity GetLastUpdateEntity(long eventId)
        {
            return this.DataAccess.GetLastUpdateEntity(eventId);
        }

        /// <summary>
        /// 清空本地存储的全部数据（签到墙模型）
        /// </summary>
        public virtual void DeleteAll()
        {
            // Calls the data access Clear directly, so storage is emptied even in subclasses that
            // leave Clear empty.
            this.DataAccess.Clear();
        }
    }

    /// <summary>
    /// 支持云端数据刷新的业务接口基类
    /// </summary>
    public abstract class AbstractSuportRemoteModelBase<TEntity> : AbstractModelBase<TEntity>, ISupportSyncModelBase<TEntity>
        where TEntity : EntityObjectBase, new()
    {
        protected AbstractSuportRemoteModelBase(IDataAccess<TEntity> dataAccess)
            : base(dataAccess)
        {

        }

        public virtual IList<TEntity> RefreshByEventId(long eventId)
        {
            return null;
        }

    }
}
