using System;

namespace Communication
{
    /// <summary>
    /// A command line sent from the main program to the external screens.
    /// </summary>
    public delegate void RemotingDele(string cmd);

    /// <summary>
    /// The object the main program publishes (tcp://localhost:3101/pcQianDao). The screens subscribe to
    /// ClientEvent through a SwapEvent of their own; the main program raises it with Send.
    /// </summary>
    public class RemotingObject : MarshalByRefObject
    {
        public event RemotingDele ClientEvent;

        /// <summary>
        /// Delivers the command to every subscriber; a screen that no longer answers is dropped.
        /// </summary>
        public void Send(string cmd)
        {
            var handlers = ClientEvent;
            if (handlers == null)
            {
                return;
            }
            foreach (RemotingDele handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(cmd);
                }
                catch (Exception)
                {
                    ClientEvent -= handler;
                }
            }
        }

        /// <summary>
        /// Lives as long as the main program.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
