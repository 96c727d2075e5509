/*
 * Registers the plug-in's LocalPersonRepository with FaceApiProxy and creates a person in the
 * local engine for a stored join. It then checks that the face feature lands on that join's stored
 * record. The event id reaches OfflineEventTest through the base constructor. Dispose unregisters
 * the repository before the base cleanup, so later tests do not see it.
 */
using SignIn.Core;
using SignIn.Entity;
using SignIn.FaceIdentify;
using SignIn.Plugin.LocalFaceIdentifyService;
using SignIn.Tests.Components;
using SignIn.Tests.FaceIdentify;
using Velraren.SignIn.LocalFaceEngine;
using Xunit;

namespace SignIn.Tests.LocalFaceIdentifyPlugin
{
    /// <summary>
    /// The local engine (ArcSoft) with the plug-in's repository, as its CurrentEventChanged handler registers it: a join
    /// photo registered under FaceApiProxy.GetPersonId (eventId_signInCode) keeps its feature on the join.
    /// </summary>
    public class LocalPersonRepositoryTests : OfflineEventTest
    {
        private const long EventId = 9007;

        public LocalPersonRepositoryTests() : base(EventId) { }

        public override void Dispose()
        {
            FaceApiProxy.RegistLocalPersonRepository(null);
            base.Dispose();
        }

        [Fact]
        public void AFaceRegisteredByPersonIdIsKeptOnItsJoin()
        {
            var joins = new EventJoinModel();
            // The join is stored before CreatePerson so the repository has a join to attach the
            // feature to.
            joins.AddOrUpdate(new CLEventUserJoin { EventId = EventId, JoinId = 1, RealName = "Lin", SignInCode = "100001", uuid = "lp-9007" });
            FaceApiProxy.RegistLocalPersonRepository(new LocalPersonRepository());
            // The person id combines the event id and the sign-in code, and the repository finds
            // the join by it.
            var personId = FaceApiProxy.GetPersonId(EventId, "100001");
            using (var photo = FaceIdentifyTests.Picture(5))
            {
                LocalFaceEngineVisitor.GetLocalFaceEngine().CreatePerson(EventId.ToString(), personId, "Lin", photo);
            }

            // The join is read back from storage by uuid, not from the object passed in.
            Assert.False(string.IsNullOrEmpty(joins.GetEventJoinByUuid("lp-9007", false).FaceFeatureBase64String));
            Assert.Equal("Lin", LocalFaceEngineVisitor.GetLocalFaceEngine().GetPerson(EventId.ToString(), personId).Name);
        }
    }
}
