using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using SignIn.Common;
using SignIn.Entity;
using SignIn.ExternalScreen;
using SignIn.ExternalScreen.Helper;
using SignIn.ExternalScreen.Services;
using SignIn.ExternalScreen.SignInHandler;
using SignIn.Framework;
using SignIn.Framework.Extensions;
using SignIn.Framework.Helper.LanService;
using Velraren.SignIn.LocalFaceEngine.Services;
using Xunit;

namespace SignIn.Tests.ExternalScreen
{
    /// <summary>
    /// The external screen's start arguments, the owner watchdog and the owner's messages as FrmMain handles them.
    /// </summary>
    public class ExternalScreenTests
    {
        private static void ParseArgs(string arg)
        {
            typeof(FrmMain).Assembly.GetType("SignIn.ExternalScreen.Program")
                .GetMethod("ParseArgs", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new[] { arg } });
        }

        [Fact]
        public void StartArgumentsFillTheScreenSettingsAndANegativeIndexTakesTheLastScreen()
        {
            ParseArgs("0|4|EditState,43|true|10.0.0.9");
            Assert.Equal(0, Configs.DisplayScreenIndex);
            Assert.True(Configs.IsUserSingleSignInOneResult);
            Assert.Equal("EditState", Configs.BeginExtScreenCmd);
            Assert.Equal(43, Configs.CustomScreenType);
            Assert.True(ApplicationFramework.IsSignInSuccessOpenWingGate);
            Assert.Equal("10.0.0.9", ApplicationFramework.DefaultWingGateIpAddress);

            // A negative index takes the last screen; without ",imgType" the custom type is 0.
            ParseArgs("-1|2|show");
            Assert.Equal(System.Windows.Forms.Screen.AllScreens.Length - 1, Configs.DisplayScreenIndex);
            Assert.True(Configs.IsUseMultipleSignInResult);
            Assert.Equal(0, Configs.CustomScreenType);
        }

        [Fact]
        public void TheWatchdogFindsTheOwnerRunByMonoUnderItsProgramName()
        {
            var field = typeof(Communicator).GetField("_ownerProcessName", BindingFlags.NonPublic | BindingFlags.Static);
            var old = field.GetValue(null);
            try
            {
                // This test process is the owner here: "mono .../xunit.console.exe" on Mono, or the exe itself.
                field.SetValue(null, System.IO.Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]));
                Assert.True(Communicator.IsOwnerProcessRunning());
                field.SetValue(null, "no-such-owner-program");
                Assert.False(Communicator.IsOwnerProcessRunning());
            }
            finally
            {
                field.SetValue(null, old);
            }
        }

        [Fact]
        public void SpotCountsPostedAsThePlugInDoesReachTheCardWall()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var uri = string.Format("http://127.0.0.1:{0}/cardScreen/", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            // Hosted as App.config does: webHttpBinding with 029's wrappedJsonWebHttp behaviour (changespot's body is wrapped).
            var host = new ServiceHost(typeof(CardScreenServices));
            host.AddServiceEndpoint(typeof(ICardScreenServices), new WebHttpBinding(), uri).Behaviors.Add(new WrappedJsonWebHttpBehavior());
            host.Open();
            try
            {
                // What 032's CardExtScreenMonitor.SendSpotSignInCount posts.
                var spot = new CLSpot { EventId = 1001, SpotId = 7, Title = "主入口", SpotType = SignIn.Common.Enums.HYEnum.ScanSpotType.SignIn };
                RESTClient.PostRequest<OperationResult>(uri + "changespot", new { spot = spot, spotSignInCount = 3L, siteJoinCount = 4L }, true);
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
            DefaultSignInHandler.Instance.InitData(new CLEvent { EventId = 1001 }, null, null, null);

            var form = new FrmMain();
            var context = SynchronizationContext.Current;
            try
            {
                // No message loop here: the messages are handled on the calling thread.
                SynchronizationContext.SetSynchronizationContext(null);
                Communicator.Default.Start();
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
                Assert.Empty(DefaultSignInHandler.Instance.Joins);

                result.IsSuccess = true;
                swap.OnClientEventSwap(result.GetSendToExtScreenCmdDetailsV2());
                Assert.Equal("u-5", DefaultSignInHandler.Instance.Joins.Single().uuid);
                Assert.Equal("g-1", DefaultSignInHandler.Instance.Logs.Single().LogGUID);
            }
            finally
            {
                Communicator.Default.Stop();
                SynchronizationContext.SetSynchronizationContext(context);
                form.Dispose();
                listener.Close();
            }
        }
    }
}
