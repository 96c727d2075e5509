/*
 * Drives the external screen program from outside. FaceCheckInRunner works in a separate AppDomain
 * that uses the screen's config file and runs one face check-in end to end: it creates a local
 * event, spot and join, registers the join's photo, hosts the QD service on a free port and calls
 * the Cef screen's bound "signin" object, then returns a single string for the outer test to
 * compare. The remaining tests use reflection to reach private members: the program's ParseArgs,
 * the Communicator's owner-watchdog tick and its swap engine. They also host the card-screen
 * service and call the colour setter on a proxy that was never constructed. Tests that host
 * services or attach handlers undo this in finally blocks, because ApplicationFramework, Configs
 * and Communicator.Default are shared static state.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using CefSharp.WinForms;
using Newtonsoft.Json.Linq;
using SignIn.Common;
using SignIn.Common.Enums;
using SignIn.Core;
using SignIn.Entity;
using SignIn.ExternalScreen;
using SignIn.ExternalScreen.Services;
using SignIn.ExternalScreen.SignInHandler;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper.LanService;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource.EventImages;
using SignIn.Presenters.FaceIdentify;
using SignIn.Presenters.LanServices;
using SignIn.Tests.Components;
using SignIn.Tests.FaceIdentify;
using Velraren.SignIn.LocalFaceEngine.Services;
using Xunit;
using Communicator = SignIn.SelfService.Core.Business.Communicator;

namespace SignIn.Tests.ExternalScreen
{
    /// <summary>
    /// Runs in a domain set up by SignIn.ExternalScreen's own App.config (Builtin reads the face settings once per domain): the main
    /// program's side (a local event, its LAN service, the join's face registered by its code) beside SignIn.ExternalScreen's screen.
    /// </summary>
    public class FaceCheckInRunner : MarshalByRefObject
    {
        /// <summary>
        /// The expected PersonId "9251_100001" is built from this event id and the join's sign-in
        /// code, and the cleanup deletes folders named 9251. Changing the id means changing both
        /// literals.
        /// </summary>
        private const long EventId = 9251, SpotId = 92511;

        /// <summary>
        /// Binds OfflineEventTest to this runner's EventId. Its Dispose runs when the outer using
        /// block ends, after the host has been closed.
        /// </summary>
        private class LocalEvent : OfflineEventTest
        {
            public LocalEvent() : base(EventId) { }
        }

        /// <summary>Registers the join's photo, hands the same face to the screen's identify: the engine, the person id, the name shown and the check-ins.</summary>
        public string RegisterAndIdentify()
        {
            // The event, spot and join are saved, then made current in ApplicationFramework, so
            // the screen's identify resolves against them.
            using (new LocalEvent())
            using (var photo = FaceIdentifyTests.Picture(1))
            {
                var ev = new CLEvent { EventId = EventId, Title = "Face event", IsOpenFaceSign = true, EnableModules = { HYEnum.PackageChildsType.Face } };
                var spot = new CLSpot { EventId = EventId, SpotId = SpotId, Title = "Gate", SpotType = HYEnum.ScanSpotType.General };
                var join = new CLEventUserJoin { EventId = EventId, JoinId = 1, RealName = "Lin", SignInCode = "100001", uuid = "face-1" };
                new EventModel().AddOrUpdate(ev);
                new SpotModel().AddOrUpdate(spot);
                new EventJoinModel().AddOrUpdate(join);
                ApplicationFramework.ChangeCurrentEvent(ev);
                ApplicationFramework.ChangeActivedSpot(spot);
                ApplicationFramework.CurrentDevice = new CLSignInDevice { DeviceCode = "PC-TEST" };

                // The join's photo in the event's album, registered as the main program does after an upload.
                var path = EventImageVisitorFactory.GetEventImageVisitor(EventId).GetFullPath(EventImageType.Source, "/Uploads/face-1.png");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                photo.Save(path, ImageFormat.Png);
                // The returned face's PersonId is one of the four parts of the result.
                var face = JoinFaceProcesser.AddJoinFace(join, "/Uploads/face-1.png");

                // Starting a listener on port 0 lets the system pick a free port; stopping it
                // frees that port for the WCF host.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var uri = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/qd/";
                probe.Stop();
                var host = new WebServiceHost(typeof(QDService), new Uri(uri));
                // The wrapped-JSON behaviour matches how the service is hosted for the screen.
                // SetServiceBaseUrl then points the screen's QD client at this host.
                host.AddServiceEndpoint(typeof(IQDService), new WebHttpBinding(), "").Behaviors.Add(new WrappedJsonWebHttpBehavior());
                host.Open();
                QDServiceHelper.SetServiceBaseUrl(uri);
                try
                {
                    using (var screen = new UcCefWebScreen())
                    using (var ms = new MemoryStream())
                    {
                        // What the page's script calls: self-service face mode (the check-in ends at the result), a camera frame.
                        var browser = screen.WebView.Controls.OfType<ChromiumWebBrowser>().Single();
                        // "signin" is the name under which the proxy is bound to the page, so this
                        // is the same object the page's script calls.
                        var signin = (CefExtScreenViewProxy)browser.GetBoundObjects()["signin"];
                        signin.SetFaceSignInModel(true);
                        photo.Save(ms, ImageFormat.Png);
                        // The frame is the registered photo itself, sent as a PNG data URL, so
                        // identify should find that join's face.
                        signin.FaceIdentify("data:image/png;base64," + Convert.ToBase64String(ms.ToArray()), "");
                        // The page is told the result's id (the page stand-in shows the last script) and asks for it.
                        OfflineEventTest.WaitFor(() => browser.Controls[0].Text.Contains("showSignInResultById"));
                        // Takes the first quoted argument: a script text of
                        // showSignInResultById('abc') yields abc, which is then asked for through
                        // GetSignInResultViewModelById.
                        var id = Regex.Match(browser.Controls[0].Text, @"showSignInResultById\('([^']+)'").Groups[1].Value;
                        // The values are joined with spaces: the face API in use, the person id,
                        // the RealName from the result JSON's Join object, and the number of scan
                        // logs for this event and spot. A plain string crosses the AppDomain
                        // boundary by value.
                        return string.Join(" ", Builtin.UsedFaceApiType, face.PersonId, JObject.Parse(signin.GetSignInResultViewModelById(id))["Join"]["RealName"],
                            new ScanLogModel().GetEventScanLogCount(EventId, SpotId));
                    }
                }
                finally
                {
                    // Closing the host in finally frees its port even when waiting for the script
                    // fails.
                    host.Close();
                }
            }
        }
    }

    /// <summary>
    /// The external screen's start arguments, the owner watchdog and the owner's messages as FrmMain handles them.
    /// </summary>
    public class ExternalScreenTests
    {
        /// <summary>
        /// Calls the screen program's private static ParseArgs with a one-element args array. The
        /// single argument holds the settings separated by '|'.
        /// </summary>
        private static void ParseArgs(string arg)
        {
            typeof(FrmMain).Assembly.GetType("SignIn.ExternalScreen.Program")
                .GetMethod("ParseArgs", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { arg } });
        }

        [Fact]
        public void StartArgumentsFillTheScreenSettingsAndANegativeIndexTakesTheLastScreen()
        {
            // Read by position: screen index 0, mode 4 for single-result screens, the start
            // command with ",43" as the custom type, the wing-gate switch, then the wing-gate
            // address.
            ParseArgs("0|4|EditState,43|true|10.0.0.9");
            Assert.Equal(0, Configs.DisplayScreenIndex);
            Assert.True(Configs.IsUserSingleSignInOneResult);
            Assert.Equal("EditState", Configs.BeginExtScreenCmd);
            Assert.Equal(43, Configs.CustomScreenType);
            Assert.True(ApplicationFramework.IsSignInSuccessOpenWingGate);
            Assert.Equal("10.0.0.9", ApplicationFramework.DefaultWingGateIpAddress);

            // A negative index takes the last screen; without ",imgType" the custom type is 0.
            ParseArgs("-1|2|show");
            // With one monitor this expected index is 0. Mode 2 selects multiple results.
            Assert.Equal(System.Windows.Forms.Screen.AllScreens.Length - 1, Configs.DisplayScreenIndex);
            Assert.True(Configs.IsUseMultipleSignInResult);
            Assert.Equal(0, Configs.CustomScreenType);
        }

        [Fact]
        public void TheWatchdogFindsTheOwnerRunByMonoUnderItsProgramName()
        {
            // A private static owner-program name and a private timer handler, both reached by
            // reflection. The old name is kept so that it can be restored.
            var field = typeof(Communicator).GetField("_ownerProcessName", BindingFlags.NonPublic | BindingFlags.Static);
            var tick = typeof(Communicator).GetMethod("monitorOwnerProcessTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
            var old = field.GetValue(null);
            var exited = 0;
            EventHandler count = (s, e) => exited++;
            Communicator.Default.OwnerProcessExited += count;
            try
            {
                // This test process is the owner here: "mono .../xunit.console.exe" on Mono, or the exe itself.
                field.SetValue(null, System.IO.Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]));
                tick.Invoke(Communicator.Default, new object[] { null, EventArgs.Empty });
                Assert.Equal(0, exited);
                // No process carries this name, so a single tick raises OwnerProcessExited exactly
                // once.
                field.SetValue(null, "no-such-owner-program");
                tick.Invoke(Communicator.Default, new object[] { null, EventArgs.Empty });
                Assert.Equal(1, exited);
            }
            finally
            {
                // Detaching the counter and restoring the name keeps later watchdog ticks from
                // working with this test's values.
                Communicator.Default.OwnerProcessExited -= count;
                field.SetValue(null, old);
            }
        }

        [Fact]
        public void AFaceTheMainProgramRegisteredChecksItsJoinInThroughTheScreensIdentify()
        {
            // The local face service as the main program hosts it for its engine (ArcSoft), see SignIn.FaceIdentify's test.
            var host = new ServiceHost(typeof(FaceService));
            // A fixed address on port 51985. 1 << 24 allows requests of up to 16,777,216 bytes, so
            // a posted photo fits.
            host.AddServiceEndpoint(typeof(IFaceService), new WebHttpBinding { MaxReceivedMessageSize = 1 << 24 }, "http://localhost:51985/faceservice/")
                .Behaviors.Add(new WrappedJsonWebHttpBehavior());
            host.Open();
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            // The new domain shares the test's base directory but reads the screen executable's
            // config file, so the settings code inside it sees the screen's settings.
            var domain = AppDomain.CreateDomain("external-screen", null,
                new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(bin, "SignIn.ExternalScreen.exe.config") });
            try
            {
                // The runner is built inside the new domain. The call returns a proxy, and
                // RegisterAndIdentify runs over there.
                var runner = (FaceCheckInRunner)domain.CreateInstanceAndUnwrap(typeof(FaceCheckInRunner).Assembly.FullName, typeof(FaceCheckInRunner).FullName);
                // The four space-separated parts come from RegisterAndIdentify. The final 1 means
                // exactly one scan log was written.
                Assert.Equal("ArcSoft 9251_100001 Lin 1", runner.RegisterAndIdentify());
            }
            finally
            {
                // The screen's domain is not unloaded: Mono's unload waits, at times for ever, on the screen's face worker and channel threads.
                host.Close();
                // Removes the event 9251 folders that the face registration, the photo and the
                // screen's settings create. Folders that were never made are skipped.
                foreach (var dir in new[] { "FaceRepository", "EventImages", Builtin.ExtScreen.ConfigFileDirName }.Select(d => Path.Combine(bin, d, "9251")))
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SpotCountsPostedAsThePlugInDoesReachTheCardWall()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // A free port is chosen the same way as in the runner and then used for the
            // card-screen address.
            var uri = string.Format("http://127.0.0.1:{0}/cardScreen/", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            // Hosted as App.config does: webHttpBinding with Velraren.SignIn.LocalFaceEngine's wrappedJsonWebHttp behaviour (changespot's body is wrapped).
            var host = new ServiceHost(typeof(CardScreenServices));
            host.AddServiceEndpoint(typeof(ICardScreenServices), new WebHttpBinding(), uri).Behaviors.Add(new WrappedJsonWebHttpBehavior());
            host.Open();
            try
            {
                // What SignIn.Plugin.CardExternalScreenProxy's CardExtScreenMonitor.SendSpotSignInCount posts.
                var spot = new CLSpot { EventId = 1001, SpotId = 7, Title = "主入口", SpotType = SignIn.Common.Enums.HYEnum.ScanSpotType.SignIn };
                // The anonymous object provides the three wrapped body members that changespot
                // reads. The counts are long literals.
                RESTClient.PostRequest<OperationResult>(uri + "changespot", new { spot = spot, spotSignInCount = 3L, siteJoinCount = 4L }, true);
                // A freshly created service instance reads back 3 and 4, so the posted counts are
                // kept outside the instance the host used.
                Assert.Equal(3, new CardScreenServices().GetSignInJoinCount().Data);
                Assert.Equal(4, new CardScreenServices().GetSpotJoinCount().Data);
            }
            finally
            {
                host.Close();
            }
        }

        [Fact]
        public void ACheckInResultFromTheOwnerReachesTheCardWallAndOtherMessagesDoNot()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // This listener stands in for the QD service at /qd/ on the free port.
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/qd/", port));
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var context = listener.GetContext();
                        // A path ending in /event gets a successful reply for event 1001; any
                        // other request gets success false.
                        var json = context.Request.Url.AbsolutePath.EndsWith("/event")
                            ? "{\"success\":true,\"data\":{\"EventId\":1001,\"Title\":\"年会\"}}"
                            : "{\"success\":false}";
                        var bytes = Encoding.UTF8.GetBytes(json);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            QDServiceHelper.SetServiceBaseUrl(string.Format("http://127.0.0.1:{0}/qd/", port));
            if (ApplicationFramework.CurrentParameter == null) ApplicationFramework.CurrentParameter = new RunningParameter();
            Configs.UsedSignInResultScreenType = Configs.ScreenType.MultipleSignInResult;
            // The handler starts out holding event 1001's data, with the multiple-result screen
            // selected.
            DefaultSignInHandler.Instance.InitData(new CLEvent { EventId = 1001 }, null, null, null);

            // Creating the form attaches its handlers to Communicator.Default. The finally
            // detaches the owner-exit one.
            var form = new FrmMain();
            var context = SynchronizationContext.Current;
            try
            {
                // No message loop here: the messages are handled on the calling thread.
                SynchronizationContext.SetSynchronizationContext(null);
                Communicator.Default.Start();
                // The private swap engine is what the remote side calls, so feeding it text
                // imitates a message from the owner.
                var swap = (Communication.SwapEvent)typeof(Communicator).GetField("_swapEngine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Communicator.Default);
                var result = new SignInWithCodeResult
                {
                    IsSuccess = true, CanScan = true, EventId = 1001, SpotId = 7,
                    UserList = new List<CLEventUserJoin> { new CLEventUserJoin { EventId = 1001, JoinId = 5, uuid = "u-5", RealName = "张三" } },
                    ScanLogs = new List<CLScanLog> { new CLScanLog { EventId = 1001, SpotId = 7, UUId = "u-5", LogGUID = "g-1", AddTime = DateTime.Now } }
                };

                // What the remote object calls for ConRemoting.SendMsg(result.GetSendToExtScreenCmdDetailsV2()).
                swap.OnClientEventSwap("refresh");
                result.IsSuccess = false;
                swap.OnClientEventSwap(result.GetSendToExtScreenCmdDetailsV2());
                // A failed result adds no join.
                Assert.Empty(DefaultSignInHandler.Instance.Joins);

                result.IsSuccess = true;
                swap.OnClientEventSwap(result.GetSendToExtScreenCmdDetailsV2());
                // A successful result adds its join and scan log, each exactly once.
                Assert.Equal("u-5", DefaultSignInHandler.Instance.Joins.Single().uuid);
                Assert.Equal("g-1", DefaultSignInHandler.Instance.Logs.Single().LogGUID);
            }
            finally
            {
                Communicator.Default.Stop();
                // The form's owner-exit handler (Application.Exit) would end this thread's later message loops.
                Communicator.Default.OwnerProcessExited -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "Default_OnOwnerProcessExited");
                SynchronizationContext.SetSynchronizationContext(context);
                form.Dispose();
                listener.Close();
            }
        }

        [Fact]
        public void AHexColourFromThePageOpensTheColourDialogWithThatColour()
        {
            // A WinForms timer ticks only while a message loop runs. The modal dialog runs one, so
            // Tick fires while the dialog is open.
            using (var accept = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // The user accepts the colour the dialog opened with.
                accept.Tick += (s, e) => { foreach (var f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList()) f.DialogResult = System.Windows.Forms.DialogResult.OK; };
                accept.Start();
                // The proxy is created without running its constructor, so no browser is needed,
                // and SetForeColor must work with its fields left at their defaults.
                var proxy = (CefExtScreenViewProxy)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CefExtScreenViewProxy));

                // The dialog opens with #ff0000, the hex pairs ff, 00 and 00 being 255, 0 and 0.
                // The accepted colour comes back as rgb(255,0,0).
                Assert.Equal("rgb(255,0,0)", proxy.SetForeColor("#ff0000"));
            }
        }
    }
}
