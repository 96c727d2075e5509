/*
 * Reads and saves event guests (joins) over the LAN service. Every list read goes through
 * InnerGetEventAllJoins, which clears NeedUpload on each guest and queues image downloads in
 * EventDownloadLanImageManager. Saving a guest merges the server-assigned id, version and sign-in
 * code back into the caller's object. Batch edits and mobile lookups also call the service. The
 * other operations throw LanModelNotSupportedException.
 */
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.Framework;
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
    public class EventJoinLanModel : IEventJoinRemoteModel, ISupportRefreshByPageModelBase<CLEventUserJoin>
    {
        public PagerDto<CLEventUserJoin> RefreshByPage(long eventId, int pageSize, int pageIndex)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLEventUserJoin> GetEventAllJoins(long eventId)
        {
            return InnerGetEventAllJoins(eventId);
        }

        /// <summary>
        /// GetEventAllJoins passes no ids; RefreshEventJoinsByIds passes the caller's list through
        /// to the service. A null or failed response gives null here, and each caller decides
        /// whether that throws.
        /// </summary>
        private IList<CLEventUserJoin> InnerGetEventAllJoins(long eventId, IList<string> joinIds = null)
        {
            WarpedResponse<List<CLEventUserJoin>> joins = QDServiceHelper.GetJoinList(eventId, joinIds);
            if (joins == null || !joins.success)
            {
                return null;
            }
            List<CLEventUserJoin> list = joins.data;
            if (list != null && list.Any())
            {
                foreach (CLEventUserJoin join in list)
                {
                    // These guests just came from the server, so they are marked as not needing
                    // upload. Otherwise a later sync would send them back.
                    join.NeedUpload = false;
                }
                // Image downloads are only queued here. The guests are returned before any file
                // has been saved locally.
                EventDownloadLanImageManager.Instance.DownloadJoinImages(list);
            }
            return list;
        }

        public IList<CLEventUserJoin> RefreshEventJoins(long eventId)
        {
            return BigRefreshEventJoins(eventId);
        }

        public IList<CLEventUserJoin> RefreshEventJoinsByIds(long eventId, IList<string> joinIds)
        {
            return InnerGetEventAllJoins(eventId, joinIds);
        }

        public IList<CLEventUserJoin> BigRefreshEventJoins(long eventId, int startBigPageIndex = 1)
        {
            // Paging is done client-side over the full list. The skip uses
            // DefaultDiffMaxDownloadSize and the take uses DefaultMaxDownloadSize.
            // startBigPageIndex 1 skips nothing, and 2 skips one DefaultDiffMaxDownloadSize. A
            // null result from InnerGetEventAllJoins throws SignInBaseException.
            IList<CLEventUserJoin> joins = InnerGetEventAllJoins(eventId);
            if (joins == null)
            {
                throw new SignInBaseException(SR.GetResource("无效的返回数据！"));
            }
            return joins.Skip((startBigPageIndex - 1) * Builtin.DefaultDiffMaxDownloadSize).Take(Builtin.DefaultMaxDownloadSize).ToList();
        }

        /// <summary>
        /// Throws on a null or failed response. The local object is updated only when the server
        /// returns data.
        /// </summary>
        public void AddOrUpdate(CLEventUserJoin join)
        {
            WarpedResponse<CLEventUserJoin> join2 = QDServiceHelper.SaveUser(join);
            if (join2 == null)
            {
                throw new SignInBaseException(SR.GetResource("无效的返回数据！"));
            }

            if (!join2.success)
            {
                throw new SignInBaseException(join2.msg);
            }
            if (join2.data != null)
            {
                MergeRemoteJoinToLocal(join2.data, join);
            }
        }

        /// <summary>
        /// Keeps an existing positive JoinId and only takes the server's id for a new guest. For
        /// example, a local JoinId of 0 with a remote JoinId of 57 becomes 57. The version (__v)
        /// and SignInCode always come from the server.
        /// </summary>
        private void MergeRemoteJoinToLocal(CLEventUserJoin remoteJoin, CLEventUserJoin localJoin)
        {
            if (remoteJoin != null && localJoin != null)
            {
                if (localJoin.JoinId <= 0)
                {
                    localJoin.JoinId = remoteJoin.JoinId;
                }
                localJoin.NeedUpload = false;
                localJoin.__v = remoteJoin.__v;
                localJoin.SignInCode = remoteJoin.SignInCode;
            }
        }

        public bool Delete(CLEventUserJoin join)
        {
            throw new LanModelNotSupportedException();
        }

        public int BatchDelete(IList<CLEventUserJoin> joins)
        {
            throw new LanModelNotSupportedException();
        }

        public void ImportJoins(IList<CLEventUserJoin> joins)
        {
            throw new LanModelNotSupportedException();
        }

        public bool BatchEdit(IList<CLEventUserJoin> joins, CLEventUserJoinField field, string value)
        {
            // The event id is read from the first guest, so all guests are expected to belong to
            // that event, and an empty list throws from the indexer. The ids are sent as one
            // comma-joined string, for example "12,15,20".
            WarpedResponse<ActionResult> result
                = QDServiceHelper.EditOneUserValue(joins[0].EventId, string.Join(",", joins.Select(t => t.JoinId.ToString()).ToArray()), field.FieldName, value);
            // True only when both the response wrapper and the inner ActionResult report success.
            // A null or failed wrapper gives false without throwing.
            return result != null && result.success && result.data.success;
        }

        public CLEventUserJoin GetEventJoinByTrackingCode(long @eventId, string trackingCode)
        {
            throw new LanModelNotSupportedException();
        }

        public CLEventUserJoin GetEventJoinsByIdCardNo(long eventId, string idCardNo)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLEventUserJoin> GetEventJoinsByMobile(long eventId, string mobile)
        {
            WarpedResponse<List<CLEventUserJoin>> joins = QDServiceHelper.GetJoinByMobile(eventId, mobile);
            // A null or failed response gives null instead of an exception, unlike AddOrUpdate.
            return joins != null && joins.success ? joins.data : null;
        }

        public IList<CLEventUserJoin> GetEventJoinsByNamePy(long eventId, string nameOrPy)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLEventUserJoin> SyncEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts)
        {
            throw new LanModelNotSupportedException();
        }

        public void BatchEditJoinsByFields(long eventId, IList<CLEventUserJoin> joins, IList<CLEventUserJoinField> fields, bool editLocal = false)
        {
            throw new LanModelNotSupportedException();
        }

        public IDictionary<long, long> GetEventJoinVersions(long eventId, IList<long> joinIds)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLEventUserJoin> RefreshEventJoinsByLastUpdateTime(long eventId, DateTime lastUpdateTime)
        {
            throw new LanModelNotSupportedException();
        }

        public void CancelJoinSignInCode(long eventId, IList<long> joinIds)
        {
            throw new LanModelNotSupportedException();
        }

        public void UploadEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts, IList<PrintCardLog> printCardLogs)
        {
            throw new LanModelNotSupportedException();
        }

        public void SetJoinOfflinePayCompleted(long joinId, string remark)
        {
            throw new LanModelNotSupportedException();
        }

        public void BackupEventJoins(long eid)
        {
            throw new LanModelNotSupportedException();
        }

        public void BackupEventJoinsAsync(BackupEventJoinsAsyncResult actionResult)
        {
            throw new LanModelNotSupportedException();
        }

        public BackupEventJoinsAsyncResult GetBackupEventJoinsAsyncResult(long taskId)
        {
            throw new LanModelNotSupportedException();
        }

        public PagerDto<CLEventUserJoin> RefreshByPage(long eventId, FilterCondition filter, int pageIndex, int pageSize)
        {
            throw new LanModelNotSupportedException();
        }
    }
}
