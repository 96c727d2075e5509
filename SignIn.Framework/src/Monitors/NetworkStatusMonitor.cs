/*
 * Polls network connectivity once a second through one shared static instance. It exposes whether
 * the machine is connected, the connection type, and whether the server host answers. Each check
 * updates all three properties, but NetworkStateChanged is raised only when Connected flips. A
 * change in HasExtranet or ConnectType alone raises nothing.
 */
using System;
using System.Net.Sockets;
using System.Timers;
using SignIn.Framework.EventArgs;
using SignIn.Framework.Helper;

namespace SignIn.Framework.Monitors
{
    public class NetworkStatusMonitor
    {
        private readonly System.Timers.Timer _monitorTimer;
        public static readonly NetworkStatusMonitor DefaultMonitor = new NetworkStatusMonitor();
        private NetworkStatusMonitor()
        {
            _monitorTimer = new System.Timers.Timer(1000);
            // Runs one check synchronously so the properties hold real values before the first
            // tick. No handler can be attached yet, so a change found here raises no visible
            // event.
            _monitorTimer_Elapsed(null, null);
            _monitorTimer.Elapsed += _monitorTimer_Elapsed;
            _monitorTimer.Enabled = true;
        }

        private void _monitorTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer fires on pool threads, and a ping can outlast the one-second
            // interval, so an overlapping tick skips its check instead of waiting.
            if (System.Threading.Monitor.TryEnter(_monitorTimer))
            {
                try
                {
                    string connectType;
                    var newConnect = NetworkHelper.IsNetworkConnected(out connectType);
                    ConnectType = connectType;
                    if (newConnect)
                    {                        
                        // When pinging is disabled in settings, any local connection counts as
                        // reaching the server.
                        HasExtranet = ApplicationFramework.CurrentParameter.SystemSetting.PingServerDisabled || NetworkHelper.PingUrl(Builtin.Application.HostBase);
                    }
                    else
                    {
                        HasExtranet = false;
                    }
                    if (newConnect != Connected)
                    {
                        Connected = newConnect;
                        OnNetworkStateChanged(new NetworkStateChangedEventArgs(Connected, ConnectType,HasExtranet));
                    }
                }
                catch
                {

                }
                finally
                {
                    System.Threading.Monitor.Exit(_monitorTimer);
                }
            }
        }

        public bool Connected { get; private set; }

        public bool HasExtranet { get; private set; }

        public string ConnectType { get; private set; }

        private void OnNetworkStateChanged(NetworkStateChangedEventArgs args)
        {
            if (NetworkStateChanged != null)
            {
                NetworkStateChanged(this, args);
            }
        }
        public event EventHandler<NetworkStateChangedEventArgs> NetworkStateChanged;
    }
}
