/*
 * Connects this program to a remoting object published by the owner process on the local machine,
 * and watches that the owner process keeps running. Start captures the caller's synchronization
 * context and starts a one-second Windows Forms timer that scans the process list. Start also runs
 * a background worker that registers a TCP client channel, builds a proxy to the pcQianDao
 * endpoint and keeps trying to subscribe to its ClientEvent. Owner messages arrive through the
 * SwapEvent relay in RemotingObject_myEvent, which posts them to the captured context as
 * RecivedOwnerProcessMessage. OwnerProcessExited is raised on each tick that finds no owner
 * process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using Communication;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;
using System.Configuration;
using System.Diagnostics;

namespace SignIn.SelfService.Core.Business
{
    /// <summary>
    ///终端机和PC端的VIP回忆录签到之间的通讯
    /// (built in Communication: the external screen SignIn.ExternalScreen talks to the main program through it too)
    /// </summary>
    public partial class Communicator
    {
        private bool _running;
        /// <summary>
        /// Relay between the remote event and this class: the remote object holds a delegate to
        /// this relay, and the relay calls RemotingObject_myEvent.
        /// </summary>
        private readonly SwapEvent _swapEngine = new SwapEvent();
        private readonly Timer _monitorOwnerProcessTimer = new Timer();
        private readonly BackgroundWorker _startCommunicationWorker;
        /// <summary>
        /// Single shared instance, so the timer, worker and subscription exist once per process.
        /// </summary>
        public static readonly Communicator Default = new Communicator();
        private static string _ownerProcessName;
        private RemotingObject _remotingObject;
        /// <summary>
        /// Context of the thread that called Start; used to move owner messages off the remoting
        /// thread, and null if Start ran on a thread without one.
        /// </summary>
        private System.Threading.SynchronizationContext _uiContext;
        public event EventHandler OwnerProcessExited;
        public event EventHandler<RecivedOwnerProcessMessageEventArgs> RecivedOwnerProcessMessage;

        private Communicator()
        {
            _monitorOwnerProcessTimer.Tick += monitorOwnerProcessTimer_Tick;
            // One process scan per second.
            _monitorOwnerProcessTimer.Interval = 1000;
            _startCommunicationWorker = new BackgroundWorker();
            _startCommunicationWorker.DoWork += StartClient;
            // StartClient runs on the worker thread, so any exception it throws, such as from
            // channel registration, lands here and is only logged.
            _startCommunicationWorker.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    Common.Logger.Error(e.Error);
                }
            };
        }

        public void Start()
        {
            // A repeated Start is ignored while running, so no second worker or capture of the
            // context happens.
            if (_running)
            {
                return;
            }
            _running = true;
            _uiContext = System.Threading.SynchronizationContext.Current;
            _monitorOwnerProcessTimer.Start();
            // The worker may still be in its retry loop from an earlier Start, and RunWorkerAsync
            // throws if called while busy.
            if (!_startCommunicationWorker.IsBusy)
            {
                _startCommunicationWorker.RunWorkerAsync();
            }
        }

        public void Stop()
        {
            if (_running)
            {
                // Only the flag and the timer change: StartClient's retry loop leaves at its next
                // check and incoming messages are dropped, but the channel and the subscription
                // stay as they are.
                _running = false;
                _monitorOwnerProcessTimer.Stop();
            }
        }

        /// <summary>
        /// Port of the owner's endpoint; _channelPort keeps this value unless it is assigned
        /// elsewhere.
        /// </summary>
        private const int DefaultChannelPort = 3101;
        private const string ArgSplitPortChar = "|";
        private int _channelPort = DefaultChannelPort;

        /// <summary>
        /// Read from the OwnerProcessName app setting, else from the resource lookup, and cached
        /// after the first non-empty result; the lower-casing is applied on every read.
        /// </summary>
        public static string OwnerProcessName
        {
            get
            {
                if (string.IsNullOrEmpty(_ownerProcessName))
                {
                    _ownerProcessName = ConfigurationManager.AppSettings["OwnerProcessName"];
                    if (string.IsNullOrEmpty(_ownerProcessName))
                    {
                        _ownerProcessName = SR.GetResource("31会议助手");
                    }
                }
                return _ownerProcessName.ToLower();
            }
        }

        private void monitorOwnerProcessTimer_Tick(object sender, System.EventArgs e)
        {
            var find = false;
            foreach (var p in Process.GetProcesses())
            {
                // Under mono the owner's process is named mono: IsProcessOf finds it by the program it runs.
                if (SystemHelper.IsProcessOf(p, OwnerProcessName + ".exe"))
                {
                    find = true;
                }
                if (find)
                {
                    break;
                }
            }
            // Raised on every tick while the owner is missing, so handlers run once a second until
            // Stop.
            if (!find && OwnerProcessExited != null)
            {
                OwnerProcessExited(this, new System.EventArgs());
            }
        }

        public void ChangeCommuncationModel(bool isAsync)
        {
            _swapEngine.IsAsyncModel = isAsync;
        }

        /// <summary>
        /// Splits a leading port off an argument at the first "|": "4000|abc" gives 4000 and "abc",
        /// while "x|abc", "0|abc" or "abc" give 3101 with the argument unchanged.
        /// </summary>
        private int GetChannelPort(string arg, out string anotherArgs)
        {
            anotherArgs = arg;
            int port = DefaultChannelPort;
            if (arg.Contains(ArgSplitPortChar))
            {
                string str = arg.Substring(0, arg.IndexOf(ArgSplitPortChar));
                int parsedPort;
                if (!string.IsNullOrEmpty(str) && int.TryParse(str, out parsedPort) && parsedPort > 0)
                {
                    port = parsedPort;
                    anotherArgs = arg.Substring(arg.IndexOf(ArgSplitPortChar) + 1);
                }
            }
            return port;
        }

        private TcpChannel getExpChannel()
        {
            // Binary formatting on both sides; the server sink is needed because the owner calls
            // back into this process when it raises the event.
            var serProv = new BinaryServerFormatterSinkProvider();
            var clientProv = new BinaryClientFormatterSinkProvider();

            serProv.TypeFilterLevel = TypeFilterLevel.Low;
            //System.Collections.IDictionary([必须][string] [port=0])定义：定义通信端口
            var props = new Dictionary<string, object> {{"port", 0}, {"rejectRemoteRequests", true} };
            return new TcpChannel(props, clientProv, serProv);
        }

        private void StartClient(object sender, DoWorkEventArgs e)
        {
            ChannelServices.RegisterChannel(getExpChannel(), false);
            // GetObject only builds a proxy and does not contact the owner, so a missing owner
            // first shows up as the exception in the loop below.
            _remotingObject =
                (RemotingObject)Activator.GetObject(typeof(RemotingObject),
                    string.Format("tcp://localhost:{0}/pcQianDao", _channelPort));

            SwapEvent swapEvent = _swapEngine;
            // The local handler is attached before subscribing, so no message that arrives after
            // the subscription succeeds is missed.
            swapEvent.ClientEventSwap += new RemotingDele(RemotingObject_myEvent);
            // The owner may publish its object after this side starts, so subscribing is retried until it answers.
            while (_running)
            {
                try
                {
                    _remotingObject.ClientEvent += new RemotingDele(swapEvent.OnClientEventSwap);
                    return;
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Called by the owner on a remoting thread: the message is handed to the UI thread that started the
        /// communicator, and a failing handler is logged (an exception thrown back would unsubscribe this side).
        /// </summary>
        private void RemotingObject_myEvent(string cmd)
        {
            if (_running && RecivedOwnerProcessMessage != null)
            {
                System.Threading.SendOrPostCallback raise = state =>
                {
                    try
                    {
                        RecivedOwnerProcessMessage(this, new RecivedOwnerProcessMessageEventArgs(cmd));
                    }
                    catch (Exception ex)
                    {
                        Common.Logger.Error(ex);
                    }
                };
                // Post queues the call and returns, so the owner's remoting call does not wait for
                // the UI handlers.
                if (_uiContext != null)
                    _uiContext.Post(raise, null);
                else
                    raise(null);
            }
        }
    }
}
