/*
 * Starts the local web service, waits for it to open, and reports its base URL through
 * QDServiceHelper.SendSignMachineUrl.
 */
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Resource;
using System;
using System.Threading;
using System.ServiceModel;
namespace SignIn.SelfService.LocalServices
{
    public class ServiceHelper
    {
        /// <summary>
        /// 获取服务
        /// </summary>
        public static string GetServiceUrl()
        {
            return LocalWebServiceHost.Instance.LanServiceBaseAddress;
        }

        public static void OpenedLanService()
        {
            // Polls the host state every 100 ms with no timeout. It returns once the state is
            // Opened, throws with a localized resource message once it is Faulted, and keeps
            // waiting in any other state.
            while (true)
            {
                if (LocalWebServiceHost.Instance.LanServiceState == CommunicationState.Opened)
                {
                    break;
                }
                else if (LocalWebServiceHost.Instance.LanServiceState == CommunicationState.Faulted)
                {
                    throw new Exception(SR.GetResource("服务启动失败"));
                }

                Thread.Sleep(100);
            }
        }

        public static void StartLanService()
        {
            LocalWebServiceHost.Instance.StartLanService();
            OpenedLanService();
            var url = GetServiceUrl();
            // Ensures one trailing slash, so an address ending in "/svc" is sent as "/svc/".
            url = url.EndsWith("/") ? url : url + "/";
            QDServiceHelper.SendSignMachineUrl(url);
        }
    }
}
