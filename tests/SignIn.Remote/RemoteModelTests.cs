/*
 * Runs the cloud client models against FakeApi, an HttpListener on a free loopback port whose
 * answers each test sets through Handler. The constructor writes FakeApi's base address into
 * URLHelper's private field by reflection, so client requests reach the listener. Dispose stops
 * the listener and clears the global current user. Each test checks two sides: the parsed result
 * or thrown exception, and the recorded request's method, path, query and form. Signed calls need
 * a current user, which SignInAs installs with an access token and secret.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using SignIn.Entity;
using SignIn.Entity.Predistribution;
using SignIn.Framework;
using SignIn.Framework.Exceptions;
using SignIn.Framework.OAuth;
using SignIn.Remote;
using Xunit;

namespace SignIn.Tests.Remote
{
    /// <summary>
    /// Cloud clients of SignIn.Remote against a local listener. The API base is set on URLHelper, where
    /// OAuthBase.BuildUri reads it first: the test AppDomain's appSettings are unreliable under Mono.
    /// </summary>
    public class RemoteModelTests : IDisposable
    {
        /// <summary>
        /// The canned user-info reply for the login tests. userid and UserTimeOut are strings here,
        /// yet the login test expects them back as 42 and 1.5 hours.
        /// </summary>
        private const string UserJson = "{\"success\":true,\"data\":{\"nickname\":\"Nick\",\"realname\":\"Real\",\"userid\":\"42\",\"IsVIP\":\"False\",\"charge\":1.5,\"CompanyCharge\":0,\"RechargeUrl\":\"\",\"CreditLimit\":0,\"CostCreditLimit\":0,\"email\":\"a@b.c\",\"mobile\":\"13800000000\",\"SMSCount\":3,\"EDMCount\":0,\"LogoUrl\":\"\",\"CompanyId\":0,\"UserTimeOut\":\"1.5\"}}";
        private readonly FakeApi _api = new FakeApi();

        public RemoteModelTests()
        {
            // Sets the field on the URLHelper singleton instance. If the field name does not
            // match, GetField returns null and SetValue throws.
            typeof(URLHelper).GetField("_ApiServerBaseUri", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(URLHelper.instance, _api.BaseUri);
        }

        public void Dispose()
        {
            _api.Dispose();
            ApplicationFramework.CurrentUser = null;
        }

        /// <summary>
        /// Installs a global current user whose token and secret the signed requests use.
        /// </summary>
        private static void SignInAs(string token, string secret)
        {
            ApplicationFramework.CurrentUser = new OnlineUserInfo(new CLUser { UserId = 42, AccessToken = token, AccessTokenSecret = secret }, "u", "p");
        }

        [Fact]
        public void Login_TradesTheRequestTokenForAnAccessTokenAndReadsTheUser()
        {
            // Answers the login steps by path: request token, authorize with user name and
            // password, access token, then user info. Any other path gets an empty body.
            _api.Handler = r =>
                r.Path == OAuthBase.RequestTokenPath ? "oauth_token=rt&oauth_token_secret=rts" :
                r.Path == "/oauth/authorizeNew.aspx" ? "{\"code\":0,\"data\":\"v%2B1\"}" :
                r.Path == OAuthBase.AccessTokenPath ? "oauth_token=at&oauth_token_secret=ats" :
                r.Path == "/user/RefreshUserInfoHandler.ashx" ? UserJson : "";

            string err;
            var user = new UserRemoteModel().GetUserByLoginIdAndPassword("u", "p", out err);

            Assert.Equal("", err);
            Assert.Equal(42, user.UserId);
            Assert.Equal("Nick", user.NickName);
            Assert.Equal("at", user.AccessToken);
            Assert.Equal("ats", user.AccessTokenSecret);
            Assert.Equal(1.5, user.LoginTimeoutHours);
            var authorize = _api.Single("/oauth/authorizeNew.aspx");
            Assert.Equal("POST", authorize.Method);
            Assert.Equal(new[] { "u", "p", "rt" }, new[] { authorize.Form["username"], authorize.Form["password"], authorize.Form["oauth_token"] });
            var access = _api.Single(OAuthBase.AccessTokenPath);
            Assert.Equal("rt", access.Query["oauth_token"]);
            // The verifier arrives URL-encoded in the authorize JSON as v%2B1 and must be decoded
            // to v+1 before the access-token request.
            Assert.Equal("v+1", access.Query["oauth_verifier"]);
            // User info is fetched with the new access token, not the request token.
            Assert.Equal("at", _api.Single("/user/RefreshUserInfoHandler.ashx").Query["oauth_token"]);
        }

        [Fact]
        public void Login_RefusedAccountThrowsTheServersMessage()
        {
            // Authorize answers with a non-zero code and a message, which must stop the flow.
            _api.Handler = r =>
                r.Path == OAuthBase.RequestTokenPath ? "oauth_token=rt&oauth_token_secret=rts" :
                r.Path == "/oauth/authorizeNew.aspx" ? "{\"code\":3,\"message\":\"account frozen\",\"data\":null}" : "";

            string err;
            var ex = Assert.Throws<BadUserStatusException>(() => new UserRemoteModel().GetUserByLoginIdAndPassword("u", "p", out err));

            // The server's code is exposed as text, and its message becomes the exception message.
            Assert.Equal("3", ex.ErrorCode);
            Assert.Equal("account frozen", ex.Message);
            // No access-token request follows the refusal.
            Assert.Null(_api.Requests.FirstOrDefault(r => r.Path == OAuthBase.AccessTokenPath));
        }

        [Fact]
        public void UserRemoteLogin_SignsInWithThePasswordPostedInTheBody()
        {
            // This authorize path answers with a form-encoded token and verifier, and only when
            // the password arrives in the form body.
            _api.Handler = r =>
                r.Path == OAuthBase.RequestTokenPath ? "oauth_token=rt&oauth_token_secret=rts" :
                r.Path == "/oauth/authorize.aspx" ? (r.Form["password"] == "p" ? "oauth_token=rt&oauth_verifier=v1" : "error=bad") :
                r.Path == OAuthBase.AccessTokenPath ? "oauth_token=at&oauth_token_secret=ats" :
                r.Path == "/user/RefreshUserInfoHandler.ashx" ? UserJson : "";

            string err;
            var user = new UserRemote().GetUserByLoginIdAndPassword("u", "p", out err);

            Assert.Equal(42, user.UserId);
            var authorize = _api.Single("/oauth/authorize.aspx");
            Assert.Equal("POST", authorize.Method);
            // The channel is sent as WALLPC alongside the user name and request token.
            Assert.Equal(new[] { "u", "WALLPC", "rt" }, new[] { authorize.Form["username"], authorize.Form["channel"], authorize.Form["oauth_token"] });
            // The password is absent from the query string, so it travels only in the body.
            Assert.Null(authorize.Query["password"]);
            // Clears the recorded requests so Single below sees only the second call, made through
            // the overload without an error out-parameter.
            _api.Requests.Clear();
            Assert.Equal(42, new UserRemote().GetUserByLoginIdAndPassword("u", "p").UserId);
            Assert.Equal("POST", _api.Single("/oauth/authorize.aspx").Method);
        }

        [Fact]
        public void SpotList_IsReadSignedAndSpotsWithoutTimeoutGetTheDefault()
        {
            SignInAs("at", "ats");
            // Spot 1 has UserTimeOut 0, which the test name treats as a spot without a timeout.
            _api.Handler = r => "{\"success\":true,\"data\":[{\"SpotId\":1,\"EventId\":7,\"UserTimeOut\":0},{\"SpotId\":2,\"EventId\":7,\"UserTimeOut\":5}]}";

            var spots = new SpotRemoteModel().RefreshEventSpots(7);

            var request = _api.Single("/event/signIn/GetScanSpotListHandler.ashx");
            Assert.Equal("7", request.Query["eid"]);
            Assert.Equal("at", request.Query["oauth_token"]);
            Assert.NotNull(request.Query["oauth_signature"]);
            Assert.Equal(new long[] { 1, 2 }, spots.Select(s => s.SpotId));
            // Spot 1's 0 is replaced by the built-in default, while spot 2 keeps 5.
            Assert.Equal(new[] { Builtin.ReleaseDefaultUserLoginTimeoutHours, 5 }, spots.Select(s => s.SpotUserLoginTimeoutHours));

            _api.Handler = r => "{\"success\":false,\"data\":{\"error\":\"no event\"}}";
            // A reply with success false yields null here rather than an exception, unlike the
            // save and the event list below.
            Assert.Null(new SpotRemoteModel().RefreshEventSpots(7));
        }

        [Fact]
        public void Save_PostsTheModelAndThrowsTheServersError()
        {
            SignInAs("at", "ats");
            _api.Handler = r => "{\"success\":true,\"data\":{\"RuleId\":9,\"EventId\":7}}";

            new DistributionRuleRemoteModel().AddOrUpdate(new DistributionRule { EventId = 7, RuleName = "by company" });

            var request = _api.Single("/EventV5/Predistribute/SaveEventPredistributeRuleHandler.ashx");
            Assert.Equal("POST", request.Method);
            Assert.Equal("at", request.Query["oauth_token"]);
            // The model is posted as JSON in the model form field.
            var sent = JsonConvert.DeserializeObject<DistributionRule>(request.Form["model"]);
            Assert.Equal(7, sent.EventId);
            Assert.Equal("by company", sent.RuleName);

            _api.Handler = r => "{\"success\":false,\"data\":{\"error\":\"rule locked\"}}";
            // On failure, the error text under data.error becomes the exception message.
            var ex = Assert.Throws<SignInBaseException>(() => new DistributionRuleRemoteModel().AddOrUpdate(new DistributionRule { EventId = 7 }));
            Assert.Equal("rule locked", ex.Message);
        }

        [Fact]
        public void EventSave_SucceedsWhenAFieldSaysFailureAndThrowsTheServersError()
        {
            SignInAs("at", "ats");
            // The reply's EnableModules value 0 must be written back onto e as the Face module, so
            // the save copies the server's answer into the passed event.
            _api.Handler = r => "{\"success\":true,\"data\":{\"EventId\":7,\"Title\":\"failure drill\",\"EnableModules\":[0]}}";
            var e = new CLEvent { EventId = 7, Title = "failure drill" };

            new EventRemoteModel().AddOrUpdate(e);

            Assert.Equal(SignIn.Common.Enums.HYEnum.PackageChildsType.Face, Assert.Single(e.EnableModules));
            // The first reply's title contains the word failure, yet that save succeeded. Here
            // success false throws, with data.error as the message.
            _api.Handler = r => "{\"success\":false,\"result\":\"failure\",\"data\":{\"error\":\"no event\"}}";
            Assert.Equal("no event", Assert.ThrowsAny<Exception>(() => new EventRemoteModel().AddOrUpdate(e)).Message);
        }

        [Fact]
        public void EventList_AFailedPageThrowsInsteadOfEndingTheList()
        {
            SignInAs("at", "ats");
            // Page 1 is full at 100 events, so the client asks for page 2, which fails; that
            // failure must surface as an exception instead of ending the list.
            var full = "{\"success\":true,\"data\":[" + string.Join(",", Enumerable.Range(1, 100).Select(i => "{\"EventId\":" + i + "}")) + "]}";
            _api.Handler = r => r.Query["page"] == "1" ? full : "{\"success\":false,\"data\":{\"error\":\"token expired\"}}";

            var ex = Assert.Throws<SignInBaseException>(() => new EventRemoteModel().GetUserAllEvents(42));

            Assert.Equal("token expired", ex.Message);
        }

        [Fact]
        public void AuthorizedPost_IsSignedForPost()
        {
            SignInAs("at", "ats");
            _api.Handler = r => "{\"success\":true,\"data\":7}";
            string err;

            var data = new DistributionRuleRemoteModel().GetAuthorizedEntityFromRemote<int>("/x.ashx", SignIn.Common.Enums.HttpMethod.POST, new[] { new KeyValuePair<string, string>("eid", "7") }, out err);

            Assert.Equal(7, data);
            var request = _api.Single("/x.ashx");
            Assert.Equal("POST", request.Method);
            // Rebuilds the OAuth 1.0 parameter string: every query and form pair except the
            // signature, each key and value percent-encoded, sorted ordinally, joined with &.
            var pairs = request.Query.AllKeys.Where(k => k != "oauth_signature").Select(k => new KeyValuePair<string, string>(k, request.Query[k]))
                .Concat(request.Form.AllKeys.Select(k => new KeyValuePair<string, string>(k, request.Form[k])))
                .Select(p => OAuthBase.UrlEncode(p.Key) + "=" + OAuthBase.UrlEncode(p.Value)).OrderBy(p => p, StringComparer.Ordinal);
            // The signature base is the method, the encoded URL without its query and the encoded
            // parameter string, joined by &. The base URI's trailing slash is dropped because
            // request.Path starts with one.
            var signatureBase = "POST&" + OAuthBase.UrlEncode(_api.BaseUri.TrimEnd('/') + request.Path) + "&" + OAuthBase.UrlEncode(string.Join("&", pairs));
            // The HMAC-SHA1 key is the encoded app secret, an &, and the token secret ats; the
            // result must equal the oauth_signature that was sent.
            using (var hmac = new System.Security.Cryptography.HMACSHA1(Encoding.ASCII.GetBytes(OAuthBase.UrlEncode(Builtin.Application.AppSecret) + "&ats")))
                Assert.Equal(Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(signatureBase))), request.Query["oauth_signature"]);
        }

        [Fact]
        public void PrintGroupSave_PostsTheGroupAndMarksItUploaded()
        {
            SignInAs("at", "ats");
            _api.Handler = r => "{\"success\":true,\"data\":{\"UUId\":\"g1\",\"EventId\":7,\"Name\":\"VIP\"}}";
            var group = new CLPrintGroup { UUId = "g1", EventId = 7, Name = "VIP", NeedUpload = true };

            new PrintGroupRemoteModel().AddOrUpdate(group);

            var sent = JsonConvert.DeserializeObject<CLPrintGroup>(_api.Single("/event/SavePrintGroupHandler.ashx").Form["model"]);
            Assert.Equal("g1", sent.UUId);
            Assert.Equal("VIP", sent.Name);
            // After a successful save, the client clears NeedUpload on the group it was given.
            Assert.False(group.NeedUpload);
        }

        [Fact]
        public void DeviceMessageDetails_ASpotRequestCarriesItsChecksumAsEnc()
        {
            // no user signed in: the request is authorised by the spot checksum, which the cloud reads as enc
            _api.Handler = r => r.Query["enc"] != null ? "{\"success\":true,\"data\":[{\"MessageBodyId\":5,\"MessageContent\":\"hi\"}],\"total\":1}" : "{\"success\":false,\"data\":{\"error\":\"unauthorised\"}}";

            // Data comes back only when the request carries enc, so this call must add it with no
            // user signed in.
            var page = new DeviceMessageRemoteModel().GetDeviceMessageDetailsPage(7, "PC1", 1, 10);

            Assert.Equal("hi", Assert.Single(page.Data).MessageContent);
        }

        [Fact]
        public void EventDevices_ASpotRequestCarriesItsChecksumAsEnc()
        {
            // The device list is checked the same way: only a request with enc gets the list with
            // data.
            _api.Handler = r => r.Query["enc"] != null ? "{\"success\":true,\"data\":{\"List\":[{\"EventDeviceCode\":\"PC1\"}],\"Total\":1}}" : "{\"success\":false,\"data\":{\"error\":\"unauthorised\"}}";

            var page = new SignInEventDeviceRemoteModel().GetPagedSignInEventDevices(7);

            Assert.Equal("PC1", Assert.Single(page.Data).EventDeviceCode);
        }

        /// <summary>
        /// A local HTTP server that records each request and answers with Handler's text.
        /// </summary>
        private sealed class FakeApi : IDisposable
        {
            /// <summary>
            /// One recorded call. Query comes from the URL, and Form is the body parsed as
            /// URL-encoded pairs whatever the body holds.
            /// </summary>
            public class Request
            {
                public string Method, Path;
                public NameValueCollection Query, Form;
            }

            private readonly HttpListener _listener = new HttpListener();
            /// <summary>
            /// Filled by the serving thread while holding a lock on the list itself.
            /// </summary>
            public readonly List<Request> Requests = new List<Request>();
            /// <summary>
            /// By default every request gets an empty body.
            /// </summary>
            public Func<Request, string> Handler = r => "";

            public readonly string BaseUri;

            public FakeApi()
            {
                // Port 0 lets the system choose a free port, which the listener prefix then uses.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                BaseUri = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                _listener.Prefixes.Add(BaseUri);
                _listener.Start();
                // A background thread, so it does not keep the test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public Request Single(string path)
            {
                // Single throws if the path was requested zero times or more than once, so each
                // check also pins the number of calls.
                lock (Requests) return Requests.Single(r => r.Path == path);
            }

            private void Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once the listener is closed, which ends the serving
                    // thread.
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    string body;
                    // The whole body is read before the request is recorded, so Form is complete
                    // when a test looks at it.
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                    var request = new Request
                    {
                        Method = context.Request.HttpMethod,
                        Path = context.Request.Url.AbsolutePath,
                        Query = HttpUtility.ParseQueryString(context.Request.Url.Query),
                        Form = HttpUtility.ParseQueryString(body)
                    };
                    lock (Requests) Requests.Add(request);
                    // A null answer from Handler is sent as an empty body.
                    var bytes = Encoding.UTF8.GetBytes(Handler(request) ?? "");
                    context.Response.ContentType = "text/plain; charset=utf-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Closing the response sends it to the client.
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                // Closing stops listening, which makes the pending GetContext throw and Serve
                // return.
                _listener.Close();
            }
        }
    }
}
