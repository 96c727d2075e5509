/*
 * Keeps one process-wide table of client IPs, each mapped to the time it last came online. Every
 * access locks the same dictionary, so calls from several threads don't corrupt it.
 */
using System;
using System.Collections.Generic;
using SignIn.Entity;

namespace SignIn.Presenters.LanServices
{
	public class LanClientManager
	{
		private readonly IDictionary<string, DateTime> _onlineClientPool = new Dictionary<string, DateTime>();

		public static readonly LanClientManager Instance = new LanClientManager();
		private LanClientManager()
		{

		}

		public int GetOnlineClientCount()
		{
			lock (this._onlineClientPool)
			{
				return this._onlineClientPool.Count;
			}
		}

		public void ClientOnline(string clientIp)
		{
			lock (this._onlineClientPool)
			{
				// Index assignment, so a repeated IP refreshes its time instead of throwing, and
				// the count stays one per IP.
				this._onlineClientPool[clientIp] = DateTime.Now;
			}
		}

		public bool ClientOffline(string clientIp)
		{
			lock (this._onlineClientPool)
			{
				if (this._onlineClientPool.ContainsKey(clientIp))
				{
					this._onlineClientPool.Remove(clientIp);
					return true;
				}
				else
				{
					// Returns false when the IP was never registered or was already removed.
					return false;
				}
			}
		}

		public void ClearClientCount()
		{
			lock (this._onlineClientPool)
			{
				this._onlineClientPool.Clear();
			}
		}
	}
}
