/*
 * Model for print card logs, with queries by event and by one attendee, optionally narrowed to a
 * spot. Per-attendee counts are built locally from those logs as a map of spot id to print
 * operation type to count, and are returned only when the application is offline. Uploading clears
 * each log's NeedUpload flag and saves the batch through the data store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class PrintCardLogModel : SupportLocalEditModelBase<PrintCardLog>, IPrintCardLogModel
    {
        public PrintCardLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IPrintCardLogDataAccess>())
        {
        }

        /// <summary>
        /// 获取活动下的所有打印记录
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public IList<PrintCardLog> GetEventAllPrintCardLogs(long eventId)
        {
            // Every print log of the event, unpaged.
            var filter = FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal);
            return GetAllByFilter(filter);
        }

        /// <summary>
        /// 获取活动下的参会人的所有打印记录
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="uuid"> </param>
        /// <param name="spotId"> </param>
        public IList<PrintCardLog> GetEventJoinAllPrintCardLogs(long eventId, string uuid, long spotId = 0)
        {
            var filters = new List<FilterCondition>();
            filters.Add(FilterCondition.CreateFilterCondition("EventId", eventId, FilterCompareType.Equal,
                                                              FilterLogicType.And));
            // JoinUid is matched exactly against uuid; all conditions are joined with And.
            filters.Add(FilterCondition.CreateFilterCondition("JoinUid", uuid,
                                                              FilterCompareType.Equal, FilterLogicType.And));
            // A spotId of 0 (the default) or below adds no spot condition, so logs from every spot
            // are returned.
            if (spotId > 0)
            {
                filters.Add(FilterCondition.CreateFilterCondition("SpotId", spotId,
                                                                  FilterCompareType.Equal, FilterLogicType.And));
            }
            return GetAllByFilters(filters);
        }

        /// <summary>
        /// 刷新活动下的所有打印记录，并返回
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public IList<PrintCardLog> RefreshEventAllPrintCardLogs(long eventId)
        {
            return null;
        }

        /// <summary>
        /// 统计活动指定参会人打印记录,并按打印类型分组统计
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="uuid"></param>
        /// <param name="spotId"></param>
        /// <returns></returns>
        public Dictionary<long, Dictionary<string, int>> GetEventJoinAllPrintCardLogCount(long eventId, string uuid,
                                                                                          long spotId = 0)
        {
            // Online mode returns null, so only offline callers get the locally built counts.
            if (ApplicationFramework.CurrentParameter.IsOnline)
            {
                return null;
            }
            return GetEventJoinLocalAllPrintCardLogCount(eventId, uuid, spotId);
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public override void Clear()
        {
            DataAccess.Clear();
        }

        public void UploadPrintLogs(IList<PrintCardLog> logs)
        {
            // logs must not be null; each entry's NeedUpload is cleared before the batch is
            // written through DataAccess.
            foreach (var item in logs)
            {
                item.NeedUpload = false;
            }
            DataAccess.AddOrUpdateBatch(logs);
        }

        /// <summary>
        /// 获取活动下本地指定参会人的所有打印记录
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="uuid"></param>
        /// <param name="spotId"></param>
        /// <returns></returns>
        public Dictionary<long, Dictionary<string, int>> GetEventJoinLocalAllPrintCardLogCount(long eventId, string uuid,
                                                                                               long spotId = 0)
        {
            // The outer key is SpotId, the inner key is PrintOperationType, and the value is how
            // many logs share both.
            var dict = new Dictionary<long, Dictionary<string, int>>();
            var models = GetEventJoinAllPrintCardLogs(eventId, uuid, spotId);
            // With no logs the loop is skipped and an empty dictionary comes back, never null.
            if (models.Any())
            {
                foreach (var printCardLog in models)
                {
                    // An inner dictionary is created the first time a log for that spot is seen.
                    if (!dict.ContainsKey(printCardLog.SpotId))
                    {
                        dict.Add(printCardLog.SpotId, new Dictionary<string, int>());
                    }
                    // A null operation type is counted under the empty string and also written
                    // back to the log object, so the loaded log is changed in place.
                    printCardLog.PrintOperationType = printCardLog.PrintOperationType ?? "";
                    if (!dict[printCardLog.SpotId].ContainsKey(printCardLog.PrintOperationType))
                    {
                        dict[printCardLog.SpotId].Add(printCardLog.PrintOperationType, 0);
                    }
                    // Example: logs (spot 5, Print), (spot 5, Print), (spot 5, null), (spot 7,
                    // Reprint) give {5: {Print: 2, "": 1}, 7: {Reprint: 1}}.
                    dict[printCardLog.SpotId][printCardLog.PrintOperationType]++;
                }
            }

            return dict;
        }

        /// <summary>
        /// //根据时间获取打印记录
        /// </summary>
        /// <param name="eid"></param>
        /// <param name="lastUpdateTime"></param>
        /// <returns></returns>
        public IList<PrintCardLog> GetPrintCardLogsByLastUpdateTime(long eid, DateTime lastUpdateTime)
        {
            return null;
        }
    }
}
