/*
 * Event data wrapping the self-service machine's use authorization info. The constructor stores
 * the passed object as it is, with no null check, and the property cannot be set from outside.
 */
using System;
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 签到机使用授权参数
    /// </summary>
    public class SignMachineUseAuthEventArgs : System.EventArgs
    {
        /// <summary>
        /// 签到机登陆实体信息
        /// </summary>
        public SelfMachineUseAuthorizationInfo SelfUsernInfo { get; private set; }

        public SignMachineUseAuthEventArgs(SelfMachineUseAuthorizationInfo _selfUsernInfo)
        {
            SelfUsernInfo = _selfUsernInfo;
        }
    }
}
