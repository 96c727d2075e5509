/*
 * Checks that cancelling a check-in made in Auto mode and not yet uploaded undoes it: the join is
 * no longer signed in, no scan log waits for upload and the server's scan log collection stays
 * empty. The constructor sets the current event and device and clears the event's local joins,
 * scan logs and spots. Dispose clears them again before the base class tears down.
 */
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.ServiceVisitors;
using Xunit;

namespace SignIn.Tests.Core
{
    /// <summary>
    /// Cancelling a check-in in Auto mode (check-ins are stored here and uploaded later by the synchroniser), through the
    /// Core container as the check-in detail screen calls it, against the cloud stand-in logged in as the sample user.
    /// </summary>
    public class CancelSignInTests : SampleCloudTest
    {
        private const long EventId = 20001, SpotId = 30001, JoinId = 40001;

        public CancelSignInTests() : base(RunNetworkState.Auto)
        {
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId, Title = "示例年会" });
            ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "PC-TEST" };
            if (ApplicationFramework.App == null) ApplicationFramework.App = new AppConfig();
            Clear();
        }

        public override void Dispose()
        {
            Clear();
            ApplicationFramework.ChangeCurrentEvent(null);
            base.Dispose();
        }

        internal static void Clear()
        {
            var byEvent = FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
            new EventJoinModel().DeleteByFilter(byEvent);
            new ScanLogModel().DeleteByFilter(byEvent);
            new SpotModel().DeleteByFilter(byEvent);
        }

        [Fact]
        public void ACheckInNotYetUploadedIsCancelled()
        {
            // Downloads the event's joins into local storage; the cancel later names the join by
            // JoinId, so the join scanned by code 100001 must be the one with that id.
            BusinessInterfaceVisitor.GetInterface<IEventJoinModel>().RefreshEventJoins(EventId);
            new SpotModel().AddOrUpdate(new CLSpot { EventId = EventId, SpotId = SpotId, Title = "主入口", SpotType = HYEnum.ScanSpotType.SignIn });
            var spots = BusinessInterfaceVisitor.GetInterface<ISpotModel>();
            // The device code is the one set on CurrentDevice in the constructor.
            Assert.True(spots.GetSignInResult(EventId, SpotId, "100001", "PC-TEST", 0).IsSignInSuccessCompleted());

            spots.CancelJoinSignInLog(EventId, SpotId, JoinId);

            Assert.False(new EventJoinModel().GetModelByBusinessId(JoinId).IsSignIn);
            Assert.Empty(new ScanLogModel().GetNeedUploadData(EventId));
            Assert.Empty(Server.Store.Col("scanlogs"));
        }
    }
}
