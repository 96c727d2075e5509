using System.Collections.Generic;
using System;
using SignIn.Entity.Invoices;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IJoinInvoiceModel : IModelBase<JoinInvoice>
    {
        [AutoDownload(typeof(IJoinInvoiceRemoteModel))]
        JoinInvoice GetJoinInvoice(long eid, long joinId);
    }
}
