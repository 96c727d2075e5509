/*
 * Hosts QDService on a free loopback port for each test instance and calls its routes with
 * WebClient, checking the JSON answers against rows placed in the local store. The constructor
 * seeds two events owned by user 42 and then opens the host. Dispose closes the host and deletes
 * every event with an id at or above 9111, the same filter used before seeding. The tests read the
 * events route and change a join through the edituser route.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Web;
using Newtonsoft.Json.Linq;
using SignIn.Common.Enums;
using SignIn.Common.Filters;
using SignIn.Core;
using SignIn.Entity;
using SignIn.Framework;
using SignIn.Presenters.LanServices;
using Xunit;

namespace SignIn.Tests.Presenters
{
    /// <summary>
    /// The LAN REST service (QDService) that sub-clients, the external screen and the kiosk call: hosted on
    /// 127.0.0.1 under its own contract (the program takes the address from its App.config), answering over
    /// HTTP with JSON from the local store.
    /// </summary>
    public class LanServiceTests : IDisposable
    {
        private const long EventId = 9111;
        private readonly WebServiceHost _host;
        private readonly string _baseUri;

        public LanServiceTests()
        {
            // Binding port 0 lets the system pick a free port. The probe is stopped at once so the
            // service host can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _baseUri = "http://127.0.0.1:" + port + "/qd/";
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            ApplicationFramework.CurrentUser = new OnlineUserInfo(new CLUser { UserId = 42 }, "u", "p");
            // Removes any event at or above the test id before seeding, so only the two below
            // remain in that id range.
            new EventModel().DeleteByFilter(OfEvents());
            new EventModel().AddOrUpdate(new CLEvent { EventId = EventId, UserId = 42, Title = "年会" });
            new EventModel().AddOrUpdate(new CLEvent { EventId = EventId + 1, UserId = 42, Title = "发布会" });
            // WebServiceHost with a WebHttpBinding endpoint at the base address serves the
            // contract's routes as plain HTTP GETs.
            _host = new WebServiceHost(typeof(QDService), new Uri(_baseUri));
            _host.AddServiceEndpoint(typeof(IQDService), new WebHttpBinding(), "");
            _host.Open();
        }

        public void Dispose()
        {
            _host.Close();
            new EventModel().DeleteByFilter(OfEvents());
            ApplicationFramework.CurrentUser = null;
        }

        private static FilterCondition OfEvents()
        {
            // GreaterOrEqual covers both seeded ids, EventId and EventId + 1.
            return FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.GreaterOrEqual);
        }

        [Fact]
        public void EventsRouteAnswersTheLocalEventsAsJson()
        {
            string body;
            using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                body = client.DownloadString(_baseUri + "events");
            }

            var json = JObject.Parse(body);
            Assert.True((bool)json["success"]);
            // Other local events can also be returned, so only ids from 9111 up are kept, then
            // sorted so the check does not depend on the service's order.
            var titles = json["data"].Where(e => (long)e["EventId"] >= EventId).Select(e => (string)e["Title"]).OrderBy(t => t).ToArray();
            Assert.Equal(new[] { "发布会", "年会" }, titles);
        }

        [Fact]
        public void EditUserRouteSetsAJoinPropertyThatIsNoEventField()
        {
            // The network state and current event are global, so they are set here and restored in
            // finally.
            var oldState = ApplicationFramework.CurrentParameter.NetworkState;
            ApplicationFramework.CurrentParameter.ChangeNetworkState(RunNetworkState.Offline);
            ApplicationFramework.ChangeCurrentEvent(new EventModel().GetModelByBusinessId(EventId));
            var joins = new EventJoinModel();
            var ofEvent = FilterCondition.CreateFilterCondition("EventId", EventId, FilterCompareType.Equal);
            try
            {
                joins.AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 91110, RealName = "Li Lei" });
                using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                {
                    // The join id, property key and new value all travel in the query string, and
                    // the route reports the outcome in the JSON success flag.
                    Assert.True((bool)JObject.Parse(client.DownloadString(_baseUri + "edituser?eid=" + EventId + "&joinids=91110&key=Company&value=ACME"))["success"]);
                }

                // Reads the join back by its JoinId to show that the property was stored locally.
                Assert.Equal("ACME", joins.GetModelByBusinessId(91110L).Company);
            }
            finally
            {
                joins.DeleteByFilter(ofEvent);
                ApplicationFramework.ChangeCurrentEvent(null);
                ApplicationFramework.CurrentParameter.ChangeNetworkState(oldState);
            }
        }
    }
}
