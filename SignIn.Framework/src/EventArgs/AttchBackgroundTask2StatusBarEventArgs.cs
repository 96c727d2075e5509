/*
 * Bundles a batch number, a background task count and an optional tag into read-only event data.
 * Nothing is validated, so the batch number or tag may be null and the count may be zero or
 * negative.
 */
using System;

namespace SignIn.Framework.EventArgs
{
    public class AttchBackgroundTask2StatusBarEventArgs : System.EventArgs
    {
        public AttchBackgroundTask2StatusBarEventArgs(string batchNo,int bgTaskCount,object tag=null)
        {
            BatchNo = batchNo;
            BackgroundTaskCount = bgTaskCount;
            Tag = tag;
        }

        public string BatchNo { get; private set; }

        public int BackgroundTaskCount { get; private set; }

        public object Tag { get; private set; }
    }
}
