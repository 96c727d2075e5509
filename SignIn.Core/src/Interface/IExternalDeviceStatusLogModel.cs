/*
 * Model for ExternalDeviceStatusLog records, adding nothing to IModelBase.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity.ExternalDevice;

namespace SignIn.Core.Interface
{
    public interface IExternalDeviceStatusLogModel : IModelBase<ExternalDeviceStatusLog>
    {
    }
}
