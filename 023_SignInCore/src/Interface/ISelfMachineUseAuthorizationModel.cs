using SignIn.Entity;
using SignIn.Common;
using System.Collections.Generic;
using System;
using SignIn.Entity.SelfServiceMachine;
using SignIn.Common.Filters;
using SignIn.AOP.AutoDownload;
using SignIn.AOP.AutoUpload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ISelfMachineUseAuthorizationModel : IModelBase<SelfMachineUseAuthorizationInfo>
    {
        [AutoDownload(typeof(ISelfMachineUseAuthorizationRemoteModel))]
        SelfMachineUseAuthorizationInfo LoginByAuthAccessCode(string code, string machineCode);
        [AutoDownload(typeof(ISelfMachineUseAuthorizationRemoteModel), downLoadMethod: "LoginByAuthAccessCode")]
        SelfMachineUseAuthorizationInfo RefreshUseAuthorizationInfo(string code, string machineCode);
    }
}
