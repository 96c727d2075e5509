/*
 * Owns the single WCF ServiceHost for DataServices behind a process-wide Instance and exposes
 * start, stop, state and base-address members over it. No base addresses are passed to the
 * ServiceHost constructor, so they come from the application's service configuration.
 */
using System;
using System.ServiceModel;

namespace SignIn.SelfService.LocalServices
{
    public class LocalWebServiceHost
    {
        public static readonly LocalWebServiceHost Instance = new LocalWebServiceHost();

        private ServiceHost _serviceHost;

        private LocalWebServiceHost()
        {
            _serviceHost = new ServiceHost(typeof(DataServices));
        }

        public void StartLanService()
        {
            try
            {
                if (_serviceHost.State == CommunicationState.Opening ||
                    _serviceHost.State == CommunicationState.Opened)
                {
                    return;
                }

                // A closed or faulted communication object cannot be opened again, so it is
                // aborted and replaced with a fresh host before opening.
                if (_serviceHost.State == CommunicationState.Closed ||
                    _serviceHost.State == CommunicationState.Faulted)
                {
                    _serviceHost.Abort();
                    _serviceHost = new ServiceHost(typeof(DataServices));
                }

                _serviceHost.Open();
            }
            catch (Exception ex)
            {
                Common.Logger.Error<LocalWebServiceHost>(ex);
                throw;
            }
        }

        public void StopLanService()
        {
            if (_serviceHost.State == CommunicationState.Closing ||
                _serviceHost.State == CommunicationState.Closed)
            {
                return;
            }
            _serviceHost.Close();
        }

        public CommunicationState LanServiceState => _serviceHost.State;

        public string LanServiceBaseAddress
        {
            get
            {
                // Returns an empty string when no base address is configured; otherwise only the
                // first one is reported.
                if (_serviceHost.BaseAddresses.Count <= 0)
                {
                    return "";
                }

                var host = _serviceHost.BaseAddresses[0];
                return $"{host.AbsoluteUri}";
            }
        }
    }
}
