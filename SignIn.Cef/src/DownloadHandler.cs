/*
 * Saves one download from CefSharp callbacks into a "downloads" folder under the application base
 * directory. The constructor picks an unused path and creates the file at once. ReceivedData
 * appends each chunk, and Complete closes the stream and raises DownloadFileSuccessed with the
 * path, MIME type and length given to the constructor. Complete must come last, because it sets
 * the stream to null.
 */
using System;
using System.IO;
using CefSharp;
using SignIn.Cef.EventArgs;

namespace SignIn.Cef
{
    internal class DownloadHandler : IDownloadHandler
    {
        private string _fullPath;
        private Stream _stream;
        private readonly string _mimeType;
        private readonly long _contentLength;
        private readonly string _fileName;
        public event EventHandler<DownloadFileSuccessedEventArgs> DownloadFileSuccessed;

        public DownloadHandler(string fileName, string mimeType, long contentLength)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            _fileName = fileName;
            _mimeType = mimeType;
            _contentLength = contentLength;
            // Must run before File.Create, since it is what sets _fullPath.
            GetSafeFullPath();
            _stream = File.Create(_fullPath);
        }

        private void GetSafeFullPath()
        {
            string downloads = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "downloads");
            if (!Directory.Exists(downloads))
            {
                Directory.CreateDirectory(downloads);
            }
            // Keeps only the last path segment, so any directory part of the given name is dropped
            // and the file goes directly into downloads.
            string name = Path.GetFileName(_fileName);
            if (string.IsNullOrEmpty(name) || name == "." || name == "..")
            {
                throw new ArgumentException("The file name does not name a file.", "fileName");
            }
            _fullPath = Path.Combine(downloads, name);
            int index = 0;
            // If report.pdf exists, tries report(1).pdf, then report(2).pdf, until a name is free.
            while (File.Exists(_fullPath))
            {
                index++;
                _fullPath = Path.Combine(downloads, 
                    string.Format("{0}({1}){2}", Path.GetFileNameWithoutExtension(name), 
                    index, 
                    Path.GetExtension(name)));
            }
        }

        public bool ReceivedData(byte[] data)
        {
            _stream.Write(data, 0, data.GetLength(0));
            return true;
        }

        public void Complete()
        {
            _stream.Dispose();
            _stream = null;
            Console.WriteLine("Downloaded: {0}", _fullPath);
            OnDownloadFileSuccessed();
        }

        protected virtual void OnDownloadFileSuccessed()
        {
            // Copying to a local means an unsubscribe between the check and the call cannot leave
            // a null to invoke.
            var handler = DownloadFileSuccessed;
            if (handler != null)
            {
                handler(this, new DownloadFileSuccessedEventArgs(_fullPath, _mimeType, _contentLength));
            }
        }
    }
}
