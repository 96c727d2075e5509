/*
 * Saves scan-failure logs through the scan-failed-log data access given to the base class.
 * Uploading marks every supplied log as not needing upload and saves them in one batch.
 */
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Core
{
    public class ScanFailedLogModel : SupportLocalEditModelBase<ScanFailedLog>, IScanFailedLogModel
    {
        public ScanFailedLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IScanFailedLogDataAccess>())
        {

        }

        public void UploadFailedLogs(IList<ScanFailedLog> logs)
        {
            if (logs != null && logs.Any())
            {
                foreach (var item in logs)
                {
                    // Cleared before the batch write, so each log is saved with NeedUpload false;
                    // null or empty input writes nothing.
                    item.NeedUpload = false;
                }
                this.DataAccess.AddOrUpdateBatch(logs);
            }
        }
        public override void Clear()
        {

        }
    }
}
