using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Entity;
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
}
