/*
 * Holds one queued download unit: a batch label, the list of url-to-file details it fetches, and a
 * Tag carrying the originating join or design object.
 */
using System.Collections.Generic;

namespace SignIn.Framework.ImageDownloaders
{
    class DownloadTask
    {
        public DownloadTask()
        {
            Details=new List<DownloadDetail>();
        }
        public string BatchNo { get; set; }

        public List<DownloadDetail> Details { get; private set; }

        public object Tag { get; set; }
    }

    class DownloadDetail
    {
        public string Url { get; set; }

        public string LocalPath { get; set; }

        public long EventId { get; set; }
    }
}
