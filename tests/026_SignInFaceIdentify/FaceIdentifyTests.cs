using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.ServiceModel;
using System.Threading;
using SignIn.FaceIdentify;
using SignIn.FaceIdentify.Apis;
using SignIn.FaceIdentify.Engines;
using SignIn.FaceIdentify.Extensions;
using Velraren.SignIn.LocalFaceEngine.Services;
using Xunit;

namespace SignIn.Tests.FaceIdentify
{
    /// <summary>
    /// Runs in an AppDomain of its own whose config sets UsedFaceApiType (Builtin reads it once per domain):
    /// registers two joins' faces the way the program does, then lets the external screen's identify engine look
    /// at frames of one of them and of a stranger.
    /// </summary>
    public class FaceEngineRunner : MarshalByRefObject
    {
        private static Bitmap Picture(int seed)
        {
            var rnd = new Random(seed);
            var bmp = new Bitmap(48, 48);
            for (int y = 0; y < 48; y++)
                for (int x = 0; x < 48; x++)
                    bmp.SetPixel(x, y, Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)));
            return bmp;
        }

        private static byte[] Png(Bitmap bmp)
        {
            using (var ms = new MemoryStream()) { bmp.Save(ms, ImageFormat.Png); return ms.ToArray(); }
        }

        private static FaceIdentifyResult Identify(IFaceIdentifyEngine engine, byte[] frame)
        {
            FaceIdentifyResult result = null;
            using (var done = new ManualResetEventSlim())
            {
                EventHandler<FaceIdentifyCompletedEventArgs> handler = (s, e) => { result = e.IdentifyResult; done.Set(); };
                engine.FaceIdentityCompleted += handler;
                engine.AddNew("data:image/png;base64," + Convert.ToBase64String(frame));
                done.Wait(20000);
                engine.FaceIdentityCompleted -= handler;
            }
            return result;
        }

        /// <summary>Returns: registered person id, then result type and best candidate for the join's frame, then the result type for a stranger's.</summary>
        public string[] RegisterAndIdentify(long eventId, string workDir, bool registerByUrl)
        {
            var group = eventId.ToString();
            string registered;
            using (Bitmap alice = Picture(1), bob = Picture(2))
            {
                if (registerByUrl)
                {
                    // as 011 registers a join's photo: by its url (the cloud fetches it)
                    var alicePath = Path.Combine(workDir, "alice.png");
                    var bobPath = Path.Combine(workDir, "bob.png");
                    alice.Save(alicePath, ImageFormat.Png);
                    bob.Save(bobPath, ImageFormat.Png);
                    var created = FaceApiProxy.CreatePerson(group, "Alice", new Uri(alicePath).AbsoluteUri, FaceApiProxy.GetPersonId(eventId, "A001"));
                    if (!created.IsSuccessed) return new[] { "create failed: " + created.ErrorMessage };
                    registered = created.Data.PersonId;
                    FaceApiProxy.CreatePerson(group, "Bob", new Uri(bobPath).AbsoluteUri, FaceApiProxy.GetPersonId(eventId, "B002"));
                }
                else
                {
                    var api = FaceApiFactory.GetFaceApi();
                    var created = api.CreatePerson(group, "Alice", alice, FaceApiProxy.GetPersonId(eventId, "A001"));
                    if (!created.IsSuccessed) return new[] { "create failed: " + created.ErrorMessage };
                    registered = created.Data.PersonId;
                    api.CreatePerson(group, "Bob", bob, FaceApiProxy.GetPersonId(eventId, "B002"));
                }
                var engine = new DefaultPersonFaceIdentifyEngine(group, 0.8f);
                try
                {
                    var known = Identify(engine, Png(alice));
                    using (var stranger = Picture(3))
                    {
                        var unknown = Identify(engine, Png(stranger));
                        var best = known?.Results?.GetBestMatchIdentifyResult(0.8f);
                        return new[] { registered, known?.ResultType.ToString() + " " + known?.ErrorMsg, best?.Candidates[0].PersonId, unknown?.ResultType.ToString() };
                    }
                }
                finally
                {
                    engine.Stop();
                }
            }
        }
    }

    public class FaceIdentifyTests
    {
        private static string[] RunIn(string usedFaceApiType, long eventId, bool registerByUrl)
        {
            var dir = Path.Combine(Path.GetTempPath(), "face" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var config = Path.Combine(dir, "test.config");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"UsedFaceApiType\" value=\"" + usedFaceApiType + "\" /></appSettings></configuration>");
            var domain = AppDomain.CreateDomain("face-" + usedFaceApiType, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var runner = (FaceEngineRunner)domain.CreateInstanceAndUnwrap(typeof(FaceEngineRunner).Assembly.FullName, typeof(FaceEngineRunner).FullName);
                return runner.RegisterAndIdentify(eventId, dir, registerByUrl);
            }
            finally
            {
                Directory.Delete(dir, true);
                var store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FaceCloud");
                if (Directory.Exists(store)) Directory.Delete(store, true);
            }
        }

        [Theory]
        [InlineData("")]            // the default: Tencent IAI
        [InlineData("Microsoft")]
        public void CloudEngineChosenBySettingIdentifiesARegisteredJoin(string usedFaceApiType)
        {
            var eventId = new Random().Next(100000, 999999);
            var r = RunIn(usedFaceApiType, eventId, true);
            Assert.True(r.Length == 4, r[0]);
            Assert.StartsWith("Success", r[1]);
            // Tencent's candidates come back as the sign-in code, Microsoft's as the person id it made at registration
            Assert.Equal(usedFaceApiType == "" ? "A001" : r[0], r[2]);
            Assert.Equal(FaceIdentifyResultType.Failed.ToString(), r[3]);
        }

        [Fact]
        public void LocalEngineClientIdentifiesThroughTheLocalFaceService()
        {
            var eventId = new Random().Next(100000, 999999);
            var host = new ServiceHost(typeof(FaceService));
            var endpoint = host.AddServiceEndpoint(typeof(IFaceService), new WebHttpBinding { MaxReceivedMessageSize = 1 << 24 }, "http://localhost:51985/faceservice/");
            endpoint.Behaviors.Add(new WrappedJsonWebHttpBehavior());
            host.Open();
            try
            {
                var r = RunIn("ARCSOFT", eventId, false);
                Assert.True(r.Length == 4, r[0]);
                Assert.Equal(eventId + "_A001", r[0]);
                Assert.StartsWith("Success", r[1]);
                Assert.Equal(r[0], r[2]);
                Assert.Equal(FaceIdentifyResultType.Failed.ToString(), r[3]);
            }
            finally
            {
                host.Close();
                var groupDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FaceRepository", eventId.ToString());
                if (Directory.Exists(groupDir)) Directory.Delete(groupDir, true);
            }
        }
    }
}
