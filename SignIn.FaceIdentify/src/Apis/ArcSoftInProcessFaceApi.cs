/*
 * Adapts the face-service interface to a local face engine that is fetched once in the constructor
 * and used for every person, face, detect and identify call. The bitmap overloads call the engine
 * directly and convert its results into this project's model types. Exceptions become failed
 * results carrying the exception message, and most paths also log them. The URL overloads first
 * turn the group id into a long, use it to load the image from the event-image cache or by
 * download, and then hand the bitmap to the matching bitmap overload. Group, training and listing
 * operations report success without calling the engine.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;

using Velraren.SignIn.LocalFaceEngine;

using SignIn.Common;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using SignIn.Framework.Constants;
using SignIn.Framework.Extensions;
using SignIn.Framework.Interface;
using SignIn.Framework.Resource;
using SignIn.Framework.Resource.EventImages;

using FaceIdentifyResult = Velraren.SignIn.LocalFaceEngine.Models.FaceIdentifyResult;
using Rectangle = SignIn.FaceIdentify.Model.Rectangle;

namespace SignIn.FaceIdentify.Apis
{
    #region 虹软1.4进程内本地服务api

    /// <summary>
    /// 虹软1.4进程内本地服务api
    /// <remarks>应用必须部署到32位兼容应用程序池环境，且部署主机必须支持SSE指令。</remarks>
    /// </summary>
    class ArcSoftInProcessFaceApi : IFaceApi
    {
        /// <summary>
        /// Engine instance shared by every operation on this object; it is set only in the
        /// constructor and never replaced.
        /// </summary>
        private readonly ILocalFaceEngine _faceEngine;

        public ArcSoftInProcessFaceApi()
        {
            _faceEngine = LocalFaceEngineVisitor.GetLocalFaceEngine();
        }

        /// <summary>
        /// 添加人脸，暂未实现
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="personId">人员Id</param>
        /// <param name="faceUrl">人脸图片地址，支持图片File Id或URL，确保可以公开访问。</param>
        /// <param name="userData">用户数据</param>
        /// <param name="targetFace">目标人脸</param>
        /// <returns>操作结果，若成功，WarpedResult:data为添加的人脸Id,否则为错误信息</returns>
        public WarpedResult<string> AddPersonFace(string groupId, string personId, string faceUrl, string userData = "", Rectangle targetFace = null)
        {
             // Both AddPersonFace overloads return this same failure, with ErrorCode.Exception and
             // a localized message, without calling the engine or reading their arguments; faces
             // reach the engine only through CreatePerson.
             return new WarpedResult<string>
            {
                IsSuccessed = false,
                ErrorCode = ErrorCode.Exception,
                ErrorMessage = SR.GetResource("不支持此操作")
            };
        }

        /// <summary>
        /// 添加人脸，暂未实现
        /// </summary>
        /// <param name="personId">人员Id</param>
        /// <param name="bitmap">人脸照片数据</param>
        /// <param name="targetFace">目标人脸</param>
        /// <param name="userData">用户数据</param>
        /// <returns>操作结果，若成功，WarpedResult:data为添加的人脸Id,否则为错误信息</returns>
        public WarpedResult<string> AddPersonFace(string groupId, string personId, System.Drawing.Bitmap bitmap, string userData = "", Rectangle targetFace = null)
        {
            return new WarpedResult<string>
            {
                IsSuccessed = false,
                ErrorCode = ErrorCode.Exception,
                ErrorMessage = SR.GetResource("不支持此操作")
            };
        }

        /// <summary>
        /// 创建人员组
        /// </summary>
        /// <param name="groupId">分组Id,终端设备组织Id</param>
        /// <param name="groupName">名称，暂无作用</param>
        /// <param name="userData">用户数据</param>
        /// <returns>操作结果</returns>
        public ActionResult AddPersonGroup(string groupId, string groupName, string userData = "")
        {
            // Nothing is stored for the group; the groupId string is only passed to the engine by
            // later person and identify calls.
            return new ActionResult { IsSuccessed = true };
        }

        /// <summary>
        /// 创建人员,通过下载图片url获取人脸图片，并添加人员数据
        /// <remarks>建议使用CreatePerson(string groupId, string name, System.Drawing.Bitmap bitmap, string userData = "")重载。
        /// 从URL中获取图像，有效运行时间短，若使用此请注意有效期。</remarks>
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="name">人员姓名</param>
        /// <param name="url">人脸URL</param>
        /// <param name="userData">用户数据</param>
        /// <returns>操作结果，若成功WarpedResult:data为添加的人员实例，否则为错误信息。</returns>
        public WarpedResult<Person> CreatePerson(string groupId, string name, string url, string userData = "")
        {
            // The group id must parse as a long because it selects the event-image visitor in
            // GetImageFromUrl; for example "1024" gives eid 1024 and "abc" is rejected. Zero and
            // negative values pass here, unlike in the URL FaceDetect overload.
            long eid;
            if (!long.TryParse(groupId, out eid))
            {
                return new WarpedResult<Person>
                {
                    ErrorMessage = SR.GetResource("不支持的分组Id"),
                    IsSuccessed = false
                };
            }
            // Checked before any cache lookup, so a URL that is not a web file is refused here
            // even if a cached image exists for it.
            if (!url.IsWebFile())
            {
                return new WarpedResult<Person>
                {
                    ErrorMessage = SR.GetResource("无效的图片url"),
                    IsSuccessed = false
                };
            }
            // The bitmap overload receives the original string groupId, not the parsed eid; eid
            // only picks where the image is loaded from.
            return WithImageFromUrl(eid, url, faceimage => CreatePerson(groupId, name, faceimage, userData));
        }

        /// <summary>
        /// 获取URL图像后交给位图方法处理；获取失败时返回失败结果。
        /// </summary>
        private WarpedResult<T> WithImageFromUrl<T>(long eid, string url, Func<Bitmap, WarpedResult<T>> action)
        {
            // Only fetching the image is wrapped; action runs outside the try, so any exception it
            // throws reaches the caller. The bitmap overloads used as actions catch their own
            // exceptions.
            Bitmap faceimage;
            try
            {
                faceimage = this.GetImageFromUrl(eid, url);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Covers a non-web URL that missed the cache, download errors and image decoding
                // errors, all returned as the same failure shape with ErrorCode.Exception.
                return new WarpedResult<T> { IsSuccessed = false, ErrorCode = ErrorCode.Exception, ErrorMessage = ex.Message };
            }
            return action(faceimage);
        }

        /// <summary>
        /// 获取图像，若未本地缓存，则通过远程下载获取。
        /// </summary>
        private Bitmap GetImageFromUrl(long eid, string url)
        {
            // The visitor is chosen per group id, so the same URL can give a cache hit for one
            // group and a miss for another.
            var imgvisitor = EventImageVisitorFactory.GetEventImageVisitor(eid);
            #region 截取本地路径
            // By default the whole URL is the cache key. If the URL contains the remote image
            // header, the key becomes the text from that header to the end. For example "X" +
            // header + "/a.jpg" gives header + "/a.jpg".
            string localImgFile = url;
            // Both strings are upper-cased so the header matches regardless of case. The substring
            // is then cut from the original url, so the key keeps its original casing.
            var curl = url.ToUpper();
            var eiurl = DefaultConstant.RemoteImageFileHeader.ToUpper();
            if (curl.Contains(eiurl))
            {
                var startIndex = curl.IndexOf(eiurl);
                localImgFile = url.Substring(startIndex);
            }
            #endregion

            Image image;
            #region 本地缓存获取
            // Only the Original image type is looked up. On a hit the cached image is wrapped in a
            // new Bitmap, so the caller gets its own Bitmap object rather than the visitor's
            // Image.
            if (imgvisitor.TryGetImage(EventImageType.Original, localImgFile, out image))
            {
                return new Bitmap(image);
            }
            #endregion
            #region 从图像URL中获取人脸数据
            // This check is repeated here because the FaceDetect and FaceIdentify URL overloads
            // reach this method without validating the URL. A URL that is not a web file and is
            // not cached throws; the URL overloads return that as a failed result.
            if (!url.IsWebFile())
            {
                throw new ArgumentException(SR.GetResource("无效的图片url"), "url");
            }
            // Download failures from WebClient are not caught here. The URL-based CreatePerson,
            // FaceDetect and FaceIdentify overloads return them as failed results.
            using (var wc = new WebClient())
            {
                // The whole response is read into memory with DownloadData before decoding, so an
                // image is only decoded after the download has finished.
                using (System.IO.Stream stream = new System.IO.MemoryStream(wc.DownloadData(url)))
                {
                    // Bitmap(Stream) needs its stream for the bitmap's lifetime, so the decoded
                    // image is copied before the stream is disposed.
                    using (Bitmap decoded = new Bitmap(stream))
                    {
                        return new Bitmap(decoded);
                    }
                }
            }
            #endregion            
        }

        /// <summary>
        /// 创建人员
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="name">人员姓名</param>
        /// <param name="bitmap">人脸数据</param>
        /// <param name="userData">用户数据</param>
        /// <returns>操作结果，若成功WarpedResult:data为添加的人员实例，否则为错误信息。</returns>
        public WarpedResult<Person> CreatePerson(string groupId, string name, System.Drawing.Bitmap bitmap, string userData = "")
        {
            var result = new WarpedResult<Person>();
            try
            {
                // userData is passed to the engine twice, as the second argument and again as the
                // last. The returned object gives the new person id and the id of its single face.
                var lfp= _faceEngine.CreatePerson(groupId, userData, name, bitmap, userData);

                // Name, group and user data echo the arguments, not the engine's record.
                // PersistedFaceIds always holds exactly one id, the face created in this call.
                result.Data = new Person
                {
                    PersonId = lfp.PersonId,
                    Name = name,
                    GroupId = groupId,
                    UserData = userData,
                    PersistedFaceIds = new List<string>() { lfp.Face.FaceId }
                };
                result.IsSuccessed = true;
            }
            catch (Exception ex)
            {
                // Any exception from the engine or from reading lfp ends here; Data stays unset
                // and the error is logged.
                Logger.Error(ex);
                result.IsSuccessed = false;
                result.ErrorCode = ErrorCode.Exception;
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 删除人员
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="personId">人员Id</param>
        /// <returns>删除结果</returns>
        public ActionResult DeletePerson(string groupId, string personId)
        {
            var result = new ActionResult();
            try
            {
                // Success means only that the engine call returned without throwing; this method
                // adds no existence check.
                _faceEngine.DeletePerson(groupId, personId);
                result.IsSuccessed = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                result.IsSuccessed = false;
                result.ErrorMessage = ex.Message;
                result.ErrorCode = ErrorCode.Exception;
            }

            return result;
        }

        /// <summary>
        /// 删除人脸
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="personId">人员Id</param>
        /// <param name="persistedFaceId">Face Id</param>
        /// <returns>删除结果</returns>
        public ActionResult DeletePersonFace(string groupId, string personId, string persistedFaceId)
        {
            var result = new ActionResult();
            try
            {
                // The face is named by group, person and face id together, and all three are
                // passed to the engine unchanged.
                _faceEngine.DeletePersonFace(groupId, personId, persistedFaceId);
                result.IsSuccessed = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                result.IsSuccessed = false;
                result.ErrorMessage = ex.Message;
                result.ErrorCode = ErrorCode.Exception;
            }
            return result;
        }

        /// <summary>
        /// 删除分组
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <returns>删除结果</returns>
        public ActionResult DeletePersonGroup(string groupId)
        {
            // The group is not removed from the engine; persons created under this groupId are
            // left as they are.
            return new ActionResult
            {
                IsSuccessed = true,
            };
        }

        /// <summary>
        /// 指定URL图片人员识别
        /// <remarks>若需要同时识别多个人员，建议使用FaceDetect方法，传入图片流。</remarks>
        /// </summary>
        /// <param name="url">要检测人员的图片URL</param>
        /// <returns>操作结果，失败时为错误消息,WarpedResult:data为人脸集合，包括识别出的人脸Id,人脸图片在图片坐标系中的位置</returns>
        public WarpedResult<List<FaceInfo>> FaceDetect(string groupId, string url)
        {
            long eid;
            // Stricter than the other URL overloads: the id must parse and be positive, so "0" and
            // "-3" are rejected here. This failure message is a plain literal rather than one read
            // through SR.GetResource, and ErrorCode is not set.
            if (long.TryParse(groupId, out eid) && eid > 0)
            {
                // groupId only picks the image source; the bitmap FaceDetect overload does not
                // pass it to the engine.
                return WithImageFromUrl(eid, url, faceimage => FaceDetect(groupId, faceimage));
            }
            return new WarpedResult<List<FaceInfo>>
            {
                IsSuccessed = false,
                ErrorMessage = "无效的分组Id"
            };
        }

        /// <summary>
        /// 位图数据识别，用于要识别多个人脸时。
        /// </summary>
        /// <param name="img">Bitmap</param>
        /// <returns>识别出的人脸与Resitle实例，包括FaceId，人脸图片在图片坐标系中的位置</returns>
        public WarpedResult<List<FaceInfo>> FaceDetect(string groupId, System.Drawing.Bitmap img)
        {
            // Data starts as an empty list, so a failure returns an empty list rather than null.
            // An image with no faces returns success with zero entries.
            var rtn = new WarpedResult<List<FaceInfo>>
            {
                Data = new List<FaceInfo>()
            };
            try
            {
                // Detection runs over the whole bitmap with no group or person matching. Faces are
                // added in the order the engine returns them.
                var result = _faceEngine.FaceDetect(img);
                foreach (var item in result)
                {
                    // The engine's rectangle is copied field by field into the model Rectangle, so
                    // callers do not depend on the engine's types.
                    var face = new FaceInfo
                    {
                        FaceId = item.FaceId,
                        FaceRectangle = new Rectangle
                        {
                            Height = item.Rectangle.Height,
                            Width = item.Rectangle.Width,
                            Left = item.Rectangle.Left,
                            Top = item.Rectangle.Top
                        }
                    };
                    rtn.Data.Add(face);
                }
                rtn.IsSuccessed = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                rtn.IsSuccessed = false;
                rtn.ErrorMessage = ex.Message;
                rtn.ErrorCode = ErrorCode.Exception;
            }
            return rtn;
        }

        /// <summary>
        /// 对存在的多个人脸图片进行人脸识别，从人员库中判断多个人员
        /// </summary>
        /// <param name="url">图片Url</param>
        /// <param name="groupId">人员组</param>
        /// <param name="confidenceThreshold">候选者的信任度，有效0-1</param>
        /// <param name="maxNumOfCandidatesReturned">默认值为5。可选1-5的整数数字。 指定每张脸可以返回的 candidate 候选人员数量。</param>
        /// <returns>人脸识别结果，候选人员</returns>
        public WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(string url, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            long eid;
            // Any long is accepted here, including zero and negative values, unlike the URL
            // FaceDetect overload.
            if (long.TryParse(groupId, out eid))
            {
                // The threshold and candidate count are passed through unchanged to the bitmap
                // overload.
                return WithImageFromUrl(eid, url, faceimage => this.FaceIdentify(faceimage, groupId, confidenceThreshold, maxNumOfCandidatesReturned));
            }
            return new WarpedResult<List<PersonFaceIdentifyResult>>
            {
                IsSuccessed = false,
                ErrorMessage = SR.GetResource("不支持的分组Id")
            };
        }

        /// <summary>
        /// 对存在的多个人脸图片进行人脸识别，从人员库中判断多个人员
        /// </summary>
        /// <param name="img">图片</param>
        /// <param name="groupId">人员组</param>
        /// <param name="confidenceThreshold">候选者的信任度，有效0-1</param>
        /// <param name="maxNumOfCandidatesReturned">默认值为5。可选1-5的整数数字。 指定每张脸可以返回的 candidate 候选人员数量。</param>
        /// <returns>人脸识别结果，候选人员</returns>
        public WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(System.Drawing.Bitmap img, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            // Data starts as an empty list, so on failure, or when no faces are found, callers
            // still get a non-null list.
            var rtn = new WarpedResult<List<PersonFaceIdentifyResult>>
            {
                Data = new List<PersonFaceIdentifyResult>()
            };
            try
            {
                // confidenceThreshold and maxNumOfCandidatesReturned are not checked against the
                // ranges in the summary; they go to the engine as given. Each result item is one
                // detected face together with its candidates.
                var result = _faceEngine.FaceIdentify(img, groupId, confidenceThreshold, maxNumOfCandidatesReturned);
                foreach (var item in result)
                {
                    var ifr = GetPersonFaceIdentifyResult(item);
                    rtn.Data.Add(ifr);
                }
                rtn.IsSuccessed = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                rtn.IsSuccessed = false;
                // Unlike FaceDetect, this path does not set ErrorCode, so callers must rely on
                // IsSuccessed and ErrorMessage.
                rtn.ErrorMessage = ex.Message;
            }
            return rtn;
        }

        /// <summary>
        /// 格式化人员信息
        /// </summary>
        private PersonFaceIdentifyResult GetPersonFaceIdentifyResult(FaceIdentifyResult item)
        {
            // Builds one result per detected face: identify time, face id and rectangle are copied
            // from the engine item, and Candidates starts empty and is filled below.
            var r = new PersonFaceIdentifyResult
            {
                IdentifyMilliseconds = item.IdentifyMilliseconds,
                Candidates = new List<Candidate>(),
                Face = new FaceInfo
                {
                    FaceId = item.Face.FaceId,
                    FaceRectangle = new Rectangle
                    {
                        Height = item.Face.Rectangle.Height,
                        Width = item.Face.Rectangle.Width,
                        Left = item.Face.Rectangle.Left,
                        Top = item.Face.Rectangle.Top
                    }
                }
            };
            // Candidates keep the engine's order and count; no threshold or limit is applied again
            // here.
            foreach (var d in item.Candidates)
            {
                var c = new Candidate
                {
                    Confidence = d.Confidence,
                    FaceId = d.FaceId,
                    PersonId = d.PersonId,
                };
                r.Candidates.Add(c);
            }
            return r;
        }

        /// <summary>
        /// 获取人员
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="personId">人员Id</param>
        /// <returns>WarpedResult Data人员，失败时为错误信息</returns>
        public WarpedResult<Person> GetPerson(string groupId, string personId)
        {
            var result = new WarpedResult<Person>();
            try
            {
                // Name comes from the engine record and UserData from its Tag, while GroupId and
                // PersonId echo the arguments. PersistedFaceIds again holds only the single face
                // id the engine reports.
                var lfp = _faceEngine.GetPerson(groupId, personId);
                result.Data = new Person
                {
                    GroupId = groupId,
                    PersonId = personId,
                    Name = lfp.Name,
                    UserData = lfp.Tag,
                    PersistedFaceIds =  new List<string>() { lfp.Face.FaceId }
                };
                result.IsSuccessed = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                result.IsSuccessed = false;
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取人员组
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <returns>操作结果</returns>
        public WarpedResult<PersonGroup> GetPersonGroup(string groupId)
        {
            // No lookup is made; any groupId, including one that was never used, comes back as an
            // existing group containing only its id.
            return new WarpedResult<PersonGroup>
            {
                Data = new PersonGroup {PersonGroupId = groupId},
                IsSuccessed = true
            };
        }

        /// <summary>
        /// 获取所有人员组
        /// </summary>
        /// <param name="top">获取数量</param>
        /// <param name="startGroupId">起始位置</param>
        /// <returns>操作结果</returns>
        public WarpedResult<List<PersonGroup>> GetPersonGroups(int top = 10, string startGroupId = "")
        {
            // Success is returned with Data unset, so callers get no list rather than an empty
            // one.
            return new WarpedResult<List<PersonGroup>> {IsSuccessed = true};
        }

        /// <summary>
        /// 获取人员
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="top">获取数量</param>
        /// <param name="start">起始位置</param>
        /// <returns>WarpedResult Data人员集合，失败时为错误信息</returns>
        public WarpedResult<List<Person>> GetPersons(string groupId, int top = 10, string start = "")
        {
            // As with groups, Data is left unset; persons can only be read one at a time through
            // GetPerson.
            return new WarpedResult<List<Person>>
            {
                IsSuccessed = true
            };
        }

        /// <summary>
        /// 获取当前组的训练状态
        /// </summary>
        /// <param name="groupId">分组Id</param>
        public WarpedResult<GetPersonGroupTrainStatusResult> GetPersonTrainStatus(string groupId)
        {
            // Success is returned without any status object in Data.
            return new WarpedResult<GetPersonGroupTrainStatusResult> { IsSuccessed = true };
        }

        /// <summary>
        /// 训练人员库
        /// <remarks>暂无实现</remarks>
        /// </summary>
        /// <param name="groupId">分组Id</param>
        public ActionResult Train(string groupId)
        {
            // No training step runs; identify calls pass the group straight to the engine without
            // waiting on Train.
            return new ActionResult { IsSuccessed = true };
        }

        /// <summary>
        /// 更新人员信息
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="personId">人员Id</param>
        /// <param name="name">人员名</param>
        /// <param name="userData">用户数据</param>
        public ActionResult UpdatePerson(string groupId, string personId, string name, string userData)
        {
            var result = new ActionResult();
            try
            {
                // Name and userData are passed to the engine as given; this method does not
                // compare them with current values first.
                _faceEngine.UpdatePerson(groupId, personId, name, userData);
                result.IsSuccessed = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                result.IsSuccessed = false;
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 更新人脸信息，虹软1.4未实现
        /// </summary>
        public ActionResult UpdatePersonFace(string groupId, string personId, string persistedFaceId, string userData="")
        {
            // Returns success without calling the engine; persistedFaceId and userData are not
            // used.
            return new ActionResult { IsSuccessed = true};
        }

        /// <summary>
        /// 修改人员组
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="groupName">组名，暂不需要</param>
        /// <param name="userData">用户数据</param>
        /// <returns>操作结果</returns>
        public ActionResult UpdatePersonGroup(string groupId, string groupName, string userData = "")
        {
            // No change is made; the group exists only as the id string used in other calls.
            return new ActionResult {  IsSuccessed = true};
        }

        /// <summary>
        /// 刷新人员人脸信息
        /// </summary>
        /// <param name="groupId">分组Id</param>
        /// <param name="personId">人员Id</param>
        /// <returns>更新结果</returns>
        public ActionResult RefreshPersonFace(string groupId, string personId)
        {
            var result = new ActionResult();
            try
            {
                // Unlike the other engine-backed methods, the catch below does not write the
                // exception to Logger; it only records the failure in the result.
                _faceEngine.RefreshPersonFace(groupId, personId);
                result.IsSuccessed= true;
            }
            catch (Exception ex)
            {
                result.IsSuccessed = false;
                result.ErrorCode = ErrorCode.Exception;
                result.ErrorMessage = ex.Message;
            }
            return result;
        }
    }
    #endregion
}
