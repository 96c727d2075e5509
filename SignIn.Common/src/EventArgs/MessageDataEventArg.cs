/*
 * Generic message event data: an integer What code plus an untyped Data payload, both publicly
 * settable.
 */
using System;

namespace SignIn.Common.EventArgs
{
    public class MessageDataEventArg : System.EventArgs
    {
        public int What { get; set; }
        public object Data { get; set; }


        public MessageDataEventArg(int what, object data)
        {
            What = what;
            Data = data;
        }
    }
}
