using System;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using SignIn.Common.Enums;
using SignIn.Core;
using SignIn.Entity;
using SignIn.FaceIdentify;
using SignIn.FaceIdentify.Extensions;
using SignIn.Framework;
using SignIn.Presenters.FaceIdentify;
using SignIn.Tests.Components;
using SignIn.Tests.FaceIdentify;
using Xunit;

namespace SignIn.Tests.Presenters
{
    /// <summary>
    /// Face check-in with the default engine (Tencent IAI, through its stand-in), on an event with the face module and face
    /// sign-in on: a join's uploaded photo is registered as 刷新会议数据 registers it, and a picture of the join is then
    /// identified as its sign-in code (with which the external screen checks it in).
    /// </summary>
    public class JoinFaceVerificationTests : OfflineEventTest
    {
        private const long EventId = 9331;
        private readonly string _work = Path.Combine(Path.GetTempPath(), "face-" + Guid.NewGuid().ToString("N"));

        public JoinFaceVerificationTests() : base(EventId) { }

        public override void Dispose()
        {
            base.Dispose();
            Directory.Delete(_work, true);
            Directory.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FaceCloud"), true);
        }

        [Fact]
        public void ARegisteredJoinPhotoIsIdentifiedAsTheJoinsSignInCode()
        {
            using (var server = SampleStandIn.Start(_work))
            using (var photo = FaceIdentifyTests.Picture(7))
            {
                photo.Save(Path.Combine(server.Store.FilesDir, "face.png"), ImageFormat.Png); // an uploaded photo
                var evt = new CLEvent { EventId = EventId, IsOpenFaceSign = true };
                evt.EnableModules.Add(HYEnum.PackageChildsType.Face);
                ApplicationFramework.ChangeCurrentEvent(evt);
                var joins = new EventJoinModel();
                var join = new CLEventUserJoin { EventId = EventId, RealName = "Sun", SignInCode = "F9331", uuid = "f-9331", EventUserJoinImage = server.BaseUri + "Uploads/face.png" };
                joins.AddOrUpdate(join);
                var done = new ManualResetEventSlim();
                JoinFaceVerification.Default.VerifyFaceCompleted += (s, e) => done.Set();

                JoinFaceVerification.Default.VerifyJoinsFace(new[] { join }, "t");
                Assert.True(done.Wait(20000));

                var stored = joins.GetEventJoinByUuid("f-9331", false);
                Assert.Equal(HYEnum.FaceStatus.Enabled, stored.FaceStatus);
                Assert.Equal(FaceApiProxy.GetPersonId(EventId, "F9331"), stored.PersonId);
                var found = FaceApiProxy.FaceIdentify(EventId.ToString(), photo).Data.GetBestMatchIdentifyResult(0.8f);
                Assert.Equal("F9331", found.Candidates[0].PersonId);
            }
        }
    }
}
