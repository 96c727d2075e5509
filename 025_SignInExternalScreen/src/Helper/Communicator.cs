using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using Communication;
using SignIn.Framework.Helper;
using SignIn.Framework.Resource;

namespace SignIn.ExternalScreen.Helper
{
    /// <summary>
    /// 外接屏和所属进程（签到主程序）之间的通讯：订阅主程序经 .NET Remoting 发布的 RemotingObject
    /// (tcp://localhost:3101/pcQianDao)，并监视主程序是否还在运行。
    /// </summary>
    public class Communicator
    {
        private bool _running;
        private readonly SwapEvent _swapEngine = new SwapEvent();
        private readonly System.Windows.Forms.Timer _monitorOwnerProcessTimer = new System.Windows.Forms.Timer();
        private readonly BackgroundWorker _startCommunicationWorker;
        public static readonly Communicator Default = new Communicator();
        private static string _ownerProcessName;
        private RemotingObject _remotingObject;
        public event EventHandler OwnerProcessExited;
        public event EventHandler<RecivedOwnerProcessMessageEventArgs> RecivedOwnerProcessMessage;

        private const int DefaultChannelPort = 3101;
        private int _channelPort = DefaultChannelPort;
        private SynchronizationContext _uiContext;

        private Communicator()
        {
            _monitorOwnerProcessTimer.Tick += monitorOwnerProcessTimer_Tick;
            _monitorOwnerProcessTimer.Interval = 1000;
            _startCommunicationWorker = new BackgroundWorker();
            _startCommunicationWorker.DoWork += StartClient;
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
            if (_running)
            {
                return;
            }
            _running = true;
            _uiContext = SynchronizationContext.Current;
            _monitorOwnerProcessTimer.Start();
            if (!_startCommunicationWorker.IsBusy)
            {
                _startCommunicationWorker.RunWorkerAsync();
            }
        }

        public void Stop()
        {
            if (_running)
            {
                _running = false;
                _monitorOwnerProcessTimer.Stop();
            }
        }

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

        private void monitorOwnerProcessTimer_Tick(object sender, EventArgs e)
        {
            if (!IsOwnerProcessRunning() && OwnerProcessExited != null)
            {
                OwnerProcessExited(this, new EventArgs());
            }
        }

        /// <summary>
        /// 所属进程是否还在运行：按程序名查找（在 mono 下运行的主程序进程名是 mono，按它运行的 .exe 查找）。
        /// </summary>
        public static bool IsOwnerProcessRunning()
        {
            return Process.GetProcesses().Any(p =>
            {
                try
                {
                    return SystemHelper.IsProcessOf(p, OwnerProcessName + ".exe");
                }
                catch (Exception)
                {
                    // The process ended meanwhile.
                    return false;
                }
            });
        }

        private TcpChannel getExpChannel()
        {
            var serProv = new BinaryServerFormatterSinkProvider();
            var clientProv = new BinaryClientFormatterSinkProvider();

            serProv.TypeFilterLevel = TypeFilterLevel.Full;
            var props = new Dictionary<string, object> { { "port", 0 }, { "rejectRemoteRequests", true } };
            return new TcpChannel(props, clientProv, serProv);
        }

        private void StartClient(object sender, DoWorkEventArgs e)
        {
            ChannelServices.RegisterChannel(getExpChannel(), false);
            _remotingObject =
                (RemotingObject)Activator.GetObject(typeof(RemotingObject),
                    string.Format("tcp://localhost:{0}/pcQianDao", _channelPort));

            _swapEngine.ClientEventSwap += new RemotingDele(RemotingObject_myEvent);
            // The owner publishes its object with its first message, so subscribing is retried until it answers.
            while (_running)
            {
                try
                {
                    _remotingObject.ClientEvent += new RemotingDele(_swapEngine.OnClientEventSwap);
                    return;
                }
                catch (Exception)
                {
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Called by the owner on a remoting thread: the message is handed to the UI thread that started the
        /// communicator, and a failing handler is logged (an exception thrown back would unsubscribe this screen).
        /// </summary>
        private void RemotingObject_myEvent(string cmd)
        {
            if (_running && RecivedOwnerProcessMessage != null)
            {
                SendOrPostCallback raise = state =>
                {
                    try
                    {
                        RecivedOwnerProcessMessage?.Invoke(this, new RecivedOwnerProcessMessageEventArgs(cmd));
                    }
                    catch (Exception ex)
                    {
                        Common.Logger.Error(ex);
                    }
                };
                if (_uiContext != null)
                    _uiContext.Post(raise, null);
                else
                    raise(null);
            }
        }
    }
}
