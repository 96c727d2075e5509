using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Framework;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IOperationLogModel : ISupportLocalEditModelBase<OperationLog>
    {
        [AutoUpload(typeof(IOperationLogRemoteModel))]
        void UploadLogs(IList<OperationLog> logs);
        IList<OperationLog> GetAllNeedUploadLogs();
    }
}
