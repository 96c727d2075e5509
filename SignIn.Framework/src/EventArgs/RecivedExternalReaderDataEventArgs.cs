/*
 * Carries the raw string read from an external reader; it is unchecked and may be null or empty.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class RecivedExternalReaderDataEventArgs : System.EventArgs
    {
        public RecivedExternalReaderDataEventArgs(string data)
        {
            Data = data;
        }

        public string Data { get; private set; }
    }
}
