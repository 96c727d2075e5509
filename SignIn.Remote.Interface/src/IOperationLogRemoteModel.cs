using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Upload of the user's operation logs.
    /// </summary>
    public interface IOperationLogRemoteModel
    {
        void UploadLogs(IList<OperationLog> logs);
    }
}
