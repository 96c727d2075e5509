/*
 * Model for event devices. The constructor resolves the event-device data-access object from the
 * visitor singleton and passes it to the shared model base, which provides the generic data
 * operations for SignInEventDevice entities.
 */
using SignIn.Common;
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.Core
{
    public class SignInEventDeviceModel : AbstractModelBase<SignInEventDevice>, ISignInEventDeviceModel
    {
        /// <summary>
        /// Each new instance asks the visitor for the event-device interface, so that interface
        /// must be resolvable before the model is created.
        /// </summary>
        public SignInEventDeviceModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<ISignInEventDeviceDataAccess>())
        {

        }

        public IList<SignInEventDevice> RefreshSignInEventDevices(long eid)
        {
            return null;
        }

        public PagerDto<SignInEventDevice> GetPagedSignInEventDevices(long eid, int pageIndex = 1, int pageSize = 8, string deviceIds = "", string spotIds = "", string status = "")
        {
            return null;
        }

        public PagerDto<SignInEventDevice> GetCanReciveMessageDevices(long eid, string excludeDeviceCode)
        {
            return null;
        }
    }
}
