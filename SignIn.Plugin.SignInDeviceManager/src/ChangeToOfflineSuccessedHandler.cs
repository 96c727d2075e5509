/*
 * Handles a successful switch to offline mode: it prints a console trace and queues a
 * change-to-offline device operation log under a fresh session id.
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
    [ExtendEventHandlerSourceKey("ChangeNetworkToOfflineSuccessed")]
    /// <summary>
    /// 网络状态切换成离线状态执行的扩展类
    /// </summary>
    public class ChangeToOfflineSuccessedHandler : IExtendEventHandler
    {
        public void DoHandler(EventArgs args)
        {
            var sessionId = Guid.NewGuid().ToString();
            // The trace shows the session id first and the current time second, in the debug
            // date-time format.
            Console.WriteLine(string.Format(SR.GetResource("【{0}】【{1}】保存<切换到离线>【成功】的操作日志..."),sessionId,DateTime.Now.ToString(Builtin.DefaultValueConstants.DebugDateTimeStringFormater)));
            //保存切换到离线成功日志
            SignInDeviceOperationLogManager.Default.SaveChangeToOfflineLog(sessionId);
        }
    }
}
