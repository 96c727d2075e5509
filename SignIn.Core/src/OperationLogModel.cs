/*
 * Model for operation logs that lists logs still flagged NeedUpload and marks uploaded ones by
 * clearing that flag and saving them as a batch.
 */
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.DataAccess.Interface;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using SignIn.Core.Interface;

namespace SignIn.Core
{
    public class OperationLogModel : SupportLocalEditModelBase<OperationLog>, IOperationLogModel
    {
        public OperationLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IOperationLogDataAccess>())
        { }


        /// <summary>
        /// 标记操作日志已同步
        /// </summary>
        /// <param name="logs"></param>
        public void UploadLogs(IList<OperationLog> logs)
        {
            // logs must not be null; the foreach would throw before anything is saved.
            foreach (var log in logs)
            {
                log.NeedUpload = false;
            }
            AddOrUpdateBatch(logs);
        }


        public IList<OperationLog> GetAllNeedUploadLogs()
        {
            // Unpaged equality filter on NeedUpload true, so logs saved by UploadLogs drop out of
            // this result.
            FilterCondition filter = FilterCondition.CreateFilterCondition("NeedUpload", true, FilterCompareType.Equal);
            return GetAllByFilter(filter);
        }
    }
}
