/*
 * Reads events over the LAN service. The user's event list and a single event's info are returned
 * straight from QDServiceHelper, with no response unwrapping or success check. Editing an event,
 * adding or updating custom fields, and micro station queries all throw
 * LanModelNotSupportedException.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System.Collections.Generic;

namespace SignIn.Lan
{
    public class EventLanModel : IEventRemoteModel
    {
        public IList<CLEvent> GetUserAllEvents(long userId)
        {
            // The list is returned exactly as the service gives it, so any null or error handling
            // is up to QDServiceHelper.
            return QDServiceHelper.GetEventList();
        }

        public CLEvent RefrshEventInfo(long eventId, bool isRefreshDetail = false)
        {
            // A single event is fetched by id and returned without any checks, as for the list
            // above.
            return QDServiceHelper.GetEvent(eventId);
        }

        public void AddOrUpdate(CLEvent e)
        {
            throw new LanModelNotSupportedException();
        }

        public void AddEventNewField(long eventId, long cateId, string filedName, string displayName, HYEnum.EventCustomFieldType fieldType = HYEnum.EventCustomFieldType.Text, bool isOnlyAdmin = true)
        {
            throw new LanModelNotSupportedException();
        }

        public CLEvent UpdateEventJoinCateFields(long eventId, long cateId, IList<KeyValuePair<string, string>> fields, bool isOnlyAdmin = true)
        {
            throw new LanModelNotSupportedException();
        }

        public PagerDto<MicroStationInfo> GetEventBoundMicroStationInfos(long eid)
        {
            throw new LanModelNotSupportedException();
        }
    }
}
