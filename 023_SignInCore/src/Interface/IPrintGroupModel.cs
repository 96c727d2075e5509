using SignIn.Common;
using System;
using System.Collections.Generic;
using SignIn.Common.Filters;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IPrintGroupModel : ISupportLocalEditModelBase<CLPrintGroup>
    {
        CLPrintGroup GetModelByUuid(string uuid);
        void UpdatePrintStatus(CLPrintGroup group, PrintCardStatus status);
        [AutoDownload(typeof(IPrintGroupRemoteModel))]
        IList<CLPrintGroup> GetEventAllPrintGroups(long eventId);
    }
}
