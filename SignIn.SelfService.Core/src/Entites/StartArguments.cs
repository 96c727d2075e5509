/*
 * Holds start-up settings checked at construction. The constructor rejects a null or empty service
 * address and any owner process id below 5, so every instance holds both values.
 * SignInServiceAddress and OwnerProcessId cannot be changed after construction, while
 * AuthAccessCode and IsEditMode stay publicly settable.
 */
using SignIn.Framework.Resource;
using System;

namespace SignIn.SelfService.Core.Entites
{
    /// <summary>
    /// 启动参数
    /// </summary>
    public class StartArguments
    {

        /// <summary>
        /// 初始化 StartArguments 类的新实例。
        /// </summary>
        /// <param name="signInServiceAddress">应用程序地址信息</param>
        /// <param name="ownerProcessId">启动进程的PID</param>
        /// <param name="authAccessCode">授权码</param>
        public StartArguments(string signInServiceAddress, int ownerProcessId,string authAccessCode="",bool isEditMode=false)
        {
            if (string.IsNullOrEmpty(signInServiceAddress))
            {
                throw new ArgumentNullException(nameof(signInServiceAddress));
            }
            // Ids below 5 are refused, including negative ones: 4 throws ArgumentException with a
            // resource message, while 5 passes.
            if (ownerProcessId < 5)
            {
                throw new ArgumentException(SR.GetResource("无效的所属进程！"));
            }
            this.SignInServiceAddress = signInServiceAddress;
            this.OwnerProcessId = ownerProcessId;
            this.AuthAccessCode = authAccessCode;
            this.IsEditMode = isEditMode;
        }


        public string SignInServiceAddress { get; private set; }

        public int OwnerProcessId { get; private set; }

        public string AuthAccessCode { get; set; }

        public bool IsEditMode { get; set; }

    }
}
