/*
 * Uploads an event's pending offline-payment records for attendees and records each attempt in an
 * upload log. Upload asks the model for the records still waiting. Only when there are some does
 * it wrap the model's upload call in an UploadDataLogScope that starts out as successful. A
 * failure is written into that scope and rethrown, and disposing the scope still saves the log.
 * The fetched records are returned as a new list, which is empty when nothing was pending.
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
    public class JoinOfflinePayLogUploader : IDataUploader
    {
        private readonly IJoinOfflinePayLogModel _offliniePayLogModel;

        public Type DataType
        {
            get { return typeof (JoinOfflinePayLog); }
        }

        public string DataTypeDescription
        {
            get { return Framework.Resource.SR.GetResource("参会者线下付款记录信息"); }
        }

        public long EventId { get; private set; }

        public JoinOfflinePayLogUploader(long eid)
        {
            // Non-positive event ids are rejected up front, so EventId is always positive
            // afterwards.
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            EventId = eid;
            _offliniePayLogModel = BusinessInterfaceVisitor.GetInterface<IJoinOfflinePayLogModel>();
        }

        public IList Upload()
        {
            var logs = _offliniePayLogModel.GetNeedUploadData(EventId);
            if (logs.Any())
            {
                using (var log = new UploadDataLogScope<JoinOfflinePayLog>(EventId, logs, true))
                {
                    try
                    {
                        _offliniePayLogModel.UploadLogs(EventId, logs);
                    }
                    catch(Exception ex)
                    {
                        log.RecordError(ex);
                        throw;
                    }
                }
            }
            return logs.ToList();
        }
    }
}
