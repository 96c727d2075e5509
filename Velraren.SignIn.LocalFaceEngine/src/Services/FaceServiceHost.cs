/*
 * Keeps one process-wide WCF ServiceHost for FaceService, and starts, stops and reports on it. A
 * closed ServiceHost cannot be opened again, so StartFaceService replaces a Closed host with a
 * fresh one. This lets the service be restarted after StopFaceService.
 */
using System;
using System.ServiceModel;

namespace Velraren.SignIn.LocalFaceEngine.Services
{
    public class FaceServiceHost
    {
        public readonly static FaceServiceHost Sington = new FaceServiceHost();

        private ServiceHost _serviceHost;

        private FaceServiceHost()
        {
            _serviceHost = new ServiceHost(typeof(FaceService));
        }

        public void StartFaceService()
        {
            try
            {
                // Repeated start calls while the host is opening or open do nothing.
                if (_serviceHost.State == CommunicationState.Opening
                    || _serviceHost.State == CommunicationState.Opened)
                {
                    return;
                }

                if (_serviceHost.State == CommunicationState.Closed)
                {
                    _serviceHost = new ServiceHost(typeof(FaceService));
                }

                // Open failures are only written to the console, so callers learn of them through
                // FaceServiceState.
                _serviceHost.Open();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        public void StopFaceService()
        {
            if (_serviceHost.State != CommunicationState.Closing
                && _serviceHost.State != CommunicationState.Closed)
            {
                _serviceHost.Close();
            }
        }

        public CommunicationState FaceServiceState
        {
            get
            {
                return _serviceHost.State;
            }
        }

        public string FaceServiceBaseAddress
        {
            get
            {
                if (_serviceHost.BaseAddresses.Count > 0)
                {
                    // Reports the first configured base address, or an empty string when none is
                    // configured.
                    return _serviceHost.BaseAddresses[0].AbsoluteUri;
                }
                return "";
            }
        }
    }
}
