namespace SignIn.Cef.EventArgs
{
    /// <summary>
    /// Carries the address of a page that failed to load and the reason.
    /// </summary>
    public class LoadErrorEventArgs : System.EventArgs
    {
        public LoadErrorEventArgs(string url, string errorText)
        {
            Url = url;
            ErrorText = errorText;
        }

        public string Url { get; private set; }

        public string ErrorText { get; private set; }
    }
}
