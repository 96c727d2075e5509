/*
 * Hosts FaceService in-process over WCF web HTTP at the address LocalFaceServiceProxy calls, then
 * drives the proxy end to end. It creates two persons from generated pictures and checks that a
 * duplicate id is rejected. It then identifies one person from its own picture and deletes it. The
 * group name is new for each run, and its folder under FaceRepository is removed afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using Velraren.SignIn.LocalFaceEngine;
using Velraren.SignIn.LocalFaceEngine.Services;
using Xunit;

namespace SignIn.Tests.LocalFaceEngine
{
    public class FaceServiceTests
    {
        private static Bitmap Picture(int seed)
        {
            // A seeded Random makes each seed's noise picture identical on every call, so alice's
            // picture matches itself exactly.
            var rnd = new Random(seed);
            var bmp = new Bitmap(32, 32);
            for (int y = 0; y < 32; y++)
                for (int x = 0; x < 32; x++)
                    bmp.SetPixel(x, y, Color.FromArgb(rnd.Next(256), rnd.Next(256), rnd.Next(256)));
            return bmp;
        }

        [Fact]
        public void PersonCreatedThroughTheLocalServiceIsIdentifiedFromItsPicture()
        {
            var group = "t" + Guid.NewGuid().ToString("N");
            var groupDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FaceRepository", group);
            // Hosted as the main program's config does (webHttpBinding + WrappedJsonWebHttpBehavior) at the address
            // the proxy calls. Not through FaceServiceHost's config: under Mono, once System.Web's HttpRuntime has
            // started in the test domain (other tests), config sections are read from elsewhere.
            var host = new ServiceHost(typeof(FaceService));
            // 1 << 24 is 16 MiB, raising the 65,536-byte default so picture payloads fit.
            var endpoint = host.AddServiceEndpoint(typeof(IFaceService), new WebHttpBinding { MaxReceivedMessageSize = 1 << 24 }, "http://localhost:51985/faceservice/");
            endpoint.Behaviors.Add(new WrappedJsonWebHttpBehavior());
            host.Open();
            try
            {
                using (Bitmap alice = Picture(1), bob = Picture(2))
                {
                    var created = LocalFaceServiceProxy.CreatePerson(group, "alice", "Alice", alice, "tag-a");
                    Assert.True(created.IsSuccessed, created.ErrorMessage);
                    Assert.True(LocalFaceServiceProxy.CreatePerson(group, "bob", "Bob", bob).IsSuccessed);

                    // Creating a person again under an existing id in the same group must fail.
                    var again = LocalFaceServiceProxy.CreatePerson(group, "alice", "Alice", alice);
                    Assert.False(again.IsSuccessed);

                    var found = LocalFaceServiceProxy.FaceIdentify(alice, group, 0.5f, 1);
                    Assert.True(found.IsSuccessed, found.ErrorMessage);
                    // Identifying with alice's own picture must give exactly one result with
                    // exactly one candidate.
                    var candidate = Assert.Single(Assert.Single(found.Data).Candidates);
                    Assert.Equal("alice", candidate.PersonId);
                    Assert.True(candidate.Confidence > 0.9f);

                    Assert.True(LocalFaceServiceProxy.DeletePerson(group, "alice").IsSuccessed);
                    // A deleted person comes back as null Data, and the other person in the group
                    // is untouched.
                    Assert.Null(LocalFaceServiceProxy.GetPerson(group, "alice").Data);
                    Assert.Equal("Bob", LocalFaceServiceProxy.GetPerson(group, "bob").Data.Name);
                }
            }
            finally
            {
                // Closing the host and removing the group folder run even when an assertion fails.
                host.Close();
                if (Directory.Exists(groupDir)) Directory.Delete(groupDir, true);
            }
        }
    }
}
