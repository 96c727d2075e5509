using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.Common;

namespace SignIn.Core.Interface
{
    public interface IBatchMatchJoinPhotoLogModel : IModelBase<BatchMatchJoinPhotoLog>
    {
    }
}
