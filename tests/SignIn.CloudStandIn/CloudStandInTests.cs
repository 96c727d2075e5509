// Jobs of the cloud API stand-in over HTTP: the OAuth token login and a save-then-list round trip.
// Plain HttpWebRequest, so the stand-in is checked apart from the product's client (SignIn.Remote BaseRemoteModel / OAuth helpers).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;
using SignIn.CloudStandIn;
using Xunit;

namespace SignIn.Tests.CloudStandIn
{
    public class CloudStandInTests : IDisposable
    {
        readonly string _work = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
        readonly StandInServer _server;

        public CloudStandInTests()
        {
            _server = SampleStandIn.Start(_work);
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_work, true);
        }

        string Call(string path, string form = null)
        {
            // The path is appended after its leading slash is dropped, so BaseUri is expected to
            // end with '/'.
            var req = (HttpWebRequest)WebRequest.Create(_server.BaseUri + path.TrimStart('/'));
            // A form makes the request a url-encoded POST; without one it is a GET.
            if (form != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                var bytes = Encoding.UTF8.GetBytes(form);
                using (var s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            try
            {
                // An error status throws WebException, and the catch returns that response's body
                // so refusals can be read; a failure with no response still throws.
                using (var resp = req.GetResponse())
                using (var r = new StreamReader(resp.GetResponseStream())) return r.ReadToEnd();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var r = new StreamReader(ex.Response.GetResponseStream())) return r.ReadToEnd();
            }
        }

        /// <summary>
        /// Reads a field from a query-string body, for example "oauth_token=abc&amp;x=1" gives
        /// "abc" for oauth_token.
        /// </summary>
        static string Get(string body, string key) { return HttpUtility.ParseQueryString(body)[key]; }

        /// <summary>
        /// A request token is authorized with the credentials, whose JSON data is the verifier, and
        /// then exchanged for an access token; a non-zero code gives null.
        /// </summary>
        string Login(string user, string password)
        {
            var token = Get(Call("/oauth/request_token.aspx"), "oauth_token");
            var auth = JObject.Parse(Call("/oauth/authorizeNew.aspx", "username=" + user + "&password=" + password + "&oauth_token=" + token));
            if ((long)auth["code"] != 0) return null;
            return Get(Call("/oauth/access_token.aspx?oauth_token=" + token + "&oauth_verifier=" + (string)auth["data"]), "oauth_token");
        }

        [Fact]
        public void LoginGivesAnAccessTokenThatReadsTheUserAndRefusesAWrongPassword()
        {
            Assert.Null(Login("demo", "wrong"));
            var access = Login("demo", "demo123");
            var info = JObject.Parse(Call("/user/RefreshUserInfoHandler.ashx?oauth_token=" + access));
            Assert.True((bool)info["success"]);
            Assert.Equal("10001", (string)info["data"]["userid"]);
            // An unknown token must be refused.
            Assert.False((bool)JObject.Parse(Call("/user/RefreshUserInfoHandler.ashx?oauth_token=unknown"))["success"]);
        }

        [Fact]
        public void SavedJoinIsListedAndKeptInTheWorkingCopy()
        {
            var access = Login("demo", "demo123");
            // The join JSON is escaped so it survives inside the form.
            var join = "{\"EventId\":20001,\"RealName\":\"New Guest\",\"Mobile\":\"13911112222\"}";
            var saved = JObject.Parse(Call("/event/AddEventUserJoinsHandler.ashx?oauth_token=" + access, "eid=20001&JoinUser=" + Uri.EscapeDataString(join)));
            Assert.True((bool)saved["success"]);
            var joinId = (long)saved["data"]["JoinId"];

            // A page size of 500 makes one page hold every join of the event.
            var list = JObject.Parse(Call("/EventV6/EventJoin/GetPagedEventAllJoinsHandler.ashx?oauth_token=" + access + "&eid=20001&pageindex=1&pagesize=500"));
            Assert.Equal(0, (long)list["code"]);
            // The total counts the joins already in the sample data plus the one just saved.
            Assert.Equal(5, (long)list["total"]);
            Assert.Contains(list["data"], j => (long)j["JoinId"] == joinId && (string)j["RealName"] == "New Guest");
            // The saved join must also be written to data.json in the working folder.
            Assert.Contains("New Guest", File.ReadAllText(Path.Combine(_work, "data.json")));
        }
    }
}
