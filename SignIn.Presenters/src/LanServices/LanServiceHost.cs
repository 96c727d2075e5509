/*
 * Owns a single WCF host for QDService, created once with the singleton. Start and stop check the
 * host's communication state first, so repeated calls return early. Open failures are logged
 * rather than thrown, so callers should read LanServiceState to learn the outcome. The address
 * properties read the first base address, or return an empty string or null when there is none.
 */
using System;
using System.ServiceModel;
using SignIn.Common;

namespace SignIn.Presenters.LanServices
{
	public class LanServiceHost
	{
		public static readonly LanServiceHost Instance = new LanServiceHost();
		private readonly ServiceHost _serviceHost;

		private LanServiceHost()
		{
			this._serviceHost = new ServiceHost(typeof(QDService));
		}

		public void StartLanService()
		{
			try
			{
				if (this._serviceHost.State == CommunicationState.Opening || this._serviceHost.State == CommunicationState.Opened)
				{
					return;
				}
				if (this._serviceHost.BaseAddresses.Count > 0)
				{
					var baseAddress = this._serviceHost.BaseAddresses[0].AbsolutePath;
				}
				this._serviceHost.Open();
			}
			catch (Exception e)
			{
				Logger.Error<LanServiceHost>(e);
			}
		}

		public void StopLanService()
		{
			if (this._serviceHost.State == CommunicationState.Closing || this._serviceHost.State == CommunicationState.Closed)
			{
				return;
			}
			if (this._serviceHost.State == CommunicationState.Faulted)
			{
				// Close throws on a faulted communication object, so Abort is used to tear it down
				// immediately.
				this._serviceHost.Abort();
				return;
			}
			this._serviceHost.Close();
		}

		public CommunicationState LanServiceState
		{
			get
			{
				return this._serviceHost.State;
			}
		}

		public string LanServiceBaseAddress
		{
			get
			{
				return this._serviceHost.BaseAddresses.Count > 0
					? this._serviceHost.BaseAddresses[0].AbsoluteUri
					: "";
			}
		}

		public Uri LanServiceUri
		{
			get
			{
				return this._serviceHost.BaseAddresses.Count > 0
					? this._serviceHost.BaseAddresses[0]
					: null;
			}
		}
	}
}
