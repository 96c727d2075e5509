/*
 * Owns the WCF ServiceHost for the card-style screen service and lets the rest of the program
 * start, stop and query it. Starting does nothing while the host is opening or open. A closed or
 * faulted host is replaced with a fresh one, because a ServiceHost cannot be opened again after it
 * has closed. State and address are always read from the current host.
 */
using SignIn.Framework.Helper.LanService;
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Security.Policy;

namespace SignIn.ExternalScreen.Services
{
    /// <summary>
    /// 卡片样式签到大屏幕本地服务
    /// </summary>
    public class CardServiceHost
    {
        /// <summary>
        /// The single shared host for the process; the constructor is private, so every start and
        /// stop acts on this instance's ServiceHost.
        /// </summary>
        public static readonly CardServiceHost Instance = new CardServiceHost();

        /// <summary>
        /// Replaced when a closed or faulted host is restarted, so callers should go through this
        /// class and not keep a reference to the host.
        /// </summary>
        private ServiceHost _serviceHost;

        private CardServiceHost()
        {
            _serviceHost = new ServiceHost(typeof(CardScreenServices));
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        public void StartLanService()
        {
            try
            {
                if (_serviceHost.State == CommunicationState.Opening ||
                        _serviceHost.State == CommunicationState.Opened)
                    return;
                if (_serviceHost.State == CommunicationState.Closed ||
                        _serviceHost.State == CommunicationState.Faulted)
                {
                    // Abort releases whatever the old host holds, and then a new host in the
                    // Created state takes its place.
                    _serviceHost.Abort();
                    _serviceHost = new ServiceHost(typeof(CardScreenServices));
                }
                var baseAddress = string.Empty;
                if (_serviceHost.BaseAddresses.Count > 0)
                    baseAddress = _serviceHost.BaseAddresses[0].AbsolutePath;
                // Errors from Open are swallowed; to learn whether the service is running, check
                // LanServiceState afterwards.
                _serviceHost.Open();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 关闭服务
        /// </summary>
        public void StopLanService()
        {
            // Stopping does nothing once the host is closing or closed. A faulted host is aborted,
            // because Close on a faulted host throws.
            if (_serviceHost.State == CommunicationState.Closing || _serviceHost.State == CommunicationState.Closed)
                return;
            if (_serviceHost.State == CommunicationState.Faulted)
            {
                _serviceHost.Abort();
                return;
            }
            _serviceHost.Close();
        }

        /// <summary>
        /// 提供外部访问的服务状态
        /// </summary>
        public CommunicationState LanServiceState => _serviceHost.State;

        /// <summary>
        /// Returns an empty string when the host has no base address, otherwise the absolute URI of
        /// the first base address.
        /// </summary>
        public string LanServiceBaseAddress
        {
            get
            {
                if (_serviceHost.BaseAddresses.Count <= 0)
                    return "";
                return _serviceHost.BaseAddresses[0].AbsoluteUri;
            }
        }
    }
}
