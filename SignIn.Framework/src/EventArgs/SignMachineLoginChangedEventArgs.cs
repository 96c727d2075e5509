/*
 * Event data for a sign-in machine login change, carrying the authorization access code exactly as
 * given, including null.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    /// <summary>
    /// 签到机登陆事件参数
    /// </summary>
    public class SignMachineLoginChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// 授权码
        /// </summary>
        public string AuthAccessCode { get; private set; }

        public SignMachineLoginChangedEventArgs(string authAccessCode)
        {
            AuthAccessCode = authAccessCode;
        }
    }
}
