/*
 * Contract of the local face engine. Every member is keyed by a group id, and person members also
 * by a person id. It sets no threading or storage rules, leaving them to implementations.
 */
using System.Collections.Generic;
using System.Drawing;
using Velraren.SignIn.LocalFaceEngine.Models;

namespace Velraren.SignIn.LocalFaceEngine
{
    /// <summary>
    /// The in-process face engine: persons with one face each, detection and 1:N identification
    /// within a group.
    /// </summary>
    public interface ILocalFaceEngine
    {
        Person CreatePerson(string groupId, string personId, string name, Bitmap bitmap, string personTag = "");

        void DeletePerson(string groupId, string personId);

        void DeletePersonFace(string groupId, string personId, string faceId);

        List<Face> FaceDetect(Bitmap bitmap);

        /// <summary>
        /// confidenceThreshold defaults to 0.2 and maxNumOfCandidatesReturned to 5. How they filter
        /// the result is up to the implementation.
        /// </summary>
        List<FaceIdentifyResult> FaceIdentify(Bitmap img, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5);

        /// <summary>
        /// Unlike FaceIdentify, this takes an already extracted base64 feature and returns one
        /// result rather than a list.
        /// </summary>
        FaceIdentifyResult FaceFeatureIdentify(string featureBase64, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5);

        Person GetPerson(string groupId, string personId);

        void UpdatePerson(string groupId, string personId, string name, string personTag);

        void RefreshPersonFace(string groupId, string personId);
    }
}
