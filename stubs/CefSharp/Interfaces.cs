// Stand-in for CefSharp's browser and handler interfaces (IWebBrowser, IBrowser, the download, request, dialog and
// keyboard handlers) and the values they pass; only the members SignIn.Cef and its callers use.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CefSharp
{
    public interface IBrowser
    {
    }

    public interface IWebBrowser
    {
        string Address { get; }

        /// <summary>Makes the object reachable from page script under the name; a name can be bound once.</summary>
        void RegisterJsObject(string name, object objectToBind);

        Task<JavascriptResponse> EvaluateScriptAsync(string script, TimeSpan? timeout = null);
    }

    public class JavascriptResponse
    {
        public bool Success { get; set; }

        public string Message { get; set; }

        public object Result { get; set; }
    }

    /// <summary>Receives the bytes of one download.</summary>
    public interface IDownloadHandler
    {
        bool ReceivedData(byte[] data);

        void Complete();
    }

    public interface IRequestHandler
    {
        /// <summary>Asked when a response is a file to save; returns true with a handler to take it.</summary>
        bool GetDownloadHandler(IWebBrowser browser, string mimeType, string fileName, long contentLength, ref IDownloadHandler handler);
    }

    public enum CefFileDialogMode
    {
        Open,
        OpenMultiple,
        OpenFolder,
        Save
    }

    public interface IFileDialogCallback
    {
    }

    public interface IDialogHandler
    {
        bool OnFileDialog(IWebBrowser browserControl, IBrowser browser, CefFileDialogMode mode, string title, string defaultFilePath, List<string> acceptFilters, int selectedAcceptFilter, IFileDialogCallback callback);
    }

    public enum KeyType
    {
        RawKeyDown,
        KeyDown,
        KeyUp,
        Char
    }

    [Flags]
    public enum CefEventFlags
    {
        None = 0,
        CapsLockOn = 1,
        ShiftDown = 2,
        ControlDown = 4,
        AltDown = 8
    }

    public interface IKeyboardHandler
    {
        bool OnKeyEvent(IWebBrowser browserControl, IBrowser browser, KeyType type, int windowsKeyCode, int nativeKeyCode, CefEventFlags modifiers, bool isSystemKey);
    }
}
