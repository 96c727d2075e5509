using SignIn.Common;
using System.Collections.Generic;
using System;
using SignIn.Entity;
using SignIn.Common.Filters;

namespace SignIn.Core.Interface
{
    public interface IControlItemCmdModel : IModelBase<CLControlItemCmd>
    {
        CLControlItemCmd GetLastByCmdType(string wallId, SendClientType sendClientType, int cmdType);
    }
}
