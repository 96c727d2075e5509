namespace SignIn.Cef.EventArgs
{
    /// <summary>
    /// Carries the full path of a saved download, its type and its announced length.
    /// </summary>
    public class DownloadFileSuccessedEventArgs : System.EventArgs
    {
        public DownloadFileSuccessedEventArgs(string fileName, string mimeType, long contentLength)
        {
            FileName = fileName;
            MimeType = mimeType;
            ContentLength = contentLength;
        }

        public string FileName { get; private set; }

        public string MimeType { get; private set; }

        public long ContentLength { get; private set; }
    }
}
