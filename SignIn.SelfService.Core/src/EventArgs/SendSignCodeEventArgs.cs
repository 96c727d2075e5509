/*
 * Event data with a Data string and a Type string; neither is checked, so either may be null or
 * empty.
 */
using System;

namespace SignIn.SelfService.Core.EventArgs
{
    public class SendSignCodeEventArgs:System.EventArgs
    {
        public SendSignCodeEventArgs(string data,string type)
        {
           this.Data = data;
            this.Type = type;
        }

        public string Data { get; private set; }

        public string Type { get; private set; }
    }
}
