/*
 * Implements IFaceApi over Tencent Cloud's face recognition (Iai) client: it registers people and
 * faces, detects faces, searches a group for matches and lists people. Each call builds a request,
 * runs the client's asynchronous method to completion through AsyncHelpers.RunSync, and turns the
 * response into this program's models. Failures are caught and returned as ActionResult or
 * WarpedResult objects with IsSuccessed false and an error message, rather than thrown. A person's
 * Tencent id is the userData passed at creation. Group creation is automatic: InnerCreatePerson
 * adds a missing group and retries. Several members return success at once without calling
 * Tencent.
 */
using SignIn.Framework.Helper;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TencentCloud.Common;
using TencentCloud.Common.Profile;
using TencentCloud.Iai.V20180301;
using TencentCloud.Iai.V20180301.Models;
using Microsoft.ProjectOxford.Face;
using Newtonsoft.Json;
using SignIn.Common;
using System.Threading.Tasks;
using SignIn.FaceIdentify.Extensions;
using SignIn.Framework.Resource;
using Rectangle = SignIn.FaceIdentify.Model.Rectangle;
using FaceInfo = SignIn.FaceIdentify.Model.FaceInfo;

namespace SignIn.FaceIdentify.Apis
{
    public class TencentFaceApi : IFaceApi
    {
        /// <summary>
        /// A single client, created in the constructor and shared by every call on this instance.
        /// </summary>
        TencentCloud.Iai.V20180301.IaiClient iaiClient;
        public TencentFaceApi(string secretId, string secretKey, int _timeoutSeconds)
        {
            var cred = new TencentCloud.Common.Credential
            {
                SecretId = secretId,
                SecretKey = secretKey
            };

            var clientProfile = new ClientProfile();
            // Timeout applies to every request sent by this client; the factory passes 5.
            clientProfile.HttpProfile = new HttpProfile() { Timeout = _timeoutSeconds };
            // The region argument is an empty string.
            iaiClient = new IaiClient(cred, "", clientProfile);
        }
        public WarpedResult<string> AddPersonFace(string groupId, string personId, string faceUrl, string userData = "", Rectangle targetFace = null)
        {
            WarpedResult<string> result = new WarpedResult<string>();
            try
            {
                // Only the URL goes to Tencent; the face is attached to the person by PersonId
                // alone.
                var rt = AsyncHelpers.RunSync(() =>  iaiClient.CreateFace(new CreateFaceRequest()
                {
                    PersonId = personId,
                    Urls = new string[]{faceUrl }
                }));
                // A response with no successful faces counts as failure, and the whole response is
                // serialized into the message so the service's reason can be seen.
                if(rt==null||rt.SucFaceNum.Value<=0)
                {
                    result.ErrorMessage = SR.GetResource("添加人脸失败！") + (rt!=null? JsonConvert.SerializeObject(rt):"");
                }
                else
                {
                    // Only the first new face id is returned, as one URL was sent.
                    result.Data = rt.SucFaceIds[0];
                    result.IsSuccessed = true;
                }
            }
            catch(Exception eee)
            {
                result.ErrorMessage = eee.Message;
            }
            return result;
        }
        public WarpedResult<string> AddPersonFace(string groupId, string personId, Bitmap bitmap, string userData = "", Rectangle targetFace = null)
        {
            WarpedResult<string> result = new WarpedResult<string>();
            try
            {
                // The bitmap is sent inline as Base64 in the Images field instead of by URL.
                var rt = AsyncHelpers.RunSync(()=>iaiClient.CreateFace(new CreateFaceRequest()
                {
                    PersonId = personId,
                    Images = new string[] { Convert.ToBase64String(ImageHelper.BitMapToBytes(bitmap)) }
                }));
                
                if (rt == null || rt.SucFaceNum.Value <= 0)
                {
                    result.ErrorMessage = SR.GetResource("添加人脸失败！") + (rt != null ? JsonConvert.SerializeObject(rt) : "");
                }
                else
                {
                    result.Data = rt.SucFaceIds[0];
                    result.IsSuccessed = true;
                }
            }
            catch (Exception eee)
            {
                result.ErrorMessage = eee.Message;
            }
            return result;
        }

        /// <summary>
        /// Creates a group; any response that does not throw counts as success. InnerCreatePerson
        /// calls this when the group is missing.
        /// </summary>
        public ActionResult AddPersonGroup(string groupId, string groupName, string userData = "")
        {
            ActionResult result = new ActionResult();
            try
            {
                var rt = AsyncHelpers.RunSync(()=>iaiClient.CreateGroup(new CreateGroupRequest()
                {
                    GroupId = groupId,
                    GroupName = groupId + "_" + groupName,
                }));
                result.IsSuccessed = true;
            }
            catch (Exception eee)
            {
                // Prefers the full text of the inner exception, since the outer one may only wrap
                // the service's error.
                result.ErrorMessage = eee.InnerException != null ? eee.InnerException.ToString() : eee.ToString();
            }
            return result;
        }
        /// <summary>
        /// Shared by both CreatePerson overloads. Exactly one of url or base64Image is expected to
        /// be non-empty; empty values are left off the request. Returns the service response, or
        /// throws if creation fails for a reason other than a missing group or if adding that group
        /// fails.
        /// </summary>
        private CreatePersonResponse InnerCreatePerson(string groupId,string name,string url="",string base64Image ="",string userData="")
        {
            CreatePersonResponse rt = null;
            CreatePersonRequest createPersonRequest = new CreatePersonRequest();
            createPersonRequest.GroupId = groupId;
            // userData doubles as the Tencent person id, so it must be unique within Tencent and
            // cannot be empty; GetPerson and DeletePerson look people up by this same value.
            createPersonRequest.PersonId = userData;
            createPersonRequest.PersonName = name;
            if (!string.IsNullOrEmpty(url))
            {
                createPersonRequest.Url = url;
            }
            if (!string.IsNullOrEmpty(base64Image))
            {
                createPersonRequest.Image = base64Image;
            }
            // userData is also stored as the person's extra description at index 0.
            PersonExDescriptionInfo[] PersonExDescriptionInfos = {new PersonExDescriptionInfo()
                {PersonExDescription = userData, PersonExDescriptionIndex = 0} };
            createPersonRequest.PersonExDescriptionInfos = PersonExDescriptionInfos;
            try
            {
                rt = AsyncHelpers.RunSync(()=>iaiClient.CreatePerson(createPersonRequest));
            }
            catch (Exception excc)
            {
                // If the group is missing, it is created on the spot and the same request is sent
                // once more. Any other failure is rethrown unchanged. The error code is read from
                // the inner exception, or from the exception itself when it has none.
                if ((excc.InnerException ?? excc).Message.Contains("InvalidParameterValue.GroupIdNotExist"))
                {
                    // The new group's name is built from a localized template with the person's
                    // name filled in.
                    var rrr = AddPersonGroup(groupId, string.Format(SR.GetResource("添加人员{0}时自动创建分组"), name));
                    if (rrr.IsSuccessed)
                    {
                        // The same request object is sent again unchanged; if this second call
                        // throws, the exception reaches the caller.
                        rt = AsyncHelpers.RunSync(()=>iaiClient.CreatePerson(createPersonRequest));
                    }
                    else
                    {
                        throw new Exception(SR.GetResource("无效的分组，自动创建分组失败，原因：") + rrr.ErrorMessage);
                    }
                }
                else
                    throw;
            }
            return rt;
        }
        public WarpedResult<Person> CreatePerson(string groupId, string name, string url, string userData = "")
        {
            WarpedResult<Person> result = new WarpedResult<Person>();
            try
            {
                // Passing "" for the image makes InnerCreatePerson send only the URL.
                CreatePersonResponse rt = InnerCreatePerson(groupId, name, url, "", userData);
                result.Data = new Person()
                {
                    GroupId = groupId,
                    Name = name,
                    UserData = userData,
                    PersonId = userData,
                    PersistedFaceIds = new List<string>() { rt.FaceId }
                };
                result.IsSuccessed = true;
            }
            catch (Exception eee)
            {
                // The inner message is preferred, so failures wrapped by RunSync report the
                // service's own text.
                if (eee.InnerException != null)
                {
                    result.ErrorMessage = eee.InnerException.Message;
                }
                else
                {
                    result.ErrorMessage = eee.Message;
                }
            }
            return result;
        }
        public WarpedResult<Person> CreatePerson(string groupId, string name, Bitmap bitmap, string userData = "")
        {
            WarpedResult<Person> result = new WarpedResult<Person>();
            try
            {
                // The bitmap becomes Base64 here and is sent as the person's first face image.
                CreatePersonResponse rt = InnerCreatePerson(groupId, name, "", Convert.ToBase64String(ImageHelper.BitMapToBytes(bitmap)), userData);
                result.Data = new Person()
                {
                    GroupId = groupId,
                    Name = name,
                    UserData = userData,
                    PersonId = userData,
                    PersistedFaceIds = new List<string>() { rt.FaceId }
                };
                result.IsSuccessed = true;
            }
            catch (Exception eee)
            {
                if (eee.InnerException != null)
                {
                    result.ErrorMessage = eee.InnerException.Message;
                }
                else
                {
                    result.ErrorMessage = eee.Message;
                }
            }
            return result;
        }

        public ActionResult DeletePerson(string groupId, string personId)
        {
            ActionResult result = new ActionResult();
            try
            {
                // Tencent deletes by person id only.
                var rt = AsyncHelpers.RunSync(()=>iaiClient.DeletePerson(new DeletePersonRequest() { PersonId = personId }));
                result.IsSuccessed = true;
            }
            catch (AggregateException aggR)
            {
                // A TaskCanceledException inside the aggregate is read as a timeout; any other
                // inner error is a general exception.
                if (aggR.InnerException != null && aggR.InnerException is TaskCanceledException)
                {
                    result.ErrorCode = ErrorCode.TimeOut;
                }
                else
                {
                    result.ErrorCode = ErrorCode.Exception;
                }
                result.ErrorMessage = aggR.Message;
            }
            catch (Exception eee)
            {
                result.ErrorMessage = eee.Message;
                // Unwrapped timeouts also map to ErrorCode.TimeOut, so callers can tell time-outs
                // from other failures on either path.
                if (eee is System.TimeoutException)
                {
                    result.ErrorCode = ErrorCode.TimeOut;
                }
                else
                {
                    result.ErrorCode = ErrorCode.Exception;
                }
            }
            return result;
        }

        public ActionResult DeletePersonFace(string groupId, string personId, string persistedFaceId)
        {
            ActionResult result = new ActionResult();
            try
            {
                // Removes a single face from the person by its id.
                var rt = AsyncHelpers.RunSync(()=>iaiClient.DeleteFace(new DeleteFaceRequest()
                {
                    PersonId = personId,
                    FaceIds = new string[] { persistedFaceId }
                }));
                result.IsSuccessed = true;
            }
            catch (Exception eee)
            {
                result.ErrorMessage = eee.ToString();
            }
            return result;
        }

        public ActionResult DeletePersonGroup(string groupId)
        {
            // Returns success without a service call; groups are not deleted here.
            return new ActionResult() { IsSuccessed = true };
        }

        public WarpedResult<List<FaceInfo>> FaceDetect(string groupId, string url)
        {
            WarpedResult<List<FaceInfo>> result = new WarpedResult<List<FaceInfo>>();
            try
            {
                // Detection by image URL. The returned FaceInfos are converted by the GetFaceInfos
                // extension.
                var re = AsyncHelpers.RunSync(()=>iaiClient.DetectFace(new DetectFaceRequest()
                {
                    Url = url
                }));
                result.Data = re.FaceInfos.GetFaceInfos();
                result.IsSuccessed = true;
            }
            catch (Exception ee)
            {
                // Only an inner exception's message is copied into ErrorMessage.
                if (ee.InnerException != null)
                {
                    result.ErrorMessage = ee.InnerException.Message;
                }
            }
            return result;
        }

        public WarpedResult<List<FaceInfo>> FaceDetect(string groupId, System.Drawing.Bitmap img)
        {
            WarpedResult<List<FaceInfo>> result = new WarpedResult<List<FaceInfo>>();
            try
            {
                var re = AsyncHelpers.RunSync(()=>iaiClient.DetectFace(new DetectFaceRequest()
                {
                    Image = Convert.ToBase64String(ImageHelper.BitMapToBytes(img))
                }));
                result.Data = re.FaceInfos.GetFaceInfos();
                result.IsSuccessed = true;
            }
            catch (Exception ee)
            {
                if (ee.InnerException != null)
                {
                    result.ErrorMessage = ee.InnerException.Message;
                }
            }
            return result;
        }
        public WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(string url, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            WarpedResult<List<PersonFaceIdentifyResult>> result = new WarpedResult<List<PersonFaceIdentifyResult>>();
            try
            {
                // MaxPersonNum limits how many people the service returns; the confidence
                // threshold is applied afterwards when the results are converted.
                var re = AsyncHelpers.RunSync(()=>iaiClient.SearchFaces(new SearchFacesRequest()
                {
                    GroupIds = new string[] { groupId },
                    Url = url,
                    MaxPersonNum = (ulong)maxNumOfCandidatesReturned
                }));
                // GetFaceIdentifyResults takes the raw results with the threshold and the limit,
                // e.g. the defaults 0.2 and 5.
                result.Data = re.Results.GetFaceIdentifyResults(confidenceThreshold, maxNumOfCandidatesReturned);
                result.ProcessTimeMillseconds = 0;
                result.IsSuccessed = true;
            }
            catch (TencentCloud.Common.TencentCloudSDKException ee)
            {
                // An empty group or a missing group is not an error for matching: the call reports
                // success with Data never assigned, so callers see no candidates instead of a
                // failure.
                if ((ee.InnerException ?? ee).Message.Contains("InvalidParameterValue.NoFaceInGroups") || (ee.InnerException ?? ee).Message.Contains("InvalidParameterValue.GroupIdNotExist"))
                {
                    result.ProcessTimeMillseconds = 0;
                    result.IsSuccessed = true;
                }
                else
                {
                    result.ErrorCode = ErrorCode.Exception;
                    result.ErrorMessage = ee.ToString();
                }
            }
            catch (AggregateException aggR)
            {
                if (aggR.InnerException != null && aggR.InnerException is TaskCanceledException)
                {
                    result.ErrorCode = ErrorCode.TimeOut;
                }
                else
                {
                    // The same two service codes are checked on the unwrapped inner exception so
                    // both exception shapes give the same outcome.
                    if (aggR.InnerException != null && (aggR.InnerException.Message.Contains("InvalidParameterValue.NoFaceInGroups") || aggR.InnerException.Message.Contains("InvalidParameterValue.GroupIdNotExist")))
                    {
                        result.ProcessTimeMillseconds = 0;
                        result.IsSuccessed = true;
                    }
                    else
                    {
                        result.ErrorCode = ErrorCode.Exception;
                    }
                }
                // The aggregate's text is recorded even when the call was counted as successful.
                result.ErrorMessage = aggR.ToString();
            }
            catch (Exception eee)
            {
                result.ErrorMessage = eee.ToString();
                if (eee is System.TimeoutException)
                {
                    result.ErrorCode = ErrorCode.TimeOut;
                }
                else
                {
                    result.ErrorCode = ErrorCode.Exception;
                }
            }
            return result;
        }

        public WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(System.Drawing.Bitmap img, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            WarpedResult<List<PersonFaceIdentifyResult>> result = new WarpedResult<List<PersonFaceIdentifyResult>>();
            try
            {
                // Same search as the URL overload, with the bitmap sent inline as Base64.
                var re = AsyncHelpers.RunSync(()=>iaiClient.SearchFaces(new SearchFacesRequest()
                {
                    GroupIds = new string[] { groupId },
                    Image = Convert.ToBase64String(ImageHelper.BitMapToBytes(img)),
                    MaxPersonNum = (ulong)maxNumOfCandidatesReturned
                }));
                result.Data = re.Results.GetFaceIdentifyResults(confidenceThreshold, maxNumOfCandidatesReturned);
                result.ProcessTimeMillseconds = 0;
                result.IsSuccessed = true;
            }
            catch (AggregateException aggR)
            {
                // Here the service's exception is handled through the AggregateException and
                // general branches only.
                if (aggR.InnerException != null && aggR.InnerException is TaskCanceledException)
                {
                    result.ErrorCode = ErrorCode.TimeOut;
                }
                else
                {
                    if (aggR.InnerException != null && (aggR.InnerException.Message.Contains("InvalidParameterValue.NoFaceInGroups") || aggR.InnerException.Message.Contains("InvalidParameterValue.GroupIdNotExist")))
                    {
                        result.ProcessTimeMillseconds = 0;
                        result.IsSuccessed = true;
                    }
                    else
                    {
                        result.ErrorCode = ErrorCode.Exception;
                    }
                }
                result.ErrorMessage = aggR.ToString();
            }
            catch (Exception eee)
            {
                result.ErrorMessage = eee.ToString();
                if (eee is System.TimeoutException)
                {
                    result.ErrorCode = ErrorCode.TimeOut;
                }
                else
                {
                    result.ErrorCode = ErrorCode.Exception;
                }
            }
            return result;
        }

        public WarpedResult<Person> GetPerson(string groupId, string personId)
        {
            WarpedResult<Person> result = new WarpedResult<Person>();
            try
            {
                // Reads the person's name and face ids by person id alone. UserData is not read
                // back and is returned empty.
                var rt = AsyncHelpers.RunSync(()=>iaiClient.GetPersonBaseInfo(new GetPersonBaseInfoRequest() { PersonId = personId }));

                Person p = new Person()
                {
                    PersonId = personId,
                    Name = rt.PersonName,
                    UserData = "",
                    PersistedFaceIds = rt.FaceIds.ToList()
                };
                result.Data = p;
                result.IsSuccessed = true;
            }
            catch (Exception eee)
            {
                result.ErrorMessage = eee.ToString();
            }
            return result;
        }

        public WarpedResult<PersonGroup> GetPersonGroup(string groupId)
        {
            // Returns a group holding only the given id, without asking the service.
            return new WarpedResult<PersonGroup>() { Data = new PersonGroup() { PersonGroupId = groupId }, IsSuccessed = true };
        }

        public WarpedResult<List<PersonGroup>> GetPersonGroups(int top = 10, string startGroupId = "")
        {
            // Always returns an empty list.
            return new WarpedResult<List<PersonGroup>>() { IsSuccessed = true, Data = new List<PersonGroup>() };
        }
        public WarpedResult<List<Person>> GetPersons(string groupId, int top = 10, string start = "")
        {
            WarpedResult<List<Person>> result = new WarpedResult<List<Person>>();
            try
            {
                // start is a numeric offset: empty means 0, e.g. start "20" with top 10 asks for
                // the persons at offsets 20 to 29. A non-numeric start throws FormatException,
                // which is caught and reported.
                var rt = AsyncHelpers.RunSync(()=>iaiClient.GetPersonList(new GetPersonListRequest() { GroupId = groupId,Offset= string.IsNullOrEmpty(start) ? 0UL : ulong.Parse(start),Limit= (ulong)top }));
                var ppp= new  List<Person>();
                // Each person's face ids are copied into a new list; UserData is left empty as the
                // listing does not return it.
                foreach(var i in rt.PersonInfos)
                {
                    Person p = new Person()
                    {
                        PersonId = i.PersonId,
                        Name = i.PersonName,
                        UserData = "",
                        PersistedFaceIds = i.FaceIds.ToList()
                    };
                    ppp.Add(p);
                }
                result.Data = ppp;
                result.IsSuccessed = true;
            }
            catch (Exception eee)
            {
                result.ErrorMessage = eee.ToString();
            }
            return result;
        }

        public WarpedResult<GetPersonGroupTrainStatusResult> GetPersonTrainStatus(string groupId)
        {
            // Training status always reads "Succeeded", with both timestamps set to the current
            // local time.
            return new WarpedResult<GetPersonGroupTrainStatusResult>() {
                Data =new GetPersonGroupTrainStatusResult() {
                    Status= "Succeeded",
                    CreatedDateTime = DateTime.Now,
                    LastActionDateTime = DateTime.Now
                },
                IsSuccessed = true };
        }

        public ActionResult RefreshPersonFace(string groupId, string personId)
        {
            // This and the update and train methods below return success without a service call.
            return new ActionResult() { IsSuccessed = true };
        }

        public ActionResult Train(string groupId)
        {
            return new ActionResult() { IsSuccessed = true };
        }

        public ActionResult UpdatePerson(string groupId, string personId, string name, string userData)
        {
            return new ActionResult() { IsSuccessed = true };
        }

        public ActionResult UpdatePersonFace(string groupId, string personId, string persistedFaceId, string userData = "")
        {
            return new ActionResult() { IsSuccessed = true };
        }

        public ActionResult UpdatePersonGroup(string groupId, string groupName, string userData = "")
        {
            return new ActionResult() { IsSuccessed = true };
        }
    }
}
