/*
 * Points QDServiceHelper at an HttpListener on a free loopback port and answers single requests
 * with canned JSON. It records the method, path and body, so each test can check both what the
 * client sends and how it reads the reply. xUnit runs the constructor for each test, and Dispose
 * resets the helper's base URL and closes the listener. Two tests stop the listener first to check
 * the unreachable case.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using SignIn.Framework.Constants;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Helper.LanService;
using SignIn.Lan;
using Xunit;

namespace SignIn.Tests.Framework
{
    /// <summary>
    /// The LAN client against a local listener that answers like the LAN service (WCF JSON).
    /// </summary>
    public class QDServiceHelperTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _baseUrl;
        private string _lastRequest;

        public QDServiceHelperTests()
        {
            // Port 0 lets the OS pick a free port, and the probe stops at once so the listener can
            // take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _baseUrl = string.Format("http://127.0.0.1:{0}/qd/", port);
            _listener.Prefixes.Add(_baseUrl);
            _listener.Start();
            QDServiceHelper.SetServiceBaseUrl(_baseUrl);
        }

        /// <summary>
        /// Serves exactly one request on a pool thread. It must be called before the client
        /// request, which blocks until Response.Close.
        /// </summary>
        private void AnswerOnce(string json)
        {
            Task.Run(() =>
            {
                var context = _listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    // The request is stored as method, path and body separated by spaces, e.g.
                    // "GET /qd/event?id=5 " with an empty body after the last space.
                    _lastRequest = context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + reader.ReadToEnd();
                }
                var bytes = Encoding.UTF8.GetBytes(json);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            });
        }

        [Fact]
        public void GetEventReadsTheWrappedEventAndFailureGivesNull()
        {
            AnswerOnce("{\"success\":true,\"code\":0,\"msg\":null,\"total\":0,\"data\":{\"EventId\":5,\"Title\":\"年会\"}}");
            var e = QDServiceHelper.GetEvent(5);
            Assert.Equal("GET /qd/event?id=5 ", _lastRequest);
            Assert.Equal(5, e.EventId);
            Assert.Equal("年会", e.Title);

            AnswerOnce("{\"success\":false,\"code\":0,\"msg\":\"无会议\",\"total\":0,\"data\":null}");
            // A success flag of false gives null rather than an exception.
            Assert.Null(QDServiceHelper.GetEvent(6));
        }

        [Fact]
        public void ExternalDeviceDataIsPostedAsWrappedJson()
        {
            AnswerOnce("{\"success\":true,\"msg\":\"ok\",\"obj\":null}");
            var result = QDServiceHelper.ExternalDeviceReadData(DeviceType.TouchScreen, "ABC123");
            Assert.True(result.success);
            // DeviceType.TouchScreen is sent as its display text, and both values are wrapped in
            // one JSON object.
            Assert.Equal("POST /qd/externaldata {\"type\":\"触摸屏\",\"data\":\"ABC123\"}", _lastRequest);
        }

        [Fact]
        public void UnreachableServiceGivesNullInsteadOfThrowing()
        {
            _listener.Stop();
            // The helper catches the connection failure and returns null.
            Assert.Null(QDServiceHelper.PushPrintJoin(1, 2, "uuid", "test"));
        }

        [Fact]
        public void LanModelsReportAnUnreachableHostAsABusinessError()
        {
            _listener.Stop();
            // The LAN models do not return null here: they raise the failure as
            // SignInBaseException.
            Assert.Throws<SignInBaseException>(() => new EventJoinLanModel().RefreshEventJoins(1));
            Assert.Throws<SignInBaseException>(() => new SpotLanModel().CancelJoinSignInLog(1, 2, 3));
        }

        public void Dispose()
        {
            // The base URL is static, so resetting it keeps later tests from aiming at this closed
            // listener.
            QDServiceHelper.SetServiceBaseUrl(null);
            _listener.Close();
        }
    }
}
