/*
 * Runs both face-identify paths end to end on synthetic noise pictures: the default engine in the
 * test's own AppDomain, and the local engine's client in a second AppDomain whose config file sets
 * UsedFaceApiType. Picture builds the same bitmap from the same seed, so a face registered from
 * one seed is identified from that seed again. Identify turns a bitmap into a PNG data URL, hands
 * it to the engine and waits for the completion event. Each test draws a random event id to use as
 * the group name, and removes its folders and its service host in finally.
 */
using System;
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
    /// Builtin reads UsedFaceApiType once per AppDomain, so the local engine's client runs in a domain of its own whose
    /// config sets it. (The identify engine's worker never ends; with workers in two domains Mono may hang at exit, so
    /// the engine runs in the test's own domain only.)
    /// </summary>
    public class LocalFaceApiRunner : MarshalByRefObject
    {
        /// <summary>Registers two joins through the configured IFaceApi, identifies one, then a stranger: registered id, success + error, best match, stranger's best match.</summary>
        public string[] RegisterAndIdentify(long eventId)
        {
            // The event id in text form is the face group that persons are created in and
            // identified against.
            var group = eventId.ToString();
            using (Bitmap alice = FaceIdentifyTests.Picture(1), bob = FaceIdentifyTests.Picture(2), stranger = FaceIdentifyTests.Picture(3))
            {
                var api = FaceApiFactory.GetFaceApi();
                var created = api.CreatePerson(group, "Alice", alice, FaceApiProxy.GetPersonId(eventId, "A001"));
                api.CreatePerson(group, "Bob", bob, FaceApiProxy.GetPersonId(eventId, "B002"));
                // These are the same pictures used for registration, so the seed-1 picture should
                // match Alice and the seed-3 picture should match nobody.
                var known = FaceApiProxy.FaceIdentify(group, alice, 0.2f, 5);
                var unknown = FaceApiProxy.FaceIdentify(group, stranger, 0.2f, 5);
                // The results cross the domain boundary as plain strings: the created person id or
                // its error, the known search's success flag and error text, its best candidate
                // for 0.8f, and "none" when the stranger has no best match.
                return new[] { created.Data?.PersonId ?? created.ErrorMessage, known.IsSuccessed + " " + known.ErrorMessage,
                    known.Data?.GetBestMatchIdentifyResult(0.8f)?.Candidates[0].PersonId, unknown.Data?.GetBestMatchIdentifyResult(0.8f)?.Candidates[0].PersonId ?? "none" };
            }
        }
    }

    public class FaceIdentifyTests
    {
        /// <summary>
        /// A seeded Random makes the picture reproducible. Every call to Picture(1) returns the
        /// same 48x48 pixels in either domain, because each pixel takes three Next(256) calls in
        /// row order.
        /// </summary>
        internal static Bitmap Picture(int seed)
        {
            var rnd = new Random(seed);
            var bmp = new Bitmap(48, 48);
            for (int y = 0; y < 48; y++)
                for (int x = 0; x < 48; x++)
                    bmp.SetPixel(x, y, Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)));
            return bmp;
        }

        /// <summary>
        /// Subscribes before AddNew so that a fast completion is not missed. It waits at most 20
        /// seconds and returns null if the event never fires.
        /// </summary>
        private static FaceIdentifyResult Identify(IFaceIdentifyEngine engine, Bitmap frame)
        {
            FaceIdentifyResult result = null;
            using (var ms = new MemoryStream())
            using (var done = new ManualResetEventSlim())
            {
                frame.Save(ms, ImageFormat.Png);
                EventHandler<FaceIdentifyCompletedEventArgs> handler = (s, e) => { result = e.IdentifyResult; done.Set(); };
                engine.FaceIdentityCompleted += handler;
                // The engine takes the frame as a data URL carrying the PNG bytes in base64.
                engine.AddNew("data:image/png;base64," + Convert.ToBase64String(ms.ToArray()));
                done.Wait(20000);
                // Unsubscribing keeps a later completion from calling Set on the
                // ManualResetEventSlim after it has been disposed.
                engine.FaceIdentityCompleted -= handler;
            }
            return result;
        }

        [Fact]
        public void DefaultCloudEngineIdentifiesARegisteredJoinBySignInCode()
        {
            // no UsedFaceApiType in this domain: the default engine, Tencent IAI (through its stand-in)
            Assert.True(string.IsNullOrEmpty(SignIn.Framework.Builtin.UsedFaceApiType));
            // A random six-digit id keeps this run's group apart from groups left by earlier runs.
            var eventId = new Random().Next(100000, 999999);
            var group = eventId.ToString();
            var dir = Path.Combine(Path.GetTempPath(), "face" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var engine = new DefaultPersonFaceIdentifyEngine(group, 0.8f);
            try
            {
                using (Bitmap alice = Picture(1), bob = Picture(2), stranger = Picture(3))
                {
                    // as SignIn.Presenters registers a join's photo: by its url, which the cloud fetches (the group is made on the way)
                    alice.Save(Path.Combine(dir, "alice.png"), ImageFormat.Png);
                    bob.Save(Path.Combine(dir, "bob.png"), ImageFormat.Png);
                    // On this path the photo is registered by a file URI built with
                    // Uri.AbsoluteUri, not by passing the bitmap.
                    var created = FaceApiProxy.CreatePerson(group, "Alice", new Uri(Path.Combine(dir, "alice.png")).AbsoluteUri, FaceApiProxy.GetPersonId(eventId, "A001"));
                    Assert.True(created.IsSuccessed, created.ErrorMessage);
                    Assert.True(FaceApiProxy.CreatePerson(group, "Bob", new Uri(Path.Combine(dir, "bob.png")).AbsoluteUri, FaceApiProxy.GetPersonId(eventId, "B002")).IsSuccessed);

                    // as the external screen identifies camera frames
                    var known = Identify(engine, alice);
                    Assert.True(known.ResultType == FaceIdentifyResultType.OK, known.ResultType + " " + known.ErrorMsg);
                    // This engine's candidate id is the sign-in code alone. The local path below
                    // reports the full id that GetPersonId built.
                    Assert.Equal("A001", known.Results.GetBestMatchIdentifyResult(0.8f).Candidates[0].PersonId);
                    // An unregistered face gives Failed rather than OK with no candidates.
                    Assert.Equal(FaceIdentifyResultType.Failed, Identify(engine, stranger).ResultType);
                }
            }
            finally
            {
                // Stop ends the engine's worker before the folders go. The FaceCloud folder under
                // the base directory is deleted too, so later runs start without it.
                engine.Stop();
                Directory.Delete(dir, true);
                Directory.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FaceCloud"), true);
            }
        }

        [Fact]
        public void LocalEngineClientIdentifiesThroughTheLocalFaceService()
        {
            var eventId = new Random().Next(100000, 999999);
            var dir = Path.Combine(Path.GetTempPath(), "face" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var config = Path.Combine(dir, "test.config");
            // The config sets UsedFaceApiType only for the new domain, because Builtin reads the
            // value once per AppDomain.
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"UsedFaceApiType\" value=\"ARCSOFT\" /></appSettings></configuration>");
            // the local face service as the main program hosts it (see Velraren.SignIn.LocalFaceEngine's test)
            var host = new ServiceHost(typeof(FaceService));
            // 1 << 24 allows messages of up to 16,777,216 bytes on the HTTP endpoint that the
            // runner's client calls.
            var endpoint = host.AddServiceEndpoint(typeof(IFaceService), new WebHttpBinding { MaxReceivedMessageSize = 1 << 24 }, "http://localhost:51985/faceservice/");
            endpoint.Behaviors.Add(new WrappedJsonWebHttpBehavior());
            host.Open();
            AppDomain domain = null;
            try
            {
                // The new domain shares ApplicationBase so it loads the same assemblies, and
                // ConfigurationFile points it at the temp config.
                domain = AppDomain.CreateDomain("face-arcsoft", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
                // LocalFaceApiRunner derives from MarshalByRefObject, so the runner lives in the
                // other domain and is called through a proxy.
                var runner = (LocalFaceApiRunner)domain.CreateInstanceAndUnwrap(typeof(LocalFaceApiRunner).Assembly.FullName, typeof(LocalFaceApiRunner).FullName);
                var r = runner.RegisterAndIdentify(eventId);
                Assert.Equal(eventId + "_A001", r[0]);
                // "True " means success with an empty error message after the space.
                Assert.Equal("True ", r[1]);
                Assert.Equal(r[0], r[2]);
                Assert.Equal("none", r[3]);
            }
            finally
            {
                if (domain != null) AppDomain.Unload(domain);
                host.Close();
                Directory.Delete(dir, true);
                // The group folder under FaceRepository is removed only if it exists.
                var groupDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FaceRepository", eventId.ToString());
                if (Directory.Exists(groupDir)) Directory.Delete(groupDir, true);
            }
        }
    }
}
