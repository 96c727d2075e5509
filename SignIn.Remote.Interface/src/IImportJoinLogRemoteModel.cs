/*
 * Declares import-log calls on top of the per-event refresh inherited from the base interface:
 * saving a log, starting an asynchronous import with its log, continuing a log's import, paging
 * logs and reading an import's state.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.Import;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Logs of join imports and the cloud's asynchronous import.
    /// </summary>
    public interface IImportJoinLogRemoteModel : ISupportRefreshByEventIdRemoteModelBase<ImportJoinLog>
    {
        void AddOrUpdate(ImportJoinLog log);
        AsyncImportStateResult ImportAndSaveLogAsync(ImportJoinLog log, bool cancelByOtherImport = false);
        AsyncImportStateResult ContinueImport(long eid, long logId, bool cancelByOtherImport = false, int saveType = 0);
        List<ImportJoinLog> GetList(long eventId, int pageIndex = 1, int pageSize = 10);
        AsyncImportStateResult GetAsyncImportStateResult(long eid, long logId);
    }
}
