using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using SignIn.Common;

namespace Communication
{
    /// <summary>
    /// The main program's side: on first use it publishes the RemotingObject at tcp://localhost:3101/pcQianDao
    /// (the address the screens connect to), then SendMsg hands each command to the subscribed screens.
    /// </summary>
    public static class ConRemoting
    {
        public const int ChannelPort = 3101;
        public const string ObjectUri = "pcQianDao";

        private static readonly object Locker = new object();
        private static RemotingObject _server;

        private static RemotingObject Server
        {
            get
            {
                lock (Locker)
                {
                    if (_server == null)
                    {
                        var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
                        var props = new Dictionary<string, object> { { "port", ChannelPort }, { "name", "pcQianDaoServer" } };
                        ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider), false);
                        var server = new RemotingObject();
                        RemotingServices.Marshal(server, ObjectUri);
                        _server = server;
                    }
                    return _server;
                }
            }
        }

        /// <summary>
        /// Publishes the object now (the main program at start-up), so that screens started before the first
        /// command can subscribe. Failures are logged, as in SendMsg.
        /// </summary>
        public static void Start()
        {
            try
            {
                var server = Server;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Sends a command to the external screens. Failures (no channel, port taken) are logged, never thrown:
        /// the check-in goes on without a screen.
        /// </summary>
        public static void SendMsg(string msg)
        {
            try
            {
                Server.Send(msg);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
