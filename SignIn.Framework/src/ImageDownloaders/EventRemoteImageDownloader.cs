/*
 * Fetches each detail of a task over HTTP with one WebClient, which is shared by all of the task's
 * details and disposed when the task finishes.
 */
using System;
using System.IO;
using System.Net;
using SignIn.Common;
namespace SignIn.Framework.ImageDownloaders
{
    class EventRemoteImageDownloader:AbstractEventImageDownloader
    {
        protected override void Download(DownloadTask task)
        {
            using (var client = new WebClient())
            {
                foreach (var detail in task.Details)
                {
                    // Failures are logged per detail, so one bad URL or write error does not stop
                    // the rest of the task.
                    try
                    {
                        var dir = Path.GetDirectoryName(detail.LocalPath);
                        // Details whose local path has no directory part are skipped without
                        // downloading.
                        if (!string.IsNullOrEmpty(dir))
                        {
                            if (!Directory.Exists(dir))
                            {
                                Directory.CreateDirectory(dir);
                            }
                            client.DownloadFile(detail.Url, detail.LocalPath);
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
}
