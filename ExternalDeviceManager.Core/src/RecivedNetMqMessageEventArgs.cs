/*
 * Event data wrapping one received Message; null is rejected, so RecivedMessage is never null.
 */
using System;

namespace ExternalDeviceManager.Core
{
    public class RecivedNetMqMessageEventArgs: EventArgs
    {
        public RecivedNetMqMessageEventArgs(Message message)
        {
            if (message==null)
            {
                throw new ArgumentNullException("message");
            }
            RecivedMessage = message;
        }

        public Message RecivedMessage { get; private set; }
    }
}
