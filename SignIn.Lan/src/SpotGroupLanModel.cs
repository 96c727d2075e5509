/*
 * Reads an event's spot groups through QDServiceHelper; adding, updating and deleting groups
 * always throw LanModelNotSupportedException.
 */
using SignIn.Entity;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using SignIn.Remote.Interface;
using System.Collections.Generic;

namespace SignIn.Lan
{
    public class SpotGroupLanModel : ISpotGroupRemoteModel
    {
        public void AddOrUpdate(CLSpotGroup spotGroup)
        {
            throw new LanModelNotSupportedException();
        }

        public bool Delete(CLSpotGroup spotGroup)
        {
            throw new LanModelNotSupportedException();
        }

        public IList<CLSpotGroup> GetSpotGroupList(long eventId, int? spotType)
        {
            // A null spotType is sent as 0. A null response throws a resource message, and an
            // unsuccessful one throws the response's own message.
            var result = QDServiceHelper.GetEventSpotGroups(eventId, spotType ?? 0);
            if (result == null) throw new SignInBaseException(SR.GetResource("无效的返回数据！"));
            if (result.success == false) throw new SignInBaseException(result.msg);
            return result.data;
        }
    }
}
