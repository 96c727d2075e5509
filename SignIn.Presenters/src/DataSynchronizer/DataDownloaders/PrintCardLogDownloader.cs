/*
 * Downloads all print card logs of one event with a single call to
 * IPrintCardLogModel.RefreshEventAllPrintCardLogs and returns them copied into a new list.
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
    public class PrintCardLogDownloader : IDataDownloader<PrintCardLog>
    {
        protected IPrintCardLogModel PrintCardLogModel { get; private set; }

        public PrintCardLogDownloader(long eid)
        {
            // Event ids of zero or below are refused at construction with InvalidEventException.
            if (eid <= 0)
            {
                throw new InvalidEventException(eid);
            }
            this.EventId = eid;
            this.PrintCardLogModel = BusinessInterfaceVisitor.GetInterface<IPrintCardLogModel>();
        }

        public Type DataType
        {
            get { return typeof(PrintCardLog); }
        }

        public string DataTypeDescription
        {
            get { return SR.GetResource("打印记录"); }
        }

        public long EventId { get; private set; }

        public IList Download()
        {
            IList<PrintCardLog> printCardLogs = PrintCardLogModel.RefreshEventAllPrintCardLogs(EventId);
            // A null result from the model is passed on as null, not as an empty list.
            if (printCardLogs == null)
            {
                return null;
            }
            return printCardLogs.ToList();
        }
    }
}
