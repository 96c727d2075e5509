/*
 * Loads an event's contacts over the LAN service. A null response and a failed response each throw
 * SignInBaseException. Saving a contact and loading by last update time throw
 * LanModelNotSupportedException.
 */
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.Lan
{
    public class JoinContactLanModel : IJoinContactRemoteModel, ISupportRefreshByEventIdRemoteModelBase<CLJoinContact>
    {
        public void AddOrUpdate(CLJoinContact contact)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLJoinContact> GetJoinContactsByLastUpdateTime(long eid, DateTime lastUpdateTime)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLJoinContact> RefreshByEventId(long eventId)
        {
            WarpedResponse<List<CLJoinContact>> contacts = QDServiceHelper.GetContactList(eventId);
            if (contacts == null)
            {
                throw new SignInBaseException(SR.GetResource("无效的返回数据！"));
            }
            if (!contacts.success)
            {
                throw new SignInBaseException(contacts.msg);
            }

            // Contacts loaded from the server are marked as not needing upload. A success with
            // null or empty data is returned as is, so callers can receive null.
            if (contacts.data != null && contacts.data.Any())
            {
                foreach (CLJoinContact contact in contacts.data)
                {
                    contact.NeedUpload = false;
                }
            }
            return contacts.data;
        }
    }
}
