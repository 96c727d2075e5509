/*
 * Model for CLControlItemCmd records that adds GetLastByCmdType, keyed by wall id, SendClientType
 * and an int command type.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity;

namespace SignIn.Core.Interface
{
    public interface IControlItemCmdModel : IModelBase<CLControlItemCmd>
    {
        CLControlItemCmd GetLastByCmdType(string wallId, SendClientType sendClientType, int cmdType);
    }
}
