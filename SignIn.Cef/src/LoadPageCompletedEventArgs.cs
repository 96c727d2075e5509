/*
 * Carries the URL of a finished page load to event handlers.
 */
using System;

namespace SignIn.Cef
{
    public class LoadPageCompletedEventArgs : System.EventArgs
    {
        public LoadPageCompletedEventArgs(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }
}
