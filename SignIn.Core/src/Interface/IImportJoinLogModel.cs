/*
 * Model for import logs: the refresh, the import start, its state lookup and ContinueImport all
 * carry AutoDownload naming IImportJoinLogRemoteModel, while GetEventImportLogs carries no tag.
 * The start and continue calls each return an AsyncImportStateResult, which
 * GetAsyncImportStateResult reads again by event and log id.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity.Import;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IImportJoinLogModel : IModelBase<ImportJoinLog>
    {
        [AutoDownload(typeof(IImportJoinLogRemoteModel))]
        IList<ImportJoinLog> RefreshByEventId(long eventId);
        [AutoDownload(typeof(IImportJoinLogRemoteModel))]
        AsyncImportStateResult ImportAndSaveLogAsync(ImportJoinLog entity, bool cancelByOtherImport = false);
        [AutoDownload(typeof(IImportJoinLogRemoteModel))]
        AsyncImportStateResult GetAsyncImportStateResult(long eid, long logId);
        IList<ImportJoinLog> GetEventImportLogs(long eventId);
        /// <summary>
        /// cancelByOtherImport defaults to false, as in ImportAndSaveLogAsync, and saveType
        /// defaults to 0.
        /// </summary>
        [AutoDownload(typeof(IImportJoinLogRemoteModel))]
        AsyncImportStateResult ContinueImport(long eid, long logId, bool cancelByOtherImport = false, int saveType = 0);
    }
}
