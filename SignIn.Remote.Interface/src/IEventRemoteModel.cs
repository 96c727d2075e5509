/*
 * Declares calls for events: listing a user's events, refreshing one event with optional detail,
 * saving an event, adding or updating custom join-category fields, and listing bound micro
 * stations.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Events of the signed-in user.
    /// </summary>
    public interface IEventRemoteModel
    {
        IList<CLEvent> GetUserAllEvents(long userId);
        CLEvent RefrshEventInfo(long eventId, bool isRefreshDetail = false);
        void AddOrUpdate(CLEvent e);
        /// <summary>
        /// New fields default to the Text type and admin-only unless the caller overrides them.
        /// </summary>
        void AddEventNewField(long eventId, long cateId, string filedName, string displayName, HYEnum.EventCustomFieldType fieldType = HYEnum.EventCustomFieldType.Text, bool isOnlyAdmin = true);
        CLEvent UpdateEventJoinCateFields(long eventId, long cateId, IList<KeyValuePair<string, string>> fields, bool isOnlyAdmin = true);
        PagerDto<MicroStationInfo> GetEventBoundMicroStationInfos(long eid);
    }
}
