using SignIn.Entity;
using SignIn.Common;
using System;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Entity.JoinListView;
using SignIn.Framework;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IEventJoinListTableColumnsModel : IModelBase<EventJoinListCustomeTableColumns>
    {
        [AutoDownload(typeof(IEventJoinListTableColumnsRemote))]
        EventJoinListCustomeTableColumns GetUserEventConfigInfo(long eventId, long userId);
        [AutoDownload(typeof(IEventJoinListTableColumnsRemote))]
        EventJoinListCustomeTableColumns RefreshUserEventConfigInfo(long eventId, long userId);
    }
}
