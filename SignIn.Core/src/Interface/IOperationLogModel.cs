/*
 * Local model of OperationLog with a batch upload tagged AutoUpload with IOperationLogRemoteModel.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IOperationLogModel : ISupportLocalEditModelBase<OperationLog>
    {
        [AutoUpload(typeof(IOperationLogRemoteModel))]
        void UploadLogs(IList<OperationLog> logs);
        /// <summary>
        /// Takes no event id, unlike the inherited GetNeedUploadData(eid).
        /// </summary>
        IList<OperationLog> GetAllNeedUploadLogs();
    }
}
