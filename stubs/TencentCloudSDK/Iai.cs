// Stand-in for the Tencent Cloud SDK (TencentCloud.Common, .Profile, .Iai.V20180301): the members SignIn.FaceIdentify's TencentFaceApi
// calls. IaiClient answers from the request itself through FaceStore (person groups in a file beside the program);
// errors come as TencentCloudSDKException whose message starts with the service's error code.
using FaceCloudStandIn;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using TencentCloud.Common;
using TencentCloud.Common.Profile;
using TencentCloud.Iai.V20180301.Models;

namespace TencentCloud.Common
{
    public class Credential
    {
        public string SecretId { get; set; }
        public string SecretKey { get; set; }
    }

    public class TencentCloudSDKException : Exception
    {
        public TencentCloudSDKException(string message) : base(message) { }
    }
}

namespace TencentCloud.Common.Profile
{
    public class HttpProfile
    {
        public int Timeout { get; set; }
    }

    public class ClientProfile
    {
        public HttpProfile HttpProfile { get; set; }
    }
}

namespace TencentCloud.Iai.V20180301
{
    public class IaiClient
    {
        private static readonly FaceStore Store = new FaceStore("TencentCloudIai");

        /// <summary>
        /// The real IaiClient signs each request with the credential and sends it to the service in
        /// the given region, bounded by HttpProfile.Timeout; here all three arguments are ignored,
        /// and every call works on the local FaceStore file instead.
        /// </summary>
        public IaiClient(Credential credential, string region, ClientProfile profile) { }

        private static Task<T> Run<T>(Func<Dictionary<string, FaceStore.Group>, T> work, bool save = true)
        {
            return Task.Run(() => Store.Use(work, save));
        }

        private static TencentCloudSDKException Error(string code)
        {
            return new TencentCloudSDKException(code + ": request refused by the face service stand-in");
        }

        private static FaceStore.Person FindPerson(Dictionary<string, FaceStore.Group> groups, string personId)
        {
            var person = groups.Values.Where(g => g.Persons.ContainsKey(personId ?? "")).Select(g => g.Persons[personId]).FirstOrDefault();
            if (person == null) throw Error("InvalidParameterValue.PersonIdNotExist");
            return person;
        }

        /// <summary>
        /// Unreadable image bytes throw ArgumentException from the Bitmap decoding, and bad base64
        /// throws FormatException, rather than the TencentCloudSDKException the service gives for
        /// image errors.
        /// </summary>
        private static float[] Feature(string url, string image)
        {
            Size size;
            return FaceStore.Feature(FaceStore.Load(url, image), out size);
        }

        public Task<CreateGroupResponse> CreateGroup(CreateGroupRequest request)
        {
            return Run(groups =>
            {
                if (groups.ContainsKey(request.GroupId)) throw Error("InvalidParameterValue.GroupIdAlreadyExist");
                groups[request.GroupId] = new FaceStore.Group { Name = request.GroupName };
                return new CreateGroupResponse();
            });
        }

        public Task<CreatePersonResponse> CreatePerson(CreatePersonRequest request)
        {
            return Run(groups =>
            {
                if (!groups.ContainsKey(request.GroupId)) throw Error("InvalidParameterValue.GroupIdNotExist");
                if (groups.Values.Any(g => g.Persons.ContainsKey(request.PersonId))) throw Error("InvalidParameterValue.PersonIdAlreadyExist");
                var faceId = Guid.NewGuid().ToString("N");
                var person = new FaceStore.Person { Name = request.PersonName };
                person.Faces[faceId] = Feature(request.Url, request.Image);
                groups[request.GroupId].Persons[request.PersonId] = person;
                return new CreatePersonResponse { FaceId = faceId };
            });
        }

        public Task<CreateFaceResponse> CreateFace(CreateFaceRequest request)
        {
            return Run(groups =>
            {
                var person = FindPerson(groups, request.PersonId);
                var ids = new List<string>();
                foreach (var feature in (request.Urls ?? new string[0]).Select(u => Feature(u, null)).Concat((request.Images ?? new string[0]).Select(i => Feature(null, i))))
                {
                    ids.Add(Guid.NewGuid().ToString("N"));
                    person.Faces[ids.Last()] = feature;
                }
                return new CreateFaceResponse { SucFaceNum = (ulong)ids.Count, SucFaceIds = ids.ToArray() };
            });
        }

        public Task<DeleteFaceResponse> DeleteFace(DeleteFaceRequest request)
        {
            return Run(groups =>
            {
                var person = FindPerson(groups, request.PersonId);
                foreach (var id in request.FaceIds ?? new string[0]) person.Faces.Remove(id);
                return new DeleteFaceResponse();
            });
        }

        public Task<DeletePersonResponse> DeletePerson(DeletePersonRequest request)
        {
            return Run(groups =>
            {
                FindPerson(groups, request.PersonId);
                foreach (var g in groups.Values) g.Persons.Remove(request.PersonId);
                return new DeletePersonResponse();
            });
        }

        /// <summary>
        /// The real DetectFace locates faces within the picture, each with its own rectangle; this
        /// stub always reports exactly one face covering the whole picture from (0, 0).
        /// </summary>
        public Task<DetectFaceResponse> DetectFace(DetectFaceRequest request)
        {
            return Task.Run(() =>
            {
                Size size;
                FaceStore.Feature(FaceStore.Load(request.Url, request.Image), out size);
                return new DetectFaceResponse { FaceInfos = new[] { new FaceInfo { X = 0, Y = 0, Width = size.Width, Height = size.Height } } };
            });
        }

        public Task<GetPersonBaseInfoResponse> GetPersonBaseInfo(GetPersonBaseInfoRequest request)
        {
            return Run(groups =>
            {
                var person = FindPerson(groups, request.PersonId);
                return new GetPersonBaseInfoResponse { PersonName = person.Name, FaceIds = person.Faces.Keys.ToArray() };
            }, false);
        }

        public Task<GetPersonListResponse> GetPersonList(GetPersonListRequest request)
        {
            return Run(groups =>
            {
                if (!groups.ContainsKey(request.GroupId)) throw Error("InvalidParameterValue.GroupIdNotExist");
                var persons = groups[request.GroupId].Persons.Skip((int)(request.Offset ?? 0)).Take((int)(request.Limit ?? 10));
                return new GetPersonListResponse { PersonInfos = persons.Select(p => new PersonInfo { PersonId = p.Key, PersonName = p.Value.Name, FaceIds = p.Value.Faces.Keys.ToArray() }).ToArray() };
            }, false);
        }

        /// <summary>
        /// The service scores with its face model, but this score is the thumbnail correlation
        /// times 100, so only the same or a nearly identical picture scores near 100.
        /// </summary>
        public Task<SearchFacesResponse> SearchFaces(SearchFacesRequest request)
        {
            return Run(groups =>
            {
                if (request.GroupIds.Any(g => !groups.ContainsKey(g))) throw Error("InvalidParameterValue.GroupIdNotExist");
                var persons = request.GroupIds.SelectMany(g => groups[g].Persons).Where(p => p.Value.Faces.Any()).ToList();
                if (!persons.Any()) throw Error("InvalidParameterValue.NoFaceInGroups");
                Size size;
                var feature = FaceStore.Feature(FaceStore.Load(request.Url, request.Image), out size);
                var candidates = persons.Select(p =>
                {
                    var best = p.Value.Faces.OrderByDescending(f => FaceStore.Similarity(feature, f.Value)).First();
                    return new Candidate { PersonId = p.Key, FaceId = best.Key, Score = FaceStore.Similarity(feature, best.Value) * 100 };
                }).OrderByDescending(c => c.Score).Take((int)(request.MaxPersonNum ?? 5)).ToArray();
                return new SearchFacesResponse { Results = new[] { new Result { FaceRect = new FaceRect { X = 0, Y = 0, Width = size.Width, Height = size.Height }, Candidates = candidates } } };
            }, false);
        }
    }
}

namespace TencentCloud.Iai.V20180301.Models
{
    public class PersonExDescriptionInfo { public ulong? PersonExDescriptionIndex { get; set; } public string PersonExDescription { get; set; } }
    public class FaceInfo { public long? X { get; set; } public long? Y { get; set; } public long? Width { get; set; } public long? Height { get; set; } }
    public class FaceRect { public long? X { get; set; } public long? Y { get; set; } public long? Width { get; set; } public long? Height { get; set; } }
    public class Candidate { public string PersonId { get; set; } public string FaceId { get; set; } public float? Score { get; set; } }
    public class Result { public Candidate[] Candidates { get; set; } public FaceRect FaceRect { get; set; } }
    public class PersonInfo { public string PersonName { get; set; } public string PersonId { get; set; } public string[] FaceIds { get; set; } }

    public class CreateGroupRequest { public string GroupId { get; set; } public string GroupName { get; set; } }
    /// <summary>
    /// These responses carry no RequestId, which every response of the real SDK has.
    /// </summary>
    public class CreateGroupResponse { }
    public class CreatePersonRequest
    {
        public string GroupId { get; set; }
        public string PersonName { get; set; }
        public string PersonId { get; set; }
        public string Image { get; set; }
        public string Url { get; set; }
        public PersonExDescriptionInfo[] PersonExDescriptionInfos { get; set; }
    }
    public class CreatePersonResponse { public string FaceId { get; set; } }
    public class CreateFaceRequest { public string PersonId { get; set; } public string[] Images { get; set; } public string[] Urls { get; set; } }
    public class CreateFaceResponse { public ulong? SucFaceNum { get; set; } public string[] SucFaceIds { get; set; } }
    public class DeleteFaceRequest { public string PersonId { get; set; } public string[] FaceIds { get; set; } }
    public class DeleteFaceResponse { }
    public class DeletePersonRequest { public string PersonId { get; set; } }
    public class DeletePersonResponse { }
    public class DetectFaceRequest { public string Image { get; set; } public string Url { get; set; } }
    public class DetectFaceResponse { public FaceInfo[] FaceInfos { get; set; } }
    public class GetPersonBaseInfoRequest { public string PersonId { get; set; } }
    public class GetPersonBaseInfoResponse { public string PersonName { get; set; } public string[] FaceIds { get; set; } }
    public class GetPersonListRequest { public string GroupId { get; set; } public ulong? Offset { get; set; } public ulong? Limit { get; set; } }
    public class GetPersonListResponse { public PersonInfo[] PersonInfos { get; set; } }
    public class SearchFacesRequest { public string[] GroupIds { get; set; } public string Image { get; set; } public string Url { get; set; } public ulong? MaxPersonNum { get; set; } }
    public class SearchFacesResponse { public Result[] Results { get; set; } }
}
