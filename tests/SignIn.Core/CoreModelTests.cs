/*
 * Checks business models reached through the Core container, with their cloud calls answered by an
 * HttpListener on the loopback address. The constructor picks a free port, starts the listener and
 * a background thread that records each request path and serves a fixed reply per path. It points
 * the API base address at the listener by reflection and sets a signed-in user and a current
 * event. Tests assert on returned data, local storage and the requested paths, while the
 * spot-condition, guess draw and lucky winner tests run locally without the listener. Dispose
 * stops the listener and removes the event's joins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Core.Interface;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Framework.OAuth;
using SignIn.Framework.ServiceVisitors;
using Xunit;

namespace SignIn.Tests.Core
{
    /// <summary>
    /// Business models as the program reaches them: through the Core container, whose interception runs the
    /// [AutoDownload] of the interface method against the cloud client (SignIn.Remote) on a local listener, and the local
    /// check-in rule engine.
    /// </summary>
    public class CoreModelTests : IDisposable
    {
        private const long EventId = 9023;
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Paths the client requested, in order; xUnit builds a new instance per test, so each test
        /// starts with an empty list.
        /// </summary>
        private readonly List<string> _paths = new List<string>();

        public CoreModelTests()
        {
            // Binding port 0 lets the system choose a free port, which is read and then released
            // for the HttpListener to take.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var baseUri = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(baseUri);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            // Replaces the private base address of the shared URLHelper instance, so the cloud
            // client calls this listener.
            typeof(URLHelper).GetField("_ApiServerBaseUri", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(URLHelper.instance, baseUri);
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            ApplicationFramework.CurrentUser = new OnlineUserInfo(new CLUser { UserId = 42, AccessToken = "t", AccessTokenSecret = "s" }, "u", "p");
            ApplicationFramework.ChangeCurrentEvent(new CLEvent { EventId = EventId });
        }

        public void Dispose()
        {
            // Closing makes the pending GetContext throw, which ends the Serve loop through its
            // catch.
            _listener.Close();
            new EventJoinModel().DeleteByFilter(OfEvent());
            ApplicationFramework.CurrentUser = null;
            ApplicationFramework.ChangeCurrentEvent(null);
        }

        private static FilterCondition OfEvent()
        {
            return FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); } catch { return; }
                // Added under a lock, since this runs on the listener thread.
                lock (_paths) _paths.Add(ctx.Request.Url.AbsolutePath);
                var path = ctx.Request.Url.AbsolutePath;
                // Replies are chosen by exact path: the three OAuth steps, the user info refresh
                // and a paged join list holding two joins; any other path gets a reply with code 1
                // and the message unexpected.
                var body = path == OAuthBase.RequestTokenPath ? "oauth_token=rt&oauth_token_secret=rts"
                    : path == "/oauth/authorizeNew.aspx" ? "{\"code\":0,\"data\":\"v1\"}"
                    : path == OAuthBase.AccessTokenPath ? "oauth_token=at&oauth_token_secret=ats"
                    : path == "/user/RefreshUserInfoHandler.ashx" ? "{\"success\":true,\"data\":{\"nickname\":\"Nick\",\"realname\":\"Real\",\"userid\":\"42\",\"IsVIP\":\"False\",\"charge\":1.5,\"CompanyCharge\":0,\"RechargeUrl\":\"\",\"CreditLimit\":0,\"CostCreditLimit\":0,\"email\":\"a@b.c\",\"mobile\":\"13800000000\",\"SMSCount\":3,\"EDMCount\":0,\"LogoUrl\":\"\",\"CompanyId\":0}}"
                    : path == "/EventV6/EventJoin/GetPagedEventAllJoinsHandler.ashx"
                    ? "{\"code\":0,\"message\":\"\",\"total\":2,\"data\":[" +
                      "{\"JoinId\":501,\"EventId\":" + EventId + ",\"uuid\":\"u-501\",\"RealName\":\"Li Lei\",\"SignInCode\":\"1000501\"}," +
                      "{\"JoinId\":502,\"EventId\":" + EventId + ",\"uuid\":\"u-502\",\"RealName\":\"Han Meimei\",\"SignInCode\":\"1000502\"}]}"
                    : "{\"code\":1,\"message\":\"unexpected\"}";
                var bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.ContentType = "application/json";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        [Fact]
        public void RefreshingAnEventsJoinsDownloadsThemFromTheCloudAndStoresThemLocally()
        {
            // No local joins at the start, so the stored rows can only come from the download.
            new EventJoinModel().DeleteByFilter(OfEvent());

            // Called through the container, not on a new EventJoinModel, so the interception runs
            // the download first.
            var joins = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>().RefreshEventJoins(EventId);

            Assert.Equal(new[] { "u-501", "u-502" }, joins.Select(j => j.uuid).OrderBy(u => u).ToArray());
            Assert.Contains("/EventV6/EventJoin/GetPagedEventAllJoinsHandler.ashx", _paths);
            var stored = new EventJoinModel().GetAllByFilter(OfEvent());
            Assert.Equal(new[] { "Han Meimei", "Li Lei" }, stored.Select(j => j.RealName).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void LoginChecksTheAccountInTheCloudAndMakesItTheCurrentUser()
        {
            // No stored users and no current user, so the current user afterwards can only come
            // from this login.
            new UserModel().Clear();
            ApplicationFramework.CurrentUser = null;
            string message;

            Assert.True(BusinessInterfaceVisitor.GetInterface<IUserModel>().Login("a@b.c", "secret", out message));

            Assert.Equal(42, ApplicationFramework.CurrentUser.LoginUser.UserId);
            // The token is the one the listener returns on the access token path, so the login
            // went through the whole token exchange.
            Assert.Equal("at", ApplicationFramework.CurrentUser.LoginUser.AccessToken);
            Assert.Contains("/oauth/authorizeNew.aspx", _paths);
        }

        [Fact]
        public void PagedRefreshThroughTheDownloadersBaseInterfaceAlsoReachesTheCloud()
        {
            // Typed as the base interface, so the call goes through that interface's method and
            // must still reach the cloud.
            ISupportRefreshByPageModelBase<CLEventUserJoin> model = BusinessInterfaceVisitor.GetInterface<IEventJoinModel>();

            var page = model.RefreshByPage(EventId, 1, 50);

            // Total and count are both 2, the two joins in the listener's reply.
            Assert.Equal(2, page.Total);
            Assert.Equal(2, page.Data.Count);
        }

        [Fact]
        public void OfflineEditOfAJoinIsSavedLocallyWithoutCallingTheCloud()
        {
            new EventJoinModel().DeleteByFilter(OfEvent());
            new EventJoinModel().AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 600, uuid = "u-600", RealName = "Wang Wu", SignInCode = "1000600" });
            var parameter = ApplicationFramework.CurrentParameter;
            var old = parameter.NetworkState;
            // Offline only for the edit; the finally restores the earlier state even if the edit
            // throws.
            parameter.ChangeNetworkState(RunNetworkState.Offline);
            try
            {
                var edited = new CLEventUserJoin { EventId = EventId, JoinId = 600, uuid = "u-600", Company = "ACME", NeedUpload = true };
                BusinessInterfaceVisitor.GetInterface<IEventJoinModel>().BatchEditJoinsByFields(EventId, new[] { edited }, new[] { new CLEventUserJoinField { FieldName = "Company" } });
            }
            finally
            {
                parameter.ChangeNetworkState(old);
            }

            // No request at all reached the listener while offline.
            Assert.Empty(_paths);
            var stored = new EventJoinModel().GetAllByFilter(OfEvent()).Single();
            Assert.Equal("ACME", stored.Company);
            // The edited row keeps NeedUpload, so it still waits to be sent.
            Assert.True(stored.NeedUpload);
        }

        [Fact]
        public void SpotConditionLetsAMatchingJoinScanAndRefusesAnother()
        {
            var spot = new CLSpot { Condition = FilterCondition.CreateFilterCondition("Company", "ACME", FilterCompareType.Equal) };

            // The condition requires the company ACME: a matching join may scan, another company
            // is refused, and a spot with no condition lets any join scan.
            Assert.True(SpotModel.CheckCanScanBySpotConditionInMemory(spot, new CLEventUserJoin { RealName = "Li Lei", Company = "ACME" }));
            Assert.False(SpotModel.CheckCanScanBySpotConditionInMemory(spot, new CLEventUserJoin { RealName = "Han Meimei", Company = "Other" }));
            Assert.True(SpotModel.CheckCanScanBySpotConditionInMemory(new CLSpot(), new CLEventUserJoin { Company = "Other" }));
        }

        [Fact]
        public void AGuessDrawOverRepeatedPersonRowsEndsWithEachPersonOnce()
        {
            var rows = new[] { "a", "a", "a", "b" }.Select(u => new CLPerson { UserId = u }).ToList();

            // Runs on a task so that a draw which never ends over the repeated rows fails the 10 s
            // Wait instead of hanging the test run.
            var draw = System.Threading.Tasks.Task.Run(() => new GuessUserModel().GetRandomList(rows, null, 3));

            Assert.True(draw.Wait(10000), "the draw never ends");
            // Three are asked for but only two distinct people exist, so the result holds each of
            // them once.
            Assert.Equal(new[] { "a", "b" }, draw.Result.Select(p => p.UserId).OrderBy(u => u).ToArray());
        }

        [Fact]
        public void MarkingOneWallsWinnersUploadedLeavesAnotherWallsWinnersPending()
        {
            var model = new LuckyWinnerModel();
            // Random wall ids keep these rows apart from any others in the store.
            var walls = new[] { "w-" + Guid.NewGuid().ToString("N"), "w-" + Guid.NewGuid().ToString("N") };
            foreach (var wall in walls) model.AddOrUpdate(new CLLuckyWinner { PKId = Guid.NewGuid().ToString("N"), WallId = wall, UserId = "u-" + wall, NeedUpload = true });

            model.MarkUpload(walls[0], false);

            // Wall 0 has no winner left to upload, while wall 1's winner still needs uploading.
            Assert.Equal(0, model.GetUnloadLuckyCount(walls[0]));
            Assert.True(model.GetAllByFilter(FilterCondition.CreateFilterCondition("WallId", walls[1])).Single().NeedUpload);
            // Removes both walls' rows here, since Dispose only deletes the event's joins.
            foreach (var wall in walls) model.DeleteByFilter(FilterCondition.CreateFilterCondition("WallId", wall));
        }
    }
}
