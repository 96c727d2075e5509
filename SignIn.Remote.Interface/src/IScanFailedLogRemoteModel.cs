/*
 * Declares a single call that uploads a batch of failed-scan logs.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Upload of failed scans.
    /// </summary>
    public interface IScanFailedLogRemoteModel
    {
        void UploadFailedLogs(IList<ScanFailedLog> logs);
    }
}
