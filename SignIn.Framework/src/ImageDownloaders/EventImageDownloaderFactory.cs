/*
 * Picks the downloader for the current client mode. Both downloaders are created once and reused,
 * and the LAN flag is read on every call, so a mode change takes effect on the next call.
 */
using SignIn.Framework.Interface;

namespace SignIn.Framework.ImageDownloaders
{
    static class EventImageDownloaderFactory
    {
        private static readonly IEventImageDownloader LanImageDownloader=new EventLanImageDownloader();
        private static readonly IEventImageDownloader RemoteImageDownloader=new EventRemoteImageDownloader();
        internal static IEventImageDownloader GetEventImageDownloader()
        {            
            if (ApplicationFramework.CurrentParameter.IsLanClient)
            {
                return LanImageDownloader;
            }
            return RemoteImageDownloader;
        }
    }
}
