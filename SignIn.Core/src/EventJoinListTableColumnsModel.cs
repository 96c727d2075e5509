/*
 * Stores each user's column layout for an event's join list table, looked up by event and user
 * through the shared model base.
 */
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core.Interface;
using SignIn.DataAccess.Abstraction;
using SignIn.DataAccess.Interface;
using SignIn.Entity.JoinListView;
using SignIn.Framework;
using SignIn.Framework.ServiceVisitors;
using System.Collections.Generic;

namespace SignIn.Core
{
    public class EventJoinListTableColumnsModel : AbstractModelBase<EventJoinListCustomeTableColumns>, IEventJoinListTableColumnsModel
    {
        public EventJoinListTableColumnsModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IEventJoinListTableColumnsDataAccess>())
        {

        }


        public EventJoinListCustomeTableColumns GetUserEventConfigInfo(long eventId, long userId)
        {
            // The event id is matched against the BusinessId column and joined by And with UserId,
            // giving one user's layout for one event. AppConfigModel attaches this result to the
            // current event as ViewConfig.
            var filters = new List<FilterCondition>{
                FilterCondition.CreateFilterCondition("BusinessId", eventId, FilterCompareType.Equal, FilterLogicType.And),
                FilterCondition.CreateFilterCondition("UserId", userId, FilterCompareType.Equal, FilterLogicType.And)
            };
            return this.GetFirstByFilters(filters);
        }

        public EventJoinListCustomeTableColumns RefreshUserEventConfigInfo(long eventId, long userId)
        {
            return null;
        }

        public override void Clear()
        {
            this.DataAccess.Clear();
        }
    }
}
