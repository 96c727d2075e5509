/*
 * Model for SMS message templates; its query returns every template whose UserId equals the given
 * id, without paging.
 */
using System.Collections.Generic;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public  class MessageTempleteModel:AbstractModelBase<CLSMSTemplate>,IMessageTempleteModel
    {
        public MessageTempleteModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IMessageTempleteDataAccess>())
        { 
        
        }

        public IList<CLSMSTemplate> GetUserMessageTemplates(long userId)
        {
            // An unknown user id gives whatever GetAllByFilter returns when nothing matches.
            FilterCondition filter = FilterCondition.CreateFilterCondition("UserId", userId, FilterCompareType.Equal);
            return GetAllByFilter(filter);
        }
    }
}
