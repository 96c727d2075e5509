/*
 * Accepts roller gate TCP connections on the configured endpoint and keeps one RollerGateTcpReader
 * per remote endpoint. Start starts the listener and a BackgroundWorker whose loop polls for
 * pending connections about every 10 ms until Stop clears _running. Each accepted client is keyed
 * by its remote endpoint text. A new connection replaces an existing reader only when that reader
 * is in Stop or Error; otherwise the new socket is closed. New readers are started at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Sockets;
using System.Threading;

namespace ExternalDeviceManager.Readers.RollerGate
{
    /// <summary>
    /// TcpReader管理器
    /// </summary>
    public class RollerGateTcpReaderManager
    {
        /// <summary>
        /// Keyed by the remote endpoint string, host and port together, so a gate reconnecting from
        /// a different port gets a separate entry. Changes happen under a lock on this dictionary.
        /// </summary>
        readonly IDictionary<string, RollerGateTcpReader> _rollerGateTcpReaders = new Dictionary<string, RollerGateTcpReader>();

        readonly TcpListener _tcpListener;

        readonly RollerGateConfig _rollerGateConfig;

        readonly BackgroundWorker _reciveDataWorker;
        /// <summary>
        /// Set by Start and Stop. The worker loop runs while it is true.
        /// </summary>
        bool _running;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="config"></param>
        public RollerGateTcpReaderManager(RollerGateConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            if (config.ServerEndPoint == null)
            {
                throw new ArgumentException(SignIn.Framework.Resource.SR.GetResource("目标IP地址信息无效！"));
            }
            _rollerGateConfig = config;
            _tcpListener = new TcpListener(config.ServerEndPoint);
            _reciveDataWorker = new BackgroundWorker()
                {
                    WorkerSupportsCancellation = true,
                };
            _reciveDataWorker.DoWork += _reciveDataWorker_DoWork;
            _reciveDataWorker.RunWorkerCompleted += _reciveDataWorker_RunWorkerCompleted;
        }

        void _reciveDataWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The loop ends through _running. The CancelAsync in Stop sets CancellationPending,
            // which this loop does not read.
            while (_running)
            {
                try
                {
                    AcceptTcpClientBuildReader();
                }
                catch (Exception ex)
                {
                    // An exception from one accept is logged, and the loop keeps going.
                    Console.WriteLine(ex);
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 创建TcpReader
        /// </summary>
        private void AcceptTcpClientBuildReader()
        {
            lock (_rollerGateTcpReaders)
            {

                // Pending lets the pass return without blocking when no client is waiting, so an
                // idle pass is mostly the 10 ms sleep.
                if (_tcpListener.Pending())
                {
                    var socketClient = _tcpListener.AcceptTcpClient();
                    var key = socketClient.Client.RemoteEndPoint.ToString();
                    if (_rollerGateTcpReaders.ContainsKey(key))
                    {
                        var old = _rollerGateTcpReaders[key];

                        // An existing reader in Stop or Error is removed and disposed, which
                        // closes its socket, and the new connection takes its place. A live reader
                        // keeps the key, and the new socket is closed.
                        if (old.State == Core.ExternalDeviceState.Stop || old.State == Core.ExternalDeviceState.Error)
                        {
                            _rollerGateTcpReaders.Remove(key);
                            old.Dispose();
                        }
                        else
                        {
                            socketClient.Close();
                            return;
                        }
                    }
                    var reader = new RollerGateTcpReader(socketClient, _rollerGateConfig);
                    _rollerGateTcpReaders.Add(key, reader);

                    // The accepted client is already connected, so StartMonitor skips its own
                    // connect and goes straight to Ready.
                    reader.StartMonitor();
                }
            }
        }

        private void _reciveDataWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var ans = e.Cancelled;
        }

        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            if (!_running)
            {
                _running = true;
                // The listener is started before the worker so that Pending is valid on the first
                // pass.
                _tcpListener.Start();
                _reciveDataWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Stop()
        {
            if (_running)
            {
                // Clearing _running ends the loop after its current pass. Stopping the listener
                // releases the endpoint.
                _running = false;
                _tcpListener.Stop();
                _reciveDataWorker.CancelAsync();
            }
        }
    }
}
