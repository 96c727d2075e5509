/*
 * Model for import job log records built on the base model; its working query lists the logs of
 * one event by EventId, and Clear empties its data store.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Entity.Import;
using SignIn.Entity.Invoices;
using SignIn.Framework;

namespace SignIn.Core
{
    public class ImportJoinLogModel : AbstractModelBase<ImportJoinLog>, IImportJoinLogModel
    {
        /// <summary>
        /// The base model is bound to IImportJoinLogDataAccess from the shared
        /// DataAccessInterfaceVisitor instance, so reads and writes here go through that store.
        /// </summary>
        public ImportJoinLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IImportJoinLogDataAccess>())
        {
        }

        /// <summary>
        /// 清理内存数据
        /// </summary>
        public override void Clear()
        {
            DataAccess.Clear();
        }

        /// <summary>
        /// 刷新活动导入日志
        /// </summary>
        /// <returns></returns>
        public IList<ImportJoinLog> RefreshByEventId(long eventId)
        {
            return null;
        }

        public AsyncImportStateResult ImportAndSaveLogAsync(ImportJoinLog entity, bool cancelByOtherImport = false)
        {
            return null;
        }

        public AsyncImportStateResult GetAsyncImportStateResult(long eid, long logId)
        {
            return null;
        }

        /// <summary>
        /// 获取活动导入记录
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        public IList<ImportJoinLog> GetEventImportLogs(long eventId)
        {
            // Equality filter on EventId with no paging, so every import log of the event comes
            // back in one list.
            FilterCondition filter = FilterCondition.CreateFilterCondition("EventId", eventId,
                FilterCompareType.Equal);
            return GetAllByFilter(filter);
        }

        public AsyncImportStateResult ContinueImport(long eid, long logId, bool cancelByOtherImport = false,
            int saveType = 0)
        {
            return null;
        }
    }
}
