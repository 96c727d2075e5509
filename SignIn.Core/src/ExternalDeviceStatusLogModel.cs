/*
 * Model for external device status log entries; it binds the base model's storage and query
 * behaviour to its own data access and adds nothing else.
 */
using SignIn.Core.Interface;
using SignIn.DataAccess.Interface;
using SignIn.Entity;
using SignIn.Entity.ExternalDevice;
using SignIn.Framework.ServiceVisitors;

namespace SignIn.Core
{
    public class ExternalDeviceStatusLogModel : AbstractModelBase<ExternalDeviceStatusLog>, IExternalDeviceStatusLogModel
    {
        public ExternalDeviceStatusLogModel()
            : base(DataAccessInterfaceVisitor.Instance.GetInterface<IExternalDeviceStatusLogDataAccess>()) 
        {

        }
    }
}
