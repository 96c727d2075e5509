/*
 * Model for notice message send records, bound to the notice message data access and adding a
 * per-event refresh entry point to the base model.
 */
using System.Collections.Generic;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class NoticeMessageModel:AbstractModelBase<CLNoticeMessage>,INoticeMessageModel
    {
        public NoticeMessageModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<INoticeMessageDataAccess>())
        { 
        
        }

        /// <summary>
        /// 刷新活动下所有的短信发送记录
        /// </summary>
        /// <param name="eventId"></param>
        public IList<CLNoticeMessage> RefreshEventSendLogs(long eventId)
        {
            return null;
        }
    }
}
