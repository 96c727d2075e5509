using System;
using System.Collections.Generic;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.Remote.Interface
{
    /// <summary>
    /// Login of a self-service machine by its authorization code.
    /// </summary>
    public interface ISelfMachineUseAuthorizationRemoteModel
    {
        SelfMachineUseAuthorizationInfo LoginByAuthAccessCode(string code, string machineCode);
    }
}
