using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using System.Collections.Generic;
using System.Drawing;
using Rectangle = SignIn.FaceIdentify.Model.Rectangle;

namespace SignIn.FaceIdentify.Apis
{
    /// <summary>
    /// Contract for the person group, person, persisted face, detection and identification
    /// operations on the face service. Operations that return nothing report success or failure as
    /// an ActionResult, and the rest wrap their payload in a WarpedResult, so callers check the
    /// result instead of catching exceptions. Most operations take a person group id, which names
    /// the group that people, faces, training and identification belong to. Overloads that take a
    /// Bitmap send the image data itself, while the url overloads pass an address for the service
    /// to fetch. The top and start parameters page through group and person lists, defaulting to 10
    /// entries from the beginning. Training status strings are the values in
    /// PersonGroupTrainingStatus. FaceIdentify defaults keep candidates at or above 0.2 confidence
    /// and return at most 5 per face, so raising the threshold yields fewer matches and an empty
    /// candidate list can be a normal result.
    /// </summary>
    public interface IFaceApi
    {
        /// <summary>
        /// add a new person group
        /// </summary>
        ActionResult AddPersonGroup(string groupId, string groupName, string userData = "");

        /// <summary>
        /// update person group
        /// </summary>
        ActionResult UpdatePersonGroup(string groupId, string groupName, string userData = "");

        /// <summary>
        /// delete person group
        /// </summary>
        ActionResult DeletePersonGroup(string groupId);

        /// <summary>
        /// get person group
        /// </summary>
        WarpedResult<PersonGroup> GetPersonGroup(string groupId);

        /// <summary>
        /// get person groups
        /// </summary>
        WarpedResult<List<PersonGroup>> GetPersonGroups(int top = 10, string startGroupId = "");

        /// <summary>
        /// Gets the person group training status.
        /// </summary>
        /// <returns>The person group training status.</returns>
        /// <param name="groupId">Group identifier.</param>
        WarpedResult<GetPersonGroupTrainStatusResult> GetPersonTrainStatus(string groupId);

        /// <summary>
        /// Train the specified groupId.
        /// </summary>
        /// <param name="groupId">Group identifier.</param>
        ActionResult Train(string groupId);
        /// <summary>
        /// Create a person.
        /// </summary>
        /// <returns>The person.</returns>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="name">Name.</param>
        /// <param name="url">Face URL.</param>
        /// <param name="userData">User data.</param>
        WarpedResult<Person> CreatePerson(string groupId, string name, string url, string userData = "");

        /// <summary>
        /// Create a person.
        /// </summary>
        /// <returns>The person.</returns>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="name">Name.</param>
        /// <param name="bitmap">Bitmap.</param>
        /// <param name="userData">User data.</param>
        WarpedResult<Person> CreatePerson(string groupId, string name, Bitmap bitmap, string userData = "");

        /// <summary>
        /// Delete person.
        /// </summary>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="personId">Person identifier.</param>
        ActionResult DeletePerson(string groupId, string personId);

        /// <summary>
        /// updates the person.
        /// </summary>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="personId">Person identifier.</param>
        /// <param name="name">Name.</param>
        /// <param name="userData">User data.</param>
        ActionResult UpdatePerson(string groupId, string personId, string name, string userData);

        /// <summary>
        /// refresh the all the faces of person.
        /// </summary>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="personId">Person identifier.</param>
        ActionResult RefreshPersonFace(string groupId, string personId);

        /// <summary>
        /// Adds the person face.
        /// </summary>
        /// <returns>The person face.</returns>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="personId">Person identifier.</param>
        /// <param name="faceUrl">Face URL.</param>
        /// <param name="userData">User data.</param>
        /// <param name="targetFace">Target face.</param>
        WarpedResult<string> AddPersonFace(string groupId, string personId, string faceUrl, string userData = "", Rectangle targetFace = null);

        /// <summary>
        /// Adds the person face.
        /// </summary>
        /// <returns>The person face.</returns>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="personId">Person identifier.</param>
        /// <param name="bitmap">Bitmap.</param>
        /// <param name="userData">User data.</param>
        /// <param name="targetFace">Target face.</param>
        WarpedResult<string> AddPersonFace(string groupId, string personId, Bitmap bitmap, string userData = "", Rectangle targetFace = null);

        /// <summary>
        /// Deletes the face of person.
        /// </summary>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="personId">Person identifier.</param>
        /// <param name="persistedFaceId">Persisted face identifier.</param>
        ActionResult DeletePersonFace(string groupId, string personId, string persistedFaceId);

        /// <summary>
        /// Updates the face of person.
        /// </summary>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="personId">Person identifier.</param>
        /// <param name="persistedFaceId">Persisted face identifier.</param>
        /// <param name="userData">User data.</param>
        ActionResult UpdatePersonFace(string groupId, string personId, string persistedFaceId, string userData = "");

        /// <summary>
        /// Get a person.
        /// </summary>
        /// <returns>The person.</returns>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="personId">Person identifier.</param>
        WarpedResult<Person> GetPerson(string groupId, string personId);

        /// <summary>
        /// Get the person list.
        /// </summary>
        /// <returns>The persons.</returns>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="top">Top.</param>
        /// <param name="start">Start.</param>
        WarpedResult<List<Person>> GetPersons(string groupId, int top = 10, string start = "");

        /// <summary>
        /// Detects the faces.
        /// </summary>
        /// <returns>The face detect.</returns>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="url">URL.</param>
        WarpedResult<List<FaceInfo>> FaceDetect(string groupId, string url);

        /// <summary>
        /// Detects the faces.
        /// </summary>
        /// <returns>The face detect.</returns>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="img">Image.</param>
        WarpedResult<List<FaceInfo>> FaceDetect(string groupId, Bitmap img);

        /// <summary>
        /// Identify face from img.
        /// </summary>
        /// <returns>The identify result.</returns>
        /// <param name="url">URL.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="confidenceThreshold">Confidence threshold.</param>
        /// <param name="maxNumOfCandidatesReturned">Max number of candidates returned.</param>
        WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(string url, string groupId, float confidenceThreshold = .2f, int maxNumOfCandidatesReturned = 5);

        /// <summary>
        /// Identify face from img.
        /// </summary>
        /// <returns>The identify results.</returns>
        /// <param name="img">Image.</param>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="confidenceThreshold">Confidence threshold.</param>
        /// <param name="maxNumOfCandidatesReturned">Max number of candidates returned.</param>
        WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(Bitmap img, string groupId, float confidenceThreshold = .2F, int maxNumOfCandidatesReturned = 5);
    }
}
