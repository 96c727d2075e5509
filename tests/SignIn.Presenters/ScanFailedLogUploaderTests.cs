using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters;
using SignIn.Presenters.DataSynchronizer.DataUploaders;
using Xunit;

namespace SignIn.Tests.Presenters
{
    /// <summary>
    /// The synchroniser's upload of failed scans (ScanFailedLogUploader, run once a minute in Auto mode), against the cloud
    /// stand-in: a failed scan reaches the cloud once, however often the uploader runs.
    /// </summary>
    public class ScanFailedLogUploaderTests : SampleCloudTest
    {
        private const long EventId = 20001;

        public ScanFailedLogUploaderTests() : base(RunNetworkState.Auto)
        {
            Clear();
        }

        public override void Dispose()
        {
            Clear();
            base.Dispose();
        }

        private static void Clear()
        {
            new ScanFailedLogModel().DeleteByFilter(FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal));
        }

        [Fact]
        public void AFailedScanIsUploadedOnce()
        {
            new ScanFailedLogModel().AddOrUpdate(new ScanFailedLog { EventId = EventId, SpotId = 30001, Input = "999999", NeedUpload = true });
            var uploader = new ScanFailedLogUploader(EventId);

            Assert.Single(uploader.Upload());
            Assert.Empty(uploader.Upload());
            Assert.Single(Server.Store.Col("scanfailedlogs"));
        }
    }

    /// <summary>
    /// The photo upload queue (EventUploadImageManager), online: when the cloud cannot be reached, the caller's failure
    /// callback is told.
    /// </summary>
    public class EventUploadImageManagerTests : SampleCloudTest
    {
        public EventUploadImageManagerTests() : base(RunNetworkState.Online) { }

        [Fact]
        public void AFailedUploadCallsTheFailureCallback()
        {
            var photo = Path.Combine(Work, "photo.jpg");
            File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = 20001 });
            Server.Dispose();
            var failed = new ManualResetEventSlim();
            try
            {
                // Queued from the thread pool: the manager's never-ending background worker, made on the test's thread,
                // would keep xunit waiting for it.
                Task.Run(() => EventUploadImageManager.Instance.AddNewUploadTask(photo, (source, url, tag) => { }, () => failed.Set())).Wait();

                Assert.True(failed.Wait(10000));
            }
            finally
            {
                ApplicationFramework.ChangeCurrentEvent(null);
            }
        }
    }
}
