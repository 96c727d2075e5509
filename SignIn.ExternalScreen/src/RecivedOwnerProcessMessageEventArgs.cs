/*
 * Carries the text of one message from the owner process; the message is set in the constructor
 * and read-only afterwards.
 */
using System;

namespace SignIn.ExternalScreen
{
    /// <summary>
    /// 父进程发来信息的信息
    /// </summary>
    public class RecivedOwnerProcessMessageEventArgs : EventArgs
    {
        public RecivedOwnerProcessMessageEventArgs(string msg)
        {
            this.Message = msg;
        }

        /// <summary>
        /// 对方发送来的信息
        /// </summary>
        public string Message { get; private set; }
    }
}
