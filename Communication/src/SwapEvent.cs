using System;
using System.Threading.Tasks;

namespace Communication
{
    /// <summary>
    /// Event relay living in the screen's own process: the remote RemotingObject calls OnClientEventSwap
    /// (a MarshalByRefObject can be called back), which raises ClientEventSwap locally.
    /// </summary>
    public class SwapEvent : MarshalByRefObject
    {
        public event RemotingDele ClientEventSwap;

        /// <summary>
        /// When set, the local handlers run on a worker thread and the sender does not wait for them.
        /// </summary>
        public bool IsAsyncModel { get; set; }

        public void OnClientEventSwap(string cmd)
        {
            var handler = ClientEventSwap;
            if (handler == null)
            {
                return;
            }
            if (IsAsyncModel)
            {
                Task.Run(() => handler(cmd));
            }
            else
            {
                handler(cmd);
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
