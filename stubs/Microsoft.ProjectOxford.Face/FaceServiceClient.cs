// Stand-in for Microsoft.ProjectOxford.Face (the Cognitive Services Face client): the members SignIn.FaceIdentify's MicrosoftFaceApi
// calls. Person groups live in FaceStore (a file beside the program); faces found by DetectAsync are kept in memory for
// IdentifyAsync, as the service keeps them for a while. Errors come as FaceAPIException with the service's error code.
using FaceCloudStandIn;
using Microsoft.ProjectOxford.Face.Contract;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.ProjectOxford.Face
{
    /// <summary>
    /// Unlike the real exception, this one carries no HTTP status, only the error code and message.
    /// </summary>
    public class FaceAPIException : Exception
    {
        public FaceAPIException(string errorCode, string errorMessage) : base(errorCode + ": " + errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }

        public string ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }
    }

    public class FaceServiceClient : IDisposable
    {
        private static readonly FaceStore Store = new FaceStore("ProjectOxfordFace");
        private static readonly Dictionary<Guid, float[]> DetectedFaces = new Dictionary<Guid, float[]>();

        /// <summary>
        /// All three arguments are ignored and no request leaves the process, unlike the real
        /// client, which sends each call with the key to the given service root.
        /// </summary>
        public FaceServiceClient(string subscriptionKey, string apiRoot, int timeout) { }

        public void Dispose() { }

        private static Task<T> Run<T>(Func<Dictionary<string, FaceStore.Group>, T> work, bool save = true)
        {
            return Task.Run(() => Store.Use(work, save));
        }

        private static FaceStore.Group FindGroup(Dictionary<string, FaceStore.Group> groups, string groupId)
        {
            if (!groups.ContainsKey(groupId ?? "")) throw new FaceAPIException("PersonGroupNotFound", "Person group '" + groupId + "' is not found.");
            return groups[groupId];
        }

        private static FaceStore.Person FindPerson(Dictionary<string, FaceStore.Group> groups, string groupId, Guid personId)
        {
            var group = FindGroup(groups, groupId);
            if (!group.Persons.ContainsKey(personId.ToString())) throw new FaceAPIException("PersonNotFound", "Person is not found.");
            return group.Persons[personId.ToString()];
        }

        private static byte[] Read(Stream stream)
        {
            using (var ms = new MemoryStream()) { stream.CopyTo(ms); return ms.ToArray(); }
        }

        #region person groups
        public Task CreatePersonGroupAsync(string personGroupId, string name, string userData = null)
        {
            return Run(groups =>
            {
                // The group id is taken as given, whereas the service accepts only lower-case
                // letters, digits, '-' and '_', up to 64 characters.
                if (groups.ContainsKey(personGroupId)) throw new FaceAPIException("PersonGroupExists", "Person group already exists.");
                return groups[personGroupId] = new FaceStore.Group { Name = name, UserData = userData };
            });
        }

        public Task UpdatePersonGroupAsync(string personGroupId, string name, string userData = null)
        {
            return Run(groups => { var g = FindGroup(groups, personGroupId); g.Name = name; g.UserData = userData; return g; });
        }

        public Task DeletePersonGroupAsync(string personGroupId)
        {
            return Run(groups => { FindGroup(groups, personGroupId); return groups.Remove(personGroupId); });
        }

        public Task<PersonGroup> GetPersonGroupAsync(string personGroupId)
        {
            return Run(groups => { var g = FindGroup(groups, personGroupId); return new PersonGroup { PersonGroupId = personGroupId, Name = g.Name, UserData = g.UserData }; }, false);
        }

        public Task<PersonGroup[]> ListPersonGroupsAsync(string start = "", int top = 1000)
        {
            return Run(groups => groups.Where(g => string.CompareOrdinal(g.Key, start ?? "") > 0).OrderBy(g => g.Key, StringComparer.Ordinal).Take(top)
                .Select(g => new PersonGroup { PersonGroupId = g.Key, Name = g.Value.Name, UserData = g.Value.UserData }).ToArray(), false);
        }

        public Task TrainPersonGroupAsync(string personGroupId)
        {
            // Training finishes at once here; the service trains in the background, and its status
            // can read Running first.
            return Run(groups => FindGroup(groups, personGroupId).Trained = true);
        }

        public Task<TrainingStatus> GetPersonGroupTrainingStatusAsync(string personGroupId)
        {
            return Run(groups =>
            {
                if (!FindGroup(groups, personGroupId).Trained) throw new FaceAPIException("PersonGroupNotTrained", "Person group not trained.");
                return new TrainingStatus { Status = Status.Succeeded, CreatedDateTime = DateTime.UtcNow, LastActionDateTime = DateTime.UtcNow, LastSuccessfulTrainingDateTime = DateTime.UtcNow };
            }, false);
        }
        #endregion

        #region persons and their faces
        public Task<CreatePersonResult> CreatePersonAsync(string personGroupId, string name, string userData = null)
        {
            return Run(groups =>
            {
                var id = Guid.NewGuid();
                FindGroup(groups, personGroupId).Persons[id.ToString()] = new FaceStore.Person { Name = name, UserData = userData };
                return new CreatePersonResult { PersonId = id };
            });
        }

        public Task<Person> GetPersonAsync(string personGroupId, Guid personId)
        {
            return Run(groups =>
            {
                var p = FindPerson(groups, personGroupId, personId);
                return new Person { PersonId = personId, Name = p.Name, UserData = p.UserData, PersistedFaceIds = p.Faces.Keys.Select(Guid.Parse).ToArray() };
            }, false);
        }

        public Task<Person[]> ListPersonsAsync(string personGroupId, string start = null, int top = 1000)
        {
            return Run(groups => FindGroup(groups, personGroupId).Persons.Where(p => string.CompareOrdinal(p.Key, start ?? "") > 0).OrderBy(p => p.Key, StringComparer.Ordinal).Take(top)
                .Select(p => new Person { PersonId = Guid.Parse(p.Key), Name = p.Value.Name, UserData = p.Value.UserData, PersistedFaceIds = p.Value.Faces.Keys.Select(Guid.Parse).ToArray() }).ToArray(), false);
        }

        public Task UpdatePersonAsync(string personGroupId, Guid personId, string name, string userData = null)
        {
            return Run(groups => { var p = FindPerson(groups, personGroupId, personId); p.Name = name; p.UserData = userData; return p; });
        }

        public Task DeletePersonAsync(string personGroupId, Guid personId)
        {
            return Run(groups =>
            {
                FindPerson(groups, personGroupId, personId);
                groups[personGroupId].Trained = false;
                return groups[personGroupId].Persons.Remove(personId.ToString());
            });
        }

        /// <summary>
        /// userData and targetFace are ignored and the whole image becomes one face, whereas the
        /// service stores only the face inside targetFace and fails when the image holds no face or
        /// several faces without one.
        /// </summary>
        public Task<AddPersistedFaceResult> AddPersonFaceAsync(string personGroupId, Guid personId, string imageUrl, string userData = null, FaceRectangle targetFace = null)
        {
            return AddPersonFace(personGroupId, personId, () => FaceStore.Load(imageUrl, null));
        }

        public Task<AddPersistedFaceResult> AddPersonFaceAsync(string personGroupId, Guid personId, Stream imageStream, string userData = null, FaceRectangle targetFace = null)
        {
            return AddPersonFace(personGroupId, personId, () => Read(imageStream));
        }

        private Task<AddPersistedFaceResult> AddPersonFace(string personGroupId, Guid personId, Func<byte[]> image)
        {
            return Run(groups =>
            {
                var p = FindPerson(groups, personGroupId, personId);
                Size size;
                var id = Guid.NewGuid();
                p.Faces[id.ToString()] = FaceStore.Feature(image(), out size);
                groups[personGroupId].Trained = false;
                return new AddPersistedFaceResult { PersistedFaceId = id };
            });
        }

        public Task UpdatePersonFaceAsync(string personGroupId, Guid personId, Guid persistedFaceId, string userData = null)
        {
            // A missing face gives no error and userData is not stored, unlike the service, which
            // answers PersistedFaceNotFound.
            return Run(groups => FindPerson(groups, personGroupId, personId).Faces.ContainsKey(persistedFaceId.ToString()), false);
        }

        public Task DeletePersonFaceAsync(string personGroupId, Guid personId, Guid persistedFaceId)
        {
            return Run(groups => FindPerson(groups, personGroupId, personId).Faces.Remove(persistedFaceId.ToString()));
        }
        #endregion

        #region detect and identify
        public Task<Contract.Face[]> DetectAsync(string imageUrl, bool returnFaceId = true, bool returnFaceLandmarks = false, object returnFaceAttributes = null)
        {
            return Task.Run(() => Detect(FaceStore.Load(imageUrl, null)));
        }

        public Task<Contract.Face[]> DetectAsync(Stream imageStream, bool returnFaceId = true, bool returnFaceLandmarks = false, object returnFaceAttributes = null)
        {
            return Task.Run(() => Detect(Read(imageStream)));
        }

        private static Contract.Face[] Detect(byte[] image)
        {
            Size size;
            var feature = FaceStore.Feature(image, out size);
            var id = Guid.NewGuid();
            lock (DetectedFaces)
            {
                // All kept face ids are dropped at once past 1000, whereas the service keeps each
                // one for 24 hours.
                if (DetectedFaces.Count > 1000) DetectedFaces.Clear();
                DetectedFaces[id] = feature;
            }
            // Every image gives exactly one face spanning the whole picture; the service returns
            // one entry per face it finds, possibly none, each with its own rectangle.
            return new[] { new Contract.Face { FaceId = id, FaceRectangle = new FaceRectangle { Left = 0, Top = 0, Width = size.Width, Height = size.Height } } };
        }

        public Task<IdentifyResult[]> IdentifyAsync(string personGroupId, Guid[] faceIds, float confidenceThreshold, int maxNumOfCandidatesReturned = 1)
        {
            return Run(groups =>
            {
                var group = FindGroup(groups, personGroupId);
                if (!group.Trained) throw new FaceAPIException("PersonGroupNotTrained", "Person group not trained.");
                return faceIds.Select(faceId =>
                {
                    float[] feature;
                    lock (DetectedFaces)
                        if (!DetectedFaces.TryGetValue(faceId, out feature)) throw new FaceAPIException("FaceNotFound", "Face is not found.");
                    var candidates = group.Persons.Where(p => p.Value.Faces.Any())
                        .Select(p => new Candidate { PersonId = Guid.Parse(p.Key), Confidence = p.Value.Faces.Values.Max(f => FaceStore.Similarity(feature, f)) })
                        .Where(c => c.Confidence >= confidenceThreshold).OrderByDescending(c => c.Confidence).Take(maxNumOfCandidatesReturned).ToArray();
                    return new IdentifyResult { FaceId = faceId, Candidates = candidates };
                }).ToArray();
            }, false);
        }
        #endregion
    }
}

namespace Microsoft.ProjectOxford.Face.Contract
{
    public enum Status { NotStarted, Running, Succeeded, Failed }
    public class PersonGroup { public string PersonGroupId { get; set; } public string Name { get; set; } public string UserData { get; set; } }
    public class TrainingStatus
    {
        public Status Status { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime LastActionDateTime { get; set; }
        public DateTime? LastSuccessfulTrainingDateTime { get; set; }
        public string Message { get; set; }
    }
    public class CreatePersonResult { public Guid PersonId { get; set; } }
    public class Person { public Guid PersonId { get; set; } public string Name { get; set; } public string UserData { get; set; } public Guid[] PersistedFaceIds { get; set; } }
    public class AddPersistedFaceResult { public Guid PersistedFaceId { get; set; } }
    public class FaceRectangle { public int Left { get; set; } public int Top { get; set; } public int Width { get; set; } public int Height { get; set; } }
    public class Face { public Guid FaceId { get; set; } public FaceRectangle FaceRectangle { get; set; } }
    public class Candidate { public Guid PersonId { get; set; } public double Confidence { get; set; } }
    public class IdentifyResult { public Guid FaceId { get; set; } public Candidate[] Candidates { get; set; } }
}
