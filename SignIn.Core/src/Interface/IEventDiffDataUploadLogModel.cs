/*
 * Model for EventDiffDataUploadLog records, adding nothing to IModelBase.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;

namespace SignIn.Core.Interface
{
    public interface IEventDiffDataUploadLogModel : IModelBase<EventDiffDataUploadLog>
    {
    }
}
