/*
 * Event arguments carrying one text message, fixed by the constructor and only readable by
 * handlers afterwards.
 */
using System;

namespace SignIn.SelfService.Core.Business
{
    public class RecivedOwnerProcessMessageEventArgs : System.EventArgs
    {
        /// <summary>
        /// Stores msg unchanged, even when null or empty.
        /// </summary>
        public RecivedOwnerProcessMessageEventArgs(string msg)
        {
            Message = msg;
        }

        /// <summary>
        /// 收到啥
        /// </summary>
        public string Message { get; private set; }
    }
}
