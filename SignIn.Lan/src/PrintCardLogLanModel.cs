/*
 * Saves and reads print card logs over the LAN service. Saved and loaded logs have NeedUpload
 * cleared. The per-guest count lookup and batch upload pass straight through to QDServiceHelper.
 * Loading by last update time throws LanModelNotSupportedException.
 */
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Lan
{
    public class PrintCardLogLanModel : IPrintCardLogRemoteModel
    {
        public void AddOrUpdate(PrintCardLog log)
        {
            // NeedUpload is cleared only after the save call returns. If it throws, the flag stays
            // set.
            QDServiceHelper.SavePrintCardLog(log);
            log.NeedUpload = false;
        }

        public IList<PrintCardLog> RefreshEventAllPrintCardLogs(long eventId)
        {
            WarpedResponse<List<PrintCardLog>> logs = QDServiceHelper.GetEventAllPrintCardLogs(eventId);
            if (logs == null)
            {
                throw new SignInBaseException(SR.GetResource("无效的返回数据！"));
            }
            // A null response throws a generic message and a failed one throws the server's msg.
            // On success the logs are marked as already uploaded and returned, possibly null.
            if (!logs.success)
            {
                throw new SignInBaseException(logs.msg);
            }
            if (logs.data != null && logs.data.Any())
            {
                foreach (PrintCardLog log in logs.data)
                {
                    log.NeedUpload = false;
                }
            }
            return logs.data;
        }

        public Dictionary<long, Dictionary<string, int>> GetEventJoinAllPrintCardLogCount(long eventId, string uuid, long spotId = 0L)
        {
            // The result is keyed first by a long id and then by a string key to an int count. It
            // is returned unchanged from the service.
            return QDServiceHelper.GetEventJoinAllPrintCardLogCount(eventId, uuid, spotId);
        }

        public void UploadPrintLogs(IList<PrintCardLog> logs)
        {
            // Unlike AddOrUpdate, this leaves each log's NeedUpload flag as it was.
            QDServiceHelper.SavePrintCardLogs(logs);
        }

        public IList<PrintCardLog> GetPrintCardLogsByLastUpdateTime(long eid, DateTime lastUpdateTime)
        {
            throw new LanModelNotSupportedException();
        }
    }
}
