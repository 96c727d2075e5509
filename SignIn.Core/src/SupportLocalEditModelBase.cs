/*
 * Base model for entities that can be edited locally, adding two queries for records of one event
 * that are still flagged for upload. Both build the same pair of filters, EventId equal to the
 * given id and NeedUpload equal to true joined by And, and hand them to DataAccess. One fetches
 * all matching records and the other only their count.
 */
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.DataAccess.Interface;
using System.Collections.Generic;
using SignIn.Core.Interface;
using SignIn.Entity;

namespace SignIn.Core
{
    public abstract class SupportLocalEditModelBase<TEntity> : AbstractModelBase<TEntity>, ISupportLocalEditModelBase<TEntity>
        where TEntity : SupportLocalEditObjectBase, new()
    {
        protected SupportLocalEditModelBase(IDataAccess<TEntity> dataAccess)
            : base(dataAccess)
        { }

        #region ISupportLocalEditModelBase<TEntity> 成员

        public virtual IList<TEntity> GetNeedUploadData(long eid)
        {
            IList<FilterCondition> conditions = new List<FilterCondition>()
            {
                FilterCondition.CreateFilterCondition("EventId",eid,FilterCompareType.Equal),
                FilterCondition.CreateFilterCondition("NeedUpload",true,FilterCompareType.Equal,FilterLogicType.And)
            };
            // Returns every match with no paging, so the list grows with the number of pending
            // records for that event.
            return this.DataAccess.GetAllByFilters(conditions);
        }

        public virtual long GetNeedUploadDataCount(long eid)
        {
            IList<FilterCondition> conditions = new List<FilterCondition>()
            {
                FilterCondition.CreateFilterCondition("EventId",eid,FilterCompareType.Equal),
                FilterCondition.CreateFilterCondition("NeedUpload",true,FilterCompareType.Equal,FilterLogicType.And)
            };
            return this.DataAccess.GetListCountByFilters(conditions);
        }
        #endregion
    }
}
