// Stand-in for CefSharp's engine start-up (Cef, CefSettings): there is no Chromium here, so starting the engine
// only records the settings and makes the cache folder.
using System.Collections.Generic;
using System.IO;

namespace CefSharp
{
    public class CefSettings
    {
        public string CachePath { get; set; }

        public string LocalesDirPath { get; set; }

        public bool PackLoadingDisabled { get; set; }

        public string Locale { get; set; }

        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
    }

    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        public static void EnableHighDPISupport()
        {
        }

        /// <summary>May be called once per process, as with the real engine; later calls return false.</summary>
        public static bool Initialize(CefSettings settings)
        {
            if (IsInitialized) return false;
            if (!string.IsNullOrEmpty(settings.CachePath)) Directory.CreateDirectory(settings.CachePath);
            IsInitialized = true;
            return true;
        }

        public static void Shutdown()
        {
            IsInitialized = false;
        }
    }
}
