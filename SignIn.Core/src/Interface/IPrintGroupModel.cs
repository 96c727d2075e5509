/*
 * Local model of CLPrintGroup with the upload-pending queries, uuid lookup and deletion, a print
 * status update, and an event read tagged AutoDownload with IPrintGroupRemoteModel.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IPrintGroupModel : ISupportLocalEditModelBase<CLPrintGroup>
    {
        CLPrintGroup GetModelByUuid(string uuid);
        /// <summary>
        /// Adds a third Delete overload, by string uuid, beside the inherited Delete(long) and
        /// Delete(entity).
        /// </summary>
        bool Delete(string uuid);
        void UpdatePrintStatus(CLPrintGroup group, PrintCardStatus status);
        [AutoDownload(typeof(IPrintGroupRemoteModel))]
        IList<CLPrintGroup> GetEventAllPrintGroups(long eventId);
    }
}
