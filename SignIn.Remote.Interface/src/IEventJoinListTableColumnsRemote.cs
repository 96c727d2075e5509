using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.JoinListView;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// A user's column settings of an event's join list.
    /// </summary>
    public interface IEventJoinListTableColumnsRemote
    {
        void AddOrUpdate(EventJoinListCustomeTableColumns entity);
        EventJoinListCustomeTableColumns GetUserEventConfigInfo(long eventId, long userId);
        EventJoinListCustomeTableColumns RefreshUserEventConfigInfo(long eventId, long userId);
    }
}
