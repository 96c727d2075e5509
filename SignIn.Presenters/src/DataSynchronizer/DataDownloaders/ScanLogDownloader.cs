/*
 * Fetches every scan log of one event through IScanLogModel.RefreshEventScanLogs in one call and
 * returns them copied into a new list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.ServiceVisitors;
using SignIn.Framework.Resource;

namespace SignIn.Presenters.DataSynchronizer.DataDownloaders
{
    public class ScanLogDownloader : IDataDownloader<CLScanLog>
    {
        protected IScanLogModel ScanLogModel { get; private set; }

        public ScanLogDownloader(long eid)
        {
            // Construction throws InvalidEventException for any id that is zero or negative.
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            this.EventId = eid;
            this.ScanLogModel = BusinessInterfaceVisitor.GetInterface<IScanLogModel>();
        }

        public Type DataType
        {
            get { return typeof(CLScanLog); }
        }

        public string DataTypeDescription
        {
            get { return SR.GetResource("签到记录"); }
        }

        public long EventId { get; private set; }

        public IList Download()
        {
            IList<CLScanLog> scanLogs = ScanLogModel.RefreshEventScanLogs(EventId);
            // If the model returns null, the caller gets null rather than an empty list.
            if (scanLogs == null)
            {
                return null;
            }
            return scanLogs.ToList();
        }
    }
}
