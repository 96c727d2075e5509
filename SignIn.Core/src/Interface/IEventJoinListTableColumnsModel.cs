/*
 * Model for per-user join-list column settings: AddOrUpdate is redeclared with new to carry
 * AutoUpload, and the Get and Refresh reads, each keyed by event id and user id, carry
 * AutoDownload; all tags name IEventJoinListTableColumnsRemote.
 */
using System;
using SignIn.Entity.JoinListView;
using System.Collections.Generic;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IEventJoinListTableColumnsModel : IModelBase<EventJoinListCustomeTableColumns>
    {
        [AutoUpload(typeof(IEventJoinListTableColumnsRemote))]
        new void AddOrUpdate(EventJoinListCustomeTableColumns entity);
        [AutoDownload(typeof(IEventJoinListTableColumnsRemote))]
        EventJoinListCustomeTableColumns GetUserEventConfigInfo(long eventId, long userId);
        [AutoDownload(typeof(IEventJoinListTableColumnsRemote))]
        EventJoinListCustomeTableColumns RefreshUserEventConfigInfo(long eventId, long userId);
    }
}
