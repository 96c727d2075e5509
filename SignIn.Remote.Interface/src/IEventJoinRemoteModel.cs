/*
 * Declares the remote operations on an event's joins. They cover single and batch saving, deleting
 * and editing, and lookups by tracking code, ID card, mobile or name. They also cover whole-event
 * and paged downloads, version and time-based change queries, and sync and upload of joins
 * together with scan logs, contacts and print logs. Backup is offered as a blocking call and as an
 * asynchronous task whose result is read by task id.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// The joins (registered people) of an event.
    /// </summary>
    public interface IEventJoinRemoteModel
    {
        void AddOrUpdate(CLEventUserJoin join);
        bool Delete(CLEventUserJoin join);
        int BatchDelete(IList<CLEventUserJoin> joins);
        void ImportJoins(IList<CLEventUserJoin> joins);
        CLEventUserJoin GetEventJoinByTrackingCode(long eventId, string trackingCode);
        /// <summary>
        /// Despite the plural name this returns a single join, while the mobile and name lookups
        /// return lists.
        /// </summary>
        CLEventUserJoin GetEventJoinsByIdCardNo(long eventId, string idCardNo);
        IList<CLEventUserJoin> GetEventJoinsByMobile(long eventId, string mobile);
        IList<CLEventUserJoin> GetEventJoinsByNamePy(long eventId, string nameOrPy);
        IList<CLEventUserJoin> GetEventAllJoins(long eventId);
        IList<CLEventUserJoin> RefreshEventJoinsByIds(long eventId, IList<string> joinIds);
        IList<CLEventUserJoin> RefreshEventJoins(long eventId);
        IList<CLEventUserJoin> BigRefreshEventJoins(long eventId, int startBigPageIndex = 1);
        PagerDto<CLEventUserJoin> RefreshByPage(long eventId, int pageIndex, int pageSize);
        bool BatchEdit(IList<CLEventUserJoin> joins, CLEventUserJoinField field, string value);
        void BatchEditJoinsByFields(long eventId, IList<CLEventUserJoin> joins, IList<CLEventUserJoinField> fields, bool editLocal = false);
        /// <summary>
        /// Takes join ids of one event and returns a dictionary from long to long.
        /// </summary>
        IDictionary<long, long> GetEventJoinVersions(long eventId, IList<long> joinIds);
        IList<CLEventUserJoin> RefreshEventJoinsByLastUpdateTime(long eventId, DateTime lastUpdateTime);
        void CancelJoinSignInCode(long eventId, IList<long> joinIds);
        IList<CLEventUserJoin> SyncEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts);
        void UploadEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts, IList<PrintCardLog> printCardLogs);
        void SetJoinOfflinePayCompleted(long joinId, string remark);
        void BackupEventJoins(long eid);
        void BackupEventJoinsAsync(BackupEventJoinsAsyncResult actionResult);
        /// <summary>
        /// BackupEventJoinsAsync takes a result object, and a result of the same type is read back
        /// here by task id.
        /// </summary>
        BackupEventJoinsAsyncResult GetBackupEventJoinsAsyncResult(long taskId);
    }
}
