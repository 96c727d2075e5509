/*
 * Local model of ScanFailedLog with a batch upload tagged AutoUpload with
 * IScanFailedLogRemoteModel.
 */
using System;
using SignIn.Entity;
using System.Collections.Generic;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IScanFailedLogModel : ISupportLocalEditModelBase<ScanFailedLog>
    {
        [AutoUpload(typeof(IScanFailedLogRemoteModel))]
        void UploadFailedLogs(IList<ScanFailedLog> logs);
    }
}
