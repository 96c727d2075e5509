/*
 * Handles a successful switch to online mode. When the arguments carry the online-switch data, it
 * prints a console trace and queues a change-to-online log under a fresh session id. That log
 * holds the sign-in join count and the scan log count.
 */
using System;
using SignIn.Common.Attributes;
using SignIn.Common.ExtendHandler;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Resource;

namespace SignIn.Plugin.SignInDeviceManager
{
    [ExtendEventHandlerSourceKey("ChangeNetworkToOnlineSuccessed")]
    /// <summary>
    /// 网络状态切换成在线状态执行的扩展类
    /// </summary>
    public class ChangeToOnlineSuccessedHandler : IExtendEventHandler
    {
        public void DoHandler(System.EventArgs args)
        {
            var changeToOnlineArgs = args as ChangeNetworkToOnlineSuccessedEventArgs;
            // Arguments of any other type are ignored, so nothing is printed or queued.
            if (changeToOnlineArgs != null)
            {
                var sessionId = Guid.NewGuid().ToString();
                Console.WriteLine(string.Format("【{0}】【{1}】保存<切换到在线>【成功】的操作日志，签到人数[{2}]，签到记录数[{3}]...",sessionId,DateTime.Now.ToString(Builtin.DefaultValueConstants.DebugDateTimeStringFormater),changeToOnlineArgs.SignInJoinCount,changeToOnlineArgs.ScanLogCount));

                //保存切换到在线成功日志
                SignInDeviceOperationLogManager.Default.SaveChangeToOnlineLog(sessionId,changeToOnlineArgs.SignInJoinCount,changeToOnlineArgs.ScanLogCount);
            }
        }
    }
}
