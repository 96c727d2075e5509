/*
 * Local model of SelfMachineUseAuthorizationInfo with a login and a refresh, both taking an access
 * code and a machine code and both tagged AutoDownload with
 * ISelfMachineUseAuthorizationRemoteModel.
 */
using System.Collections.Generic;
using System;
using SignIn.Entity.SelfServiceMachine;
using SignIn.AOP.AutoDownload;
using SignIn.Remote.Interface;

namespace SignIn.Core.Interface
{
    public interface ISelfMachineUseAuthorizationModel : IModelBase<SelfMachineUseAuthorizationInfo>
    {
        [AutoDownload(typeof(ISelfMachineUseAuthorizationRemoteModel))]
        SelfMachineUseAuthorizationInfo LoginByAuthAccessCode(string code, string machineCode);
        /// <summary>
        /// downLoadMethod names LoginByAuthAccessCode, so the refresh's attribute names the same
        /// method as the login above.
        /// </summary>
        [AutoDownload(typeof(ISelfMachineUseAuthorizationRemoteModel), downLoadMethod: "LoginByAuthAccessCode")]
        SelfMachineUseAuthorizationInfo RefreshUseAuthorizationInfo(string code, string machineCode);
    }
}
