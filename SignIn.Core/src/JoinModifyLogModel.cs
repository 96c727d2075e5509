/*
 * Model for join modification logs that tracks which entries still wait for upload. The list and
 * count queries build the same filter: EventId equality joined with And to a sub-filter of two
 * Status conditions, WaitUpload and NeedReUpdaload. Upload status changes go straight to the log
 * data access through a cast.
 */
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Entity.JoinModifyLogs;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class JoinModifyLogModel : AbstractModelBase<JoinModifyLog>, IJoinModifyLogModel
    {
        public JoinModifyLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IJoinModifyLogDataAccess>())
        {
        }

        /// <summary>
        /// Casts DataAccess to IJoinModifyLogDataAccess; the constructor supplies that interface,
        /// so the cast holds for instances it builds.
        /// </summary>
        public void ChangeUploadStatus(long id, UploadStatus newStatus)
        {
            ((IJoinModifyLogDataAccess)DataAccess).ChangeUploadStatus(id, newStatus);
        }

        public IList<JoinModifyLog> GetWaitUploadLogs(long eid)
        {
            var filters = new List<FilterCondition>();
            // Event condition, combined with And with the status sub-filter added below.
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And));
            // This condition has no key or value of its own; it carries the two Status tests in
            // SubFilterConditions and joins them to the event test with And.
            FilterCondition subFilter = new FilterCondition
            {
                LogicType = FilterLogicType.And
            };
            // The two Status conditions are created without a logic type, so how they combine with
            // each other follows CreateFilterCondition's default.
            subFilter.SubFilterConditions.AddRange(new[]
                                                   {
                                                       FilterCondition.CreateFilterCondition("Status",
                                                                                             UploadStatus.WaitUpload,
                                                                                             FilterCompareType.Equal),
                                                       FilterCondition.CreateFilterCondition("Status",
                                                                                             UploadStatus.
                                                                                                 NeedReUpdaload,
                                                                                             FilterCompareType.Equal)
                                                   });
            filters.Add(subFilter);
            // Returns every matching log without paging.
            return GetAllByFilters(filters);
        }

        public long GetWaitUploadLogsCount(long eid)
        {
            // Must build the same filter as GetWaitUploadLogs so the count matches that list's
            // length for the same event.
            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eid, FilterCompareType.Equal, FilterLogicType.And));
            FilterCondition subFilter = new FilterCondition
            {
                LogicType = FilterLogicType.And
            };
            subFilter.SubFilterConditions.AddRange(new[]
                                                   {
                                                       FilterCondition.CreateFilterCondition("Status",
                                                                                             UploadStatus.WaitUpload,
                                                                                             FilterCompareType.Equal),
                                                       FilterCondition.CreateFilterCondition("Status",
                                                                                             UploadStatus.
                                                                                                 NeedReUpdaload,
                                                                                             FilterCompareType.Equal)
                                                   });
            filters.Add(subFilter);
            // Counts through GetListCountByFilters instead of loading the logs.
            return GetListCountByFilters(filters);
        }

        /// <summary>
        /// 上传合并数据日志
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="logs"></param>
        public void UploadJoinCombinedMoifyLogs(long eid, IList<JoinModifyLog> logs)
        {
          
        }
    }
}
