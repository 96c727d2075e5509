/*
 * Holds at most one EventDiffDataSynchronizerSuspender, together with a suspended
 * EventJoinCountMonitor, while photos are imported, and releases both in RestartDataSync. Both
 * methods change the shared field under the same lock.
 */
using SignIn.Framework;
using SignIn.Framework.DataSynchronizer;
using SignIn.Presenters.Monitors;
using System;

namespace SignIn.Presenters.ImportJoinPhoto
{
	public static class ImportJoinPhotoDataSynchSuspender
	{
		private static readonly object Locker = new object();

		private static EventDiffDataSynchronizerSuspender _suspender = null;

		public static bool TrySuspendDataSync(out string failedMessage)
		{
			lock (ImportJoinPhotoDataSynchSuspender.Locker)
			{
				failedMessage = "";
				if (_suspender != null)
				{
					return true;
				}
				// Suspension happens only in auto mode; otherwise the call reports success without
				// holding anything, and RestartDataSync then does nothing.
				if (ApplicationFramework.CurrentParameter.IsAuto && _suspender == null)
				{
					try
					{
						_suspender = new EventDiffDataSynchronizerSuspender();
						EventJoinCountMonitor.DefaultMonitor.Suspend();
					}
					catch (Exception ex)
					{
						// If the monitor's Suspend throws after the suspender was created, the
						// suspender is disposed so that a later call can retry.
						if (_suspender != null)
						{
							_suspender.Dispose();
							_suspender = null;
						}
						failedMessage = ex.Message;
						return false;
					}
				}
				return true;
			}
		}

		public static void RestartDataSync()
		{
			if (_suspender != null)
			{
				lock (ImportJoinPhotoDataSynchSuspender.Locker)
				{
					if (_suspender != null)
					{
						_suspender.Dispose();
						_suspender = null;
						EventJoinCountMonitor.DefaultMonitor.Restart();
					}
				}
			}
		}
	}
}
