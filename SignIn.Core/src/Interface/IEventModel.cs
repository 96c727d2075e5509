/*
 * Model for events (CLEvent): AddOrUpdate, AddEventNewField and UpdateEventJoinCateFields carry
 * AutoUpload and the event reads carry AutoDownload, all naming IEventRemoteModel;
 * RefreshEventLastActiveTime and SetNotShowImportNotify carry no tag.
 */
using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface IEventModel : IModelBase<CLEvent>
    {
        /// <summary>Saves the event in the cloud first (a new one gets its id, fields and categories there), then locally.</summary>
        [AutoUpload(typeof(IEventRemoteModel))]
        new void AddOrUpdate(CLEvent entity);
        [AutoDownload(typeof(IEventRemoteModel))]
        IList<CLEvent> GetUserAllEvents(long userId);
        /// <summary>
        /// downLoadMethod points this tag at the name GetUserAllEvents instead of this method's own
        /// name.
        /// </summary>
        [AutoDownload(typeof(IEventRemoteModel), downLoadMethod: "GetUserAllEvents")]
        IList<CLEvent> RefreshUserAllEvents(long userId);
        /// <summary>
        /// isRefreshDetail defaults to false.
        /// </summary>
        [AutoDownload(typeof(IEventRemoteModel))]
        CLEvent RefrshEventInfo(long eventId, bool isRefreshDetail = false);
        /// <summary>
        /// Returns a CLEvent; fieldType defaults to Text and isOnlyAdmin to true, the same
        /// isOnlyAdmin default as UpdateEventJoinCateFields.
        /// </summary>
        [AutoUpload(typeof(IEventRemoteModel))]
        CLEvent AddEventNewField(long eventId, long cateId, string filedName, string displayName, HYEnum.EventCustomFieldType fieldType = HYEnum.EventCustomFieldType.Text, bool isOnlyAdmin = true);
        void RefreshEventLastActiveTime(long eventId, DateTime lastActiveTime);
        [AutoUpload(typeof(IEventRemoteModel))]
        CLEvent UpdateEventJoinCateFields(long eventId, long cateId, IList<KeyValuePair<string, string>> fields, bool isOnlyAdmin = true);
        CLEvent SetNotShowImportNotify(long eid);
        [AutoDownload(typeof(IEventRemoteModel))]
        PagerDto<MicroStationInfo> GetEventBoundMicroStationInfos(long eid);
    }
}
