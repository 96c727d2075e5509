/*
 * Singleton wrapper around one WCF ServiceHost for ExtDeviceServices, created when Instance is
 * first used. Start and stop do nothing when the host is already in the requested state or moving
 * to it, so repeated calls are harmless.
 */
using System.ServiceModel;

namespace ExternalDeviceManager.Services
{
    /// <summary>
    /// 外接设备数据接口服务宿主；地址与绑定来自 App.config（system.serviceModel 中的 ExtDeviceServices）
    /// </summary>
    public class ExtDeviceServiceHost
    {
        public static readonly ExtDeviceServiceHost Instance = new ExtDeviceServiceHost();

        private readonly ServiceHost _serviceHost;

        private ExtDeviceServiceHost()
        {
            _serviceHost = new ServiceHost(typeof(ExtDeviceServices));
        }

        /// <summary>
        /// A failure to open is thrown to the caller, which logs it.
        /// </summary>
        public void StartService()
        {
            if (_serviceHost.State == CommunicationState.Opening || _serviceHost.State == CommunicationState.Opened)
                return;
            // The same host object is kept for the life of the process. Once it has been closed,
            // WCF does not let it open again and Open throws.
            _serviceHost.Open();
        }

        public void StopService()
        {
            if (_serviceHost.State == CommunicationState.Closing || _serviceHost.State == CommunicationState.Closed)
                return;
            _serviceHost.Close();
        }

        public CommunicationState ServiceState
        {
            get { return _serviceHost.State; }
        }
    }
}
