/*
 * Model for an event's join records (CLEventUserJoin), combining the local-edit and paged-refresh
 * base interfaces. AutoUpload marks the writes: Delete, batch delete and edits, import, sync,
 * upload, backups, sign-in code cancel and offline payment. AutoDownload marks the refreshes and a
 * few reads, and every tag names IEventJoinRemoteModel. Most lookups, counts, cache calls and spot
 * queries carry no tag.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IEventJoinModel : ISupportLocalEditModelBase<CLEventUserJoin>, ISupportRefreshByPageModelBase<CLEventUserJoin>
    {
        long GetCurrentEventJoinCount(long eventId);
        long GetCurrentSignInEventJoinCount(long eventId);
        [AutoDownload(typeof(IEventJoinRemoteModel))]
        IList<CLEventUserJoin> GetEventAllJoins(long eventId);
        CLEventUserJoin GetEventJoinByUuid(string uuid, bool useCache = true);
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        new bool Delete(CLEventUserJoin entity);
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        int BatchDelete(IList<CLEventUserJoin> joins);
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        void ImportJoins(IList<CLEventUserJoin> joins);
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        bool BatchEdit(IList<CLEventUserJoin> joins, CLEventUserJoinField field, string value);
        IList<CLEventUserJoin> GetEventJoinBySignInCode(long eventId, string signInCode);
        IList<CLEventUserJoin> GetEventJoinByTrackingCode(long eventId, string trackingCode);
        IList<CLEventUserJoin> GetEventJoinsByPersonId(long eventId, string personId);
        IList<CLEventUserJoin> GetEventJoinsByIdCardNo(long eventId, string idCardNo);
        /// <summary>
        /// isLike defaults to true; the other single-key lookups here take no such switch.
        /// </summary>
        IList<CLEventUserJoin> GetEventJoinsByMobile(long eventId, string mobile, bool isLike = true);
        /// <summary>
        /// Unlike the neighbouring GetEventJoinsBy lookups, this one carries AutoDownload.
        /// </summary>
        [AutoDownload(typeof(IEventJoinRemoteModel))]
        IList<CLEventUserJoin> GetEventJoinsByNamePy(long eventId, string nameOrPy);
        IList<CLEventUserJoin> GetEventJoinsByEmail(long eid, string email);
        /// <summary>
        /// Paged by pageIndex and pageSize, unlike the list lookups around it.
        /// </summary>
        PagerDto<CLEventUserJoin> GetEventJoinsByName(long eventId, string name, int pageIndex, int pageSize);
        long GetEventJoinCountByContactId(long eventId, long contactId);
        long GetEventPrintedJoinCountByContactId(long eventId, long contactId);
        long GetEventSignInJoinCountByContactId(long eventId, long contactId);
        CLEventUserJoin GetEventJoinByNameAndMobile(long eventId, string name, string mobile);
        /// <summary>
        /// Takes joins, scan logs and contacts and returns joins; UploadEventData takes the same
        /// lists plus print-card logs and returns nothing.
        /// </summary>
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        IList<CLEventUserJoin> SyncEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts);
        [AutoDownload(typeof(IEventJoinRemoteModel))]
        IList<CLEventUserJoin> RefreshEventJoins(long eventId);
        [AutoDownload(typeof(IEventJoinRemoteModel))]
        IList<CLEventUserJoin> RefreshEventJoinsByIds(long eventId, IList<string> joinIds);
        /// <summary>
        /// Redeclared with new and tagged; the FilterCondition overload further down carries no
        /// tag.
        /// </summary>
        [AutoDownload(typeof(IEventJoinRemoteModel))]
        new PagerDto<CLEventUserJoin> RefreshByPage(long eventId, int pageIndex, int pageSize);
        [AutoDownload(typeof(IEventJoinRemoteModel))]
        IList<CLEventUserJoin> RefreshEventJoinsByLastUpdateTime(long eventId, DateTime lastUpdateTime);
        void StartCache(long eventId);
        void RefreshCacheJoins(IList<CLEventUserJoin> joins);
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        void BatchEditJoinsByFields(long eventId, IList<CLEventUserJoin> joins, IList<CLEventUserJoinField> fields, bool editLocal = false);
        IList<CLEventUserJoin> GetPartnersByVirtualRoomNo(long eventId, string virtualRoomNo);
        IList<CLEventUserJoin> GetPartnersByRealRoomNo(long eventId, string realRoomNo);
        /// <summary>
        /// This overload also takes a hotel field and hotel name beside the real room number.
        /// </summary>
        IList<CLEventUserJoin> GetPartnersByRealRoomNo(long eventId, string realRoomNo, CLEventUserJoinField hotelField, string hotelName);
        [AutoDownload(typeof(IEventJoinRemoteModel))]
        IDictionary<long, long> GetEventJoinVersions(long eventId, IList<long> joinIds);
        /// <summary>
        /// Works on the srcJoins list the caller supplies, with a FilterCondition and paging.
        /// </summary>
        PagerDto<CLEventUserJoin> GetPagedJoins(IList<CLEventUserJoin> srcJoins, FilterCondition condition, int pageIndex, int pageSize);
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        void CancelJoinSignInCode(long eventId, IList<long> joinIds);
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        void UploadEventData(long eventId, IList<CLEventUserJoin> joins, IList<CLScanLog> scanLogs, IList<CLJoinContact> contacts, IList<PrintCardLog> printCardLogs);
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        void SetJoinOfflinePayCompleted(long joinId, string remark);
        IList<CLEventUserJoin> GetSpotUnsigninJoins(long eid, long sid);
        IList<CLEventUserJoin> GetSpotShouldSignInJoins(long eid, long sid);
        IList<CLEventUserJoin> GetEventJoinByIds(long eid, List<long> jids);
        /// <summary>
        /// Spot queries take event and spot ids; only this one adds a time window, with both ends
        /// defaulting to null.
        /// </summary>
        IList<CLEventUserJoin> GetSpotSignInJoins(long eid, long sid, DateTime? startTime = null, DateTime? endTime = null);
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        void BackupEventJoins(long eid);
        /// <summary>
        /// Takes a BackupEventJoinsAsyncResult and returns nothing; GetBackupEventJoinsAsyncResult
        /// reads a result back by task id.
        /// </summary>
        [AutoUpload(typeof(IEventJoinRemoteModel))]
        void BackupEventJoinsAsync(BackupEventJoinsAsyncResult actionResult);
        [AutoDownload(typeof(IEventJoinRemoteModel))]
        BackupEventJoinsAsyncResult GetBackupEventJoinsAsyncResult(long taskId);
        IList<CLEventUserJoin> GetJoinsByContactId(long eid, long contactId);
        void RefreshJoinContactInfo(IList<CLJoinContact> contacts);
        PagerDto<CLEventUserJoin> RefreshByPage(long eventId, FilterCondition filter, int pageIndex, int pageSize);
        /// <summary>
        /// isIncludeFailed defaults to true, and this returns a List rather than an IList.
        /// </summary>
        List<CLEventUserJoin> GetNeedUploadToFaceStoreJoins(long eid, bool isIncludeFailed = true);
        long GetEventJoinCountByFaceStatus(long eventId, HYEnum.FaceStatus faceStatus);
    }
}
