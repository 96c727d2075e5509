// Stand-in for CefSharp.WinForms.ChromiumWebBrowser: no page can render here, so the control shows the address it
// loaded and, below it, the last script the program handed to the page (not run: there is no script engine). Loading is real: an http(s) address is fetched (a file answer goes to the download handler), a local file
// must exist; then FrameLoadEnd or LoadError is raised on a worker thread, as the real control does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mime;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class LoadEventArgs : EventArgs
    {
        public LoadEventArgs(string url, string errorText = null)
        {
            Url = url;
            ErrorText = errorText;
        }

        public string Url { get; private set; }

        public string ErrorText { get; private set; }
    }

    public class ChromiumWebBrowser : Control, IWebBrowser, IBrowser
    {
        private readonly Dictionary<string, object> _boundObjects = new Dictionary<string, object>();
        private readonly Label _addressLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private int _loadVersion;

        public ChromiumWebBrowser(string address = "")
        {
            // Takes the focus, as the page would, so that key presses reach the keyboard handler.
            SetStyle(ControlStyles.Selectable, true);
            Controls.Add(_addressLabel);
            _addressLabel.Click += (s, e) => Focus();
            if (!string.IsNullOrEmpty(address)) Load(address);
        }

        public string Address { get; private set; }

        public IRequestHandler RequestHandler { get; set; }

        public IDialogHandler DialogHandler { get; set; }

        public IKeyboardHandler KeyboardHandler { get; set; }

        public event EventHandler<LoadEventArgs> FrameLoadEnd;

        public event EventHandler<LoadEventArgs> LoadError;

        public void Load(string url)
        {
            Address = url;
            _addressLabel.Text = url;
            var version = Interlocked.Increment(ref _loadVersion);
            ThreadPool.QueueUserWorkItem(_ => Fetch(url, version));
        }

        public void Reload()
        {
            if (!string.IsNullOrEmpty(Address)) Load(Address);
        }

        public void RegisterJsObject(string name, object objectToBind)
        {
            lock (_boundObjects)
            {
                if (_boundObjects.ContainsKey(name))
                    throw new ArgumentException("An object is already bound with the name " + name, nameof(name));
                _boundObjects.Add(name, objectToBind);
            }
        }

        /// <summary>The objects bound for page script, by name.</summary>
        public IDictionary<string, object> GetBoundObjects()
        {
            lock (_boundObjects) return new Dictionary<string, object>(_boundObjects);
        }

        /// <summary>No script engine here: the script is not run, only shown under the address.</summary>
        public void ExecuteScriptAsync(string script)
        {
            var text = Address + Environment.NewLine + Environment.NewLine + (script.Length > 400 ? script.Substring(0, 400) + "…" : script);
            if (InvokeRequired && IsHandleCreated) BeginInvoke((Action)(() => _addressLabel.Text = text));
            else if (!InvokeRequired) _addressLabel.Text = text;
        }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script, TimeSpan? timeout = null)
        {
            return Task.FromResult(new JavascriptResponse { Success = false, Message = "No script engine in this stand-in." });
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var modifiers = (e.Shift ? CefEventFlags.ShiftDown : 0) | (e.Control ? CefEventFlags.ControlDown : 0) | (e.Alt ? CefEventFlags.AltDown : 0);
            KeyboardHandler?.OnKeyEvent(this, this, KeyType.RawKeyDown, (int)e.KeyCode, e.KeyValue, modifiers, e.Alt);
        }

        private void Fetch(string url, int version)
        {
            string error = null;
            try
            {
                Uri uri;
                if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    FetchHttp(uri);
                }
                else
                {
                    var path = (uri != null && uri.IsFile ? uri.LocalPath : url).Split('?', '#')[0];
                    if (!File.Exists(path)) error = "File not found: " + path;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            // A newer load replaces this one, and only the newest reports its end.
            if (version != _loadVersion) return;
            if (error == null) FrameLoadEnd?.Invoke(this, new LoadEventArgs(url));
            else LoadError?.Invoke(this, new LoadEventArgs(url, error));
        }

        private void FetchHttp(Uri uri)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Timeout = 20000;
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                var disposition = response.Headers["Content-Disposition"];
                IDownloadHandler handler = null;
                if (!string.IsNullOrEmpty(disposition) && disposition.StartsWith("attachment", StringComparison.OrdinalIgnoreCase))
                {
                    var fileName = new ContentDisposition(disposition).FileName;
                    if (RequestHandler == null || !RequestHandler.GetDownloadHandler(this, response.ContentType, fileName, response.ContentLength, ref handler))
                        handler = null;
                }

                var buffer = new byte[64 * 1024];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (handler == null) continue;
                    var chunk = new byte[read];
                    Array.Copy(buffer, chunk, read);
                    if (!handler.ReceivedData(chunk)) return;
                }
                handler?.Complete();
            }
        }
    }

    /// <summary>The older name of the browser control, with its script calls.</summary>
    public class WebView : ChromiumWebBrowser
    {
        public void ExecuteScript(string script) => ExecuteScriptAsync(script);

        public object EvaluateScript(string script, TimeSpan? timeout = null) => EvaluateScriptAsync(script, timeout).Result.Result;
    }
}
