using System.IO.Ports;
using SignIn.Common;
using SignIn.Common.Filters;
using SignIn.Common.SkinFramework;
using SignIn.Core;
using SignIn.Entity;

namespace SignIn.Presenters.ViewInterfaces
{
    /// <summary>
    /// 签到视图服务
    /// </summary>
    public interface ISignInView : IBrowseView<CLSpot>
    {
        /// <summary>
        /// 当前签到点
        /// </summary>
        CLSpot CurrentSpot { get; }
        /// <summary>
        /// 签到操作
        /// </summary>
        /// <param name="inputCode"></param>
        /// <param name="isFromExtScreen"></param>
        void DoSignIn(string inputCode, bool isFromExtScreen=false);
        /// <summary>
        /// 发送到副屏
        /// </summary>
        bool SendToExtScreen { get; set; }
        /// <summary>
        /// 是否需要同时显示参会人详情
        /// </summary>
        bool NeedAutoAndCardInfo { get; set; }
        /// <summary>
        /// 是否能够接受外部传入的数据
        /// </summary>
        bool CanReciveExternalData { get; set; }

        /// <summary>
        /// 最后操作结果
        /// </summary>
        SignInWithCodeResult SignInResult { get; set; }
    }
}
