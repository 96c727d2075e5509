/*
 * Adapts the face-recognition interface to a local face engine reached through
 * LocalFaceServiceProxy. Overloads that take a URL parse groupId as a numeric event id and load
 * the image through GetImageFromUrl, which checks the event's image store first and downloads
 * second. They then pass the bitmap to the matching Bitmap overload. The Bitmap overloads call the
 * proxy, copy the engine's models into Model types, and report engine failures and exceptions as
 * unsuccessful results instead of throwing. Group, training and face-update members make no engine
 * call and report success, while both AddPersonFace overloads report failure; the class keeps no
 * state between calls.
 */
using Velraren.SignIn.LocalFaceEngine;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;

namespace SignIn.FaceIdentify.Apis
{
    /// <summary>
    /// 虹软人脸服务
    /// </summary>
    internal class ArcSoftFaceApi : IFaceApi
    {
        /// <summary>
        /// Both AddPersonFace overloads fail with ErrorCode.Exception and a localized message
        /// without calling the engine; in this class a face reaches a person only through
        /// CreatePerson.
        /// </summary>
        public WarpedResult<string> AddPersonFace(string groupId, string personId, string faceUrl, string userData = "", Model.Rectangle targetFace = null)
        {
            return new WarpedResult<string>{ IsSuccessed=false,ErrorCode= ErrorCode.Exception,ErrorMessage= SR.GetResource("不支持此操作") };
        }

        public WarpedResult<string> AddPersonFace(string groupId, string personId, Bitmap bitmap, string userData = "", Model.Rectangle targetFace = null)
        {
            return new WarpedResult<string> { IsSuccessed = false, ErrorCode = ErrorCode.Exception, ErrorMessage = SR.GetResource("不支持此操作") };
        }

        /// <summary>
        /// Creating a group makes no engine call and stores nothing; success is reported as is.
        /// </summary>
        public ActionResult AddPersonGroup(string groupId, string groupName, string userData = "")
        {
            return new ActionResult { IsSuccessed=true};
        }

        public WarpedResult<Model.Person> CreatePerson(string groupId, string name, string url, string userData = "")
        {
            // The group id doubles as the event id that selects the image store, so it must parse
            // as a long: "42" continues, "abc" fails. Unlike FaceDetect, zero and negative ids are
            // not rejected here.
            if (long.TryParse(groupId,out long eventId))
            {
                if (url.IsWebFile())
                {
                    Bitmap bitmap;
                    try
                    {
                        bitmap = GetImageFromUrl(eventId, url);
                    }
                    catch (Exception ex)
                    {
                        return new WarpedResult<Model.Person> { IsSuccessed = false, ErrorCode = ErrorCode.Exception, ErrorMessage = ex.Message };
                    }
                    // The Bitmap overload does the registration; an exception thrown while
                    // loading the image is returned as a failed result.
                    return CreatePerson(groupId, name, bitmap, userData);
                }
                else
                {
                    // Only URLs that IsWebFile accepts are loaded; for the rest, and for a bad
                    // group id below, ErrorCode stays at its default.
                    return new WarpedResult<Model.Person> { ErrorMessage = SR.GetResource("无效的图片url"), IsSuccessed = false };
                }
            }
            else
            {
                return new WarpedResult<Model.Person> { ErrorMessage = SR.GetResource("不支持的分组Id"), IsSuccessed = false };
            }
        }

        /// <summary>
        /// Resolves an image for an event, trying that event's stored source images first and
        /// downloading the URL only on a miss. Download or decode errors are not caught here; every
        /// caller wraps this call and turns the exception into a failed result.
        /// </summary>
        private Bitmap GetImageFromUrl(long eid,string url)
        {
            var imageVisitor = Framework.Resource.EventImages.EventImageVisitorFactory.GetEventImageVisitor(eid);
            string relativeUrl = url;
            // Both strings are upper-cased, so the match on the site header ignores case. If the
            // header appears, everything before it is cut off: "x" + header + "/a.jpg" becomes
            // header + "/a.jpg", and that is the key looked up in the store. Without the header
            // the full URL is used as the key.
            var absoluteUrl = url.ToUpper();
            var appUrl = Framework.Constants.DefaultConstant.RemoteImageFileHeader.ToUpper();
            if (absoluteUrl.Contains(appUrl))//如果包含网站地址
            {
                var startindex = absoluteUrl.IndexOf(appUrl);
                relativeUrl = url.Substring(startindex);
            }

            // A store hit is wrapped in a new Bitmap, so the caller gets its own bitmap rather
            // than the store's Image instance.
            if (imageVisitor.TryGetImage(Framework.Interface.EventImageType.Source, relativeUrl, out Image image))
            {
                return new Bitmap(image);
            }
            // The fallback download uses the original full URL, not the trimmed key.
            using (WebClient webClient = new WebClient())
            {
                // Bitmap(Stream) expects its stream to stay open for the bitmap's lifetime, so the
                // decoded image is copied before the stream is disposed when this block exits.
                using (MemoryStream stream = new MemoryStream(webClient.DownloadData(url)))
                {
                    using (Bitmap decoded = new Bitmap(stream))
                    {
                        return new Bitmap(decoded);
                    }
                }
            }
        }

        /// <summary>
        /// Registers a person with one face in the engine. On success the person id and face id
        /// come from the engine, and name, group and user data are echoed from the arguments. The
        /// face list always holds exactly one id. An engine failure copies only its message; a
        /// thrown exception also sets ErrorCode.Exception.
        /// </summary>
        public WarpedResult<Model.Person> CreatePerson(string groupId, string name, Bitmap bitmap, string userData = "")
        {
            WarpedResult<Model.Person> actionResult = new WarpedResult<Model.Person>();
            try
            {
                var warpResult = LocalFaceServiceProxy.CreatePerson(groupId, userData, name, bitmap, userData);
                if (warpResult.IsSuccessed)
                {
                    var result = warpResult.Data;
                    actionResult.Data = new Model.Person
                    {
                        PersonId = result.PersonId,
                        Name = name,
                        GroupId = groupId,
                        UserData = userData,
                        PersistedFaceIds=new List<string> { result.Face.FaceId }
                    };
                    actionResult.IsSuccessed = true;
                }
                else
                {
                    actionResult.IsSuccessed = false;
                    actionResult.ErrorMessage = warpResult.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                actionResult.IsSuccessed = false;
                actionResult.ErrorCode = ErrorCode.Exception;
                actionResult.ErrorMessage = ex.Message;
            }
            return actionResult;
        }

        /// <summary>
        /// Forwards to the engine and copies its success flag and message; ErrorCode is set only
        /// when the call throws.
        /// </summary>
        public ActionResult DeletePerson(string groupId, string personId)
        {
            ActionResult actionResult = new ActionResult();
            try
            {
                var result=LocalFaceServiceProxy.DeletePerson(groupId, personId);
                actionResult.ErrorMessage = result.ErrorMessage;
                actionResult.IsSuccessed = result.IsSuccessed;
            }
            catch (Exception ex)
            {
                actionResult.IsSuccessed = false;
                actionResult.ErrorMessage = ex.Message;
                actionResult.ErrorCode = ErrorCode.Exception;
            }
            return actionResult;
        }

        /// <summary>
        /// Same pass-through as DeletePerson, for a single persisted face.
        /// </summary>
        public ActionResult DeletePersonFace(string groupId, string personId, string persistedFaceId)
        {
            ActionResult actionResult = new ActionResult();
            try
            {
                var result=LocalFaceServiceProxy.DeletePersonFace(groupId, personId, persistedFaceId);
                actionResult.ErrorMessage = result.ErrorMessage;
                actionResult.IsSuccessed = result.IsSuccessed;
            }
            catch (Exception ex)
            {
                actionResult.IsSuccessed = false;
                actionResult.ErrorMessage = ex.Message;
                actionResult.ErrorCode = ErrorCode.Exception;
            }
            return actionResult;
        }

        /// <summary>
        /// Makes no engine call; success is reported without deleting anything.
        /// </summary>
        public ActionResult DeletePersonGroup(string groupId)
        {
            return new ActionResult { IsSuccessed=true};
        }

        public WarpedResult<List<FaceInfo>> FaceDetect(string groupId, string url)
        {
            // Here the id must also be positive, so "0" and "-5" fail. The failure message is a
            // literal string, not a resource lookup.
            if (long.TryParse(groupId,out long eid)&&eid>0)
            {
                Bitmap img;
                try
                {
                    img = GetImageFromUrl(eid, url);
                }
                catch (Exception ex)
                {
                    // Data is an empty list even on failure, matching the Bitmap overload, so
                    // callers can enumerate it without a null check.
                    return new WarpedResult<List<FaceInfo>> { Data = new List<FaceInfo>(), IsSuccessed = false, ErrorCode = ErrorCode.Exception, ErrorMessage = ex.Message };
                }
                return FaceDetect(groupId, img);
            }
            else
            {
                return new WarpedResult<List<FaceInfo>> { IsSuccessed = false, ErrorMessage = "无效的分组Id" };
            }
        }

        public WarpedResult<List<FaceInfo>> FaceDetect(string groupId, Bitmap img)
        {
            // Data starts as an empty list, so every outcome returns a list: engine failure,
            // exception or no faces found.
            WarpedResult<List<FaceInfo>> actionResult = new WarpedResult<List<FaceInfo>> { Data = new List<FaceInfo>() };
            try
            {
                var result = LocalFaceServiceProxy.FaceDetect(img);
                // The engine's timing is copied before the success check, so it is reported for
                // failed detections as well.
                actionResult.ProcessTimeMillseconds = result.ProcessTimeMillseconds;
                if (result.IsSuccessed)
                {
                    foreach (var item in result.Data)
                    {
                        // Each detected face is copied into the API's own model, field by field,
                        // including its rectangle.
                        FaceInfo faceInfo = new FaceInfo
                        {
                            FaceId = item.FaceId,
                            FaceRectangle = new Model.Rectangle
                            {
                                Height = item.Rectangle.Height,
                                Width = item.Rectangle.Width,
                                Left = item.Rectangle.Left,
                                Top = item.Rectangle.Top
                            }
                        };
                        actionResult.Data.Add(faceInfo);
                    }
                    actionResult.IsSuccessed = true;
                }
                else
                {
                    actionResult.IsSuccessed = false;
                    actionResult.ErrorMessage = result.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                actionResult.IsSuccessed = false;
                actionResult.ErrorMessage = ex.Message;
                actionResult.ErrorCode = ErrorCode.Exception;
            }
            return actionResult;
        }

        /// <summary>
        /// The threshold (default 0.2) and the candidate limit (default 5) are not checked here and
        /// reach the engine unchanged.
        /// </summary>
        public WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(string url, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            if (long.TryParse(groupId,out long eventId))
            {
                Bitmap img;
                try
                {
                    img = GetImageFromUrl(eventId, url);
                }
                catch (Exception ex)
                {
                    return new WarpedResult<List<PersonFaceIdentifyResult>> { Data = new List<PersonFaceIdentifyResult>(), IsSuccessed = false, ErrorCode = ErrorCode.Exception, ErrorMessage = ex.Message };
                }
                return FaceIdentify(img, groupId, confidenceThreshold, maxNumOfCandidatesReturned);
            }
            else
            {
                return new WarpedResult<List<PersonFaceIdentifyResult>> { IsSuccessed = false, ErrorMessage = SR.GetResource("不支持的分组Id") };
            }
        }

        /// <summary>
        /// Unlike FaceDetect, the exception path sets only IsSuccessed and ErrorMessage, so
        /// ErrorCode keeps its default.
        /// </summary>
        public WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(Bitmap img, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            WarpedResult<List<PersonFaceIdentifyResult>> actionResult = new WarpedResult<List<PersonFaceIdentifyResult>> { Data = new List<PersonFaceIdentifyResult>() };
            try
            {
                var result = LocalFaceServiceProxy.FaceIdentify(img, groupId, confidenceThreshold, maxNumOfCandidatesReturned);
                if (result.IsSuccessed)
                {
                    // One result per face the engine matched, kept in engine order and converted
                    // by GetPersonFaceIdentifyResult.
                    foreach (var item in result.Data)
                    {
                        var identifyResult = GetPersonFaceIdentifyResult(item);
                        actionResult.Data.Add(identifyResult);
                    }
                    actionResult.IsSuccessed = true;
                }
                else
                {
                    actionResult.IsSuccessed = false;
                    actionResult.ErrorMessage = result.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                actionResult.IsSuccessed = false;
                actionResult.ErrorMessage = ex.Message;
            }
            return actionResult;
        }

        /// <summary>
        /// Converts one engine result into the API model, copying timing, the face and its
        /// rectangle. Candidates is always a non-null list, so null engine candidates produce an
        /// empty list.
        /// </summary>
        private PersonFaceIdentifyResult GetPersonFaceIdentifyResult(Velraren.SignIn.LocalFaceEngine.Models.FaceIdentifyResult item)
        {
            PersonFaceIdentifyResult personFaceIdentifyResult = new PersonFaceIdentifyResult
            {
                IdentifyMilliseconds = item.IdentifyMilliseconds,
                Candidates = new List<Candidate>(),
                Face = new FaceInfo
                {
                    FaceId = item.Face.FaceId,
                    FaceRectangle = new Model.Rectangle
                    {
                        Height = item.Face.Rectangle.Height,
                        Width = item.Face.Rectangle.Width,
                        Left=item.Face.Rectangle.Left,
                        Top=item.Face.Rectangle.Top
                    }
                }
            };
            if (item.Candidates!=null)
            {
                foreach (var candidate in item.Candidates)
                {
                    var candidateModel = new Candidate
                    {
                        Confidence = candidate.Confidence,
                        FaceId = candidate.FaceId,
                        PersonId = candidate.PersonId
                    };
                    personFaceIdentifyResult.Candidates.Add(candidateModel);
                }
            }
            return personFaceIdentifyResult;
        }

        /// <summary>
        /// Maps the engine person's Tag to UserData and reports only the engine's single face id.
        /// Group and person ids are echoed from the arguments; the exception path leaves ErrorCode
        /// unset.
        /// </summary>
        public WarpedResult<Model.Person> GetPerson(string groupId, string personId)
        {
            WarpedResult<Model.Person> actionResult = new WarpedResult<Model.Person>();
            try
            {
                var warpResult = LocalFaceServiceProxy.GetPerson(groupId, personId);
                if (warpResult.IsSuccessed)
                {
                    var result = warpResult.Data;
                    actionResult.Data = new Model.Person
                    {
                        GroupId = groupId,
                        PersonId = personId,
                        Name = result.Name,
                        UserData = result.Tag,
                        PersistedFaceIds = new List<string> {  result.Face.FaceId }
                    };
                    actionResult.IsSuccessed = true;
                }
                else
                {
                    actionResult.IsSuccessed = false;
                    actionResult.ErrorMessage = warpResult.ErrorMessage;
                }
            }
            catch (Exception ex)
            {
                actionResult.IsSuccessed = false;
                actionResult.ErrorMessage = ex.Message;
            }

            return actionResult;
        }

        /// <summary>
        /// Echoes the requested id as the group without asking the engine whether it exists.
        /// </summary>
        public WarpedResult<PersonGroup> GetPersonGroup(string groupId)
        {
            return new WarpedResult<PersonGroup> { Data = new PersonGroup { PersonGroupId=groupId}, IsSuccessed = true };
        }

        /// <summary>
        /// Success is reported with Data left null; the paging arguments are not used.
        /// </summary>
        public WarpedResult<List<PersonGroup>> GetPersonGroups(int top = 10, string startGroupId = "")
        {
            return new WarpedResult<List<PersonGroup>> {  IsSuccessed=true};
        }

        /// <summary>
        /// Success is reported with Data left null, so callers must handle a missing list.
        /// </summary>
        public WarpedResult<List<Model.Person>> GetPersons(string groupId, int top = 10, string start = "")
        {
            return new WarpedResult<List<Model.Person>> { IsSuccessed = true };
        }

        /// <summary>
        /// Success is reported without a status object, because Data stays null.
        /// </summary>
        public WarpedResult<GetPersonGroupTrainStatusResult> GetPersonTrainStatus(string groupId)
        {
            return new WarpedResult<GetPersonGroupTrainStatusResult> {  IsSuccessed=true};
        }

        /// <summary>
        /// No training step is run; success is reported as is.
        /// </summary>
        public ActionResult Train(string groupId)
        {
            return new ActionResult { IsSuccessed=true};
        }

        /// <summary>
        /// Forwards name and user data to the engine and copies its outcome; on an exception,
        /// ErrorCode is not set.
        /// </summary>
        public ActionResult UpdatePerson(string groupId, string personId, string name, string userData)
        {
            ActionResult actionResult = new ActionResult();
            try
            {
                var result=LocalFaceServiceProxy.UpdatePerson(groupId, personId, name, userData);
                actionResult.IsSuccessed = result.IsSuccessed;
                actionResult.ErrorMessage = result.ErrorMessage;
            }
            catch (Exception ex)
            {
                actionResult.IsSuccessed = false;
                actionResult.ErrorMessage = ex.Message;
            }
            return actionResult;
        }

        /// <summary>
        /// Makes no engine call; success is reported without changing the face.
        /// </summary>
        public ActionResult UpdatePersonFace(string groupId, string personId, string persistedFaceId, string userData = "")
        {
            return new ActionResult { IsSuccessed=true};
        }

        /// <summary>
        /// Makes no engine call; success is reported without changing the group.
        /// </summary>
        public ActionResult UpdatePersonGroup(string groupId, string groupName, string userData = "")
        {
            return new ActionResult { IsSuccessed=true};
        }

        /// <summary>
        /// Forwards to the engine and copies its outcome. An exception becomes a failure with no
        /// ErrorCode.
        /// </summary>
        public ActionResult RefreshPersonFace(string groupId, string personId)
        {
            ActionResult actionResult = new ActionResult();
            try
            {
                var result = LocalFaceServiceProxy.RefreshPersonFace(groupId, personId);
                actionResult.IsSuccessed = result.IsSuccessed;
                actionResult.ErrorMessage = result.ErrorMessage;
            }
            catch (Exception ex)
            {
                actionResult.IsSuccessed = false;
                actionResult.ErrorMessage = ex.Message;
            }
            return actionResult;
        }
    }
}
