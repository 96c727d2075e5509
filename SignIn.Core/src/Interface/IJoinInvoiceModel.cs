/*
 * Local model of JoinInvoice, in which saving is tagged AutoUpload and reading one invoice by
 * event and join id is tagged AutoDownload, both naming IJoinInvoiceRemoteModel.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity.Invoices;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IJoinInvoiceModel : IModelBase<JoinInvoice>
    {
        [AutoUpload(typeof(IJoinInvoiceRemoteModel))]
        new void AddOrUpdate(JoinInvoice entity);
        [AutoDownload(typeof(IJoinInvoiceRemoteModel))]
        JoinInvoice GetJoinInvoice(long eid, long joinId);
    }
}
