/*
 * Uploads an event's pending failed sign-in scan records, following the same pattern as the
 * offline-payment uploader. Upload fetches the records still waiting, and when there are any the
 * upload runs inside an UploadDataLogScope that defaults to success. An exception is written into
 * the scope and then rethrown, and the scope's Dispose persists the log either way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Presenters.DataSynchronizer.Scopes;

namespace SignIn.Presenters.DataSynchronizer.DataUploaders
{
    public class ScanFailedLogUploader : IDataUploader
    {
        private readonly IScanFailedLogModel _scanFailedLogModel;

        public Type DataType
        {
            get { return typeof (ScanFailedLog); }
        }

        public string DataTypeDescription
        {
            get { return Framework.Resource.SR.GetResource("签到失败记录"); }
        }

        public long EventId { get; private set; }

        public ScanFailedLogUploader(long eid)
        {
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;
            _scanFailedLogModel = BusinessInterfaceVisitor.GetInterface<IScanFailedLogModel>();
        }

        public IList Upload()
        {
            var logs = _scanFailedLogModel.GetNeedUploadData(EventId);
            if (logs.Any())
            {
                using (var log = new UploadDataLogScope<ScanFailedLog>(EventId, logs, true))
                {
                    try
                    {
                        // Unlike the offline-payment uploader, this model call takes only the
                        // records, not the event id.
                        _scanFailedLogModel.UploadFailedLogs(logs);
                    }
                    catch(Exception ex)
                    {
                        log.RecordError(ex);
                        throw;
                    }
                }
            }
            // Returns a copy of what was fetched; an empty pending set yields an empty list and
            // writes no upload log.
            return logs.ToList();
        }
    }
}
