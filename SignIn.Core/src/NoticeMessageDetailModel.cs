/*
 * Model for notice message detail records, bound to the notice message detail data access and
 * adding one event-and-message lookup to the base model.
 */
using System.Collections.Generic;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class NoticeMessageDetailModel:AbstractModelBase<NoticeMessageDetail>,INoticeMessageDetailModel
    {
        public NoticeMessageDetailModel():base(DataAccessInterfaceVisitor.Instance.GetInterface<INoticeMessageDetailDataAccess>())
        { 
        
        }

        public IList<NoticeMessageDetail> GetEventNoticeMessageDetails(long eventId,long messageId)
        {
           
            return null;
        }
    }
}
