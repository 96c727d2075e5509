/*
 * Fetches each detail of a task through the LAN service helper, creating the target folder first.
 */
using System;
using System.IO;
using SignIn.Common;
using SignIn.Framework.Helper.LanService;

namespace SignIn.Framework.ImageDownloaders
{
    class EventLanImageDownloader:AbstractEventImageDownloader
    {
        protected override void Download(DownloadTask task)
        {
            // Each detail has its own try block, so a failed image is logged and the remaining
            // details still run.
            foreach (var detail in task.Details)
            {
                try
                {
                    var dir = Path.GetDirectoryName(detail.LocalPath);
                    // A local path with no directory part skips that download entirely.
                    if (!string.IsNullOrEmpty(dir))
                    {
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        QDServiceHelper.DownloadAvatar(detail.EventId, detail.Url, detail.LocalPath);
                    }

                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                }
            }
        }
    }
}
