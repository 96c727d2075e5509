/*
 * Wraps the Face API client library as an IFaceApi implementation for person groups, persons with
 * their persisted faces, face detection and identification. Each call that reaches the service
 * builds a fresh client from the endpoint, key and timeout stored at construction, and blocks on
 * the asynchronous SDK call. It copies the SDK contract objects into the program's own model types
 * and reports the outcome in an ActionResult or WarpedResult rather than throwing. Persons and
 * faces are addressed by strings that must parse as Guids. Creating a person can also create a
 * missing group and then retrains it, and identification detects faces first, training the group
 * once if the service reports it untrained.
 */
using Microsoft.ProjectOxford.Face;
using Newtonsoft.Json;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using SignIn.Framework.Resource;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using FaceApiModel = Microsoft.ProjectOxford.Face.Contract;
using Rectangle = SignIn.FaceIdentify.Model.Rectangle;

namespace SignIn.FaceIdentify.Apis
{
    /// <summary>
    /// 表示微软人脸识别接口的核心工具类
    /// </summary>
    internal class MicrosoftFaceApi : IFaceApi
    {

        /// <summary>
        /// Service endpoint handed to every client that GetFaceServiceClient creates; it is set
        /// once in the constructor and never changed.
        /// </summary>
        private readonly string _apiUri;
        /// <summary>
        /// Subscription key passed to each new client; it is stored exactly as given.
        /// </summary>
        private readonly string _subscriptionKey;
        /// <summary>
        /// Default timeout for new clients. Every call in this class uses it, because none passes
        /// an override to GetFaceServiceClient.
        /// </summary>
        private readonly int _timeoutSeconds;

        /// <summary>
        /// 初始化 MicrosoftFaceApi class 的新实例
        /// </summary>
        /// <param name="apiUri">微软人脸识别连接地址</param>
        /// <param name="subscriptionKey">订阅用户的认证标识，用于访问微软人脸识别</param>
        /// <param name="timeoutSeconds">等待连接的超时时间(秒)</param>
        internal MicrosoftFaceApi(string apiUri, string subscriptionKey, int timeoutSeconds)
        {
            // Values are stored without validation, so a bad endpoint or key only shows up as an
            // ErrorMessage on the first service call.
            this._apiUri = apiUri;
            this._subscriptionKey = subscriptionKey;
            this._timeoutSeconds = timeoutSeconds;
        }

        /// <summary>
        /// Builds a new client per call, and callers wrap it in using so it is disposed when the
        /// call ends; no client is shared between methods. A null argument falls back to the stored
        /// value: null gives the constructor's timeout, while 5 gives 5.
        /// </summary>
        private FaceServiceClient GetFaceServiceClient(int? timeoutSeconds = null)
        {
            return new FaceServiceClient(this._subscriptionKey, this._apiUri, timeoutSeconds.HasValue ? timeoutSeconds.Value : this._timeoutSeconds);
        }

        #region 分组接口

        /// <summary>
        /// 根据指定参数添加一个微软人脸识别分组
        /// <para>groupId 和 groupName 必须全局唯一，即不能在本系统内存在重复的 Id 或者 name </para>
        /// <para>注意：一个人脸识别分组并不是唯一和某个人绑定的</para>
        /// </summary>
        /// <param name="groupId">指定一个全局唯一的分组 Id (必须是小写)</param>
        /// <param name="groupName">指定一个全局唯一的分组名称</param>
        /// <param name="userData">长度不能超过 16K 的字符串，一般用于记录微软人脸识别分组的描述</param>
        /// <returns></returns>
        public ActionResult AddPersonGroup(string groupId, string groupName, string userData = "")
        {
            // IsSuccessed is set to true only after the blocking request returns, so any exception
            // reaches the catch with the flag never set there.
            ActionResult rslt = new ActionResult();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // Wait() blocks until the request finishes and wraps any service error in an
                    // AggregateException, which is why the catch below prefers InnerException.
                    client.CreatePersonGroupAsync(groupId, groupName, userData).Wait();
                }
                rslt.IsSuccessed = true;
            }
            catch (Exception exp)
            {
                // Stores the full ToString of the inner exception (type, message and stack trace),
                // not just its message. After Wait() or Result, the inner exception is the actual
                // SDK error, for example a FaceAPIException carrying the service's error code.
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据指定微软人脸识别分组 Id 来删除一个人脸识别分组，一并删除和分组相关的所有人员
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <returns></returns>
        public ActionResult DeletePersonGroup(string groupId)
        {
            ActionResult rslt = new ActionResult();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // Blocks until the delete request completes; a failure lands in ErrorMessage
                    // with the same unwrapping as AddPersonGroup.
                    client.DeletePersonGroupAsync(groupId).Wait();
                }
                rslt.IsSuccessed = true;
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据指定的微软人脸识别分组 Id 获取微软人脸识别分组信息
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <returns></returns>
        public WarpedResult<PersonGroup> GetPersonGroup(string groupId)
        {
            WarpedResult<PersonGroup> rslt = new WarpedResult<PersonGroup>();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // Result blocks and rethrows failures as an AggregateException. The SDK object
                    // is copied field by field into the program's PersonGroup so callers never
                    // handle SDK contract types.
                    FaceApiModel.PersonGroup data = client.GetPersonGroupAsync(groupId).Result;
                    PersonGroup group = new PersonGroup()
                    {
                        PersonGroupId = data.PersonGroupId,
                        Name = data.Name,
                        UserData = data.UserData
                    };
                    rslt.Data = group;
                    // Total counts the records in Data, so a single group gives 1.
                    rslt.Total = 1;
                    rslt.IsSuccessed = true;
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据起始分组 Id 和返回数量获取微软人脸识别分组集合
        /// </summary>
        /// <param name="top">指明本次可以返回的分组数量 (最多可以返回的数量)，最大 1000，默认返回 10</param>
        /// <param name="startGroupId">
        /// 本次开始查询的分组 Id，如果不指定则从头按创建时间升序查询指定数量，否则查询该 startGroupId 后的分组数量
        /// </param>
        /// <returns></returns>
        public WarpedResult<List<PersonGroup>> GetPersonGroups(int top = 10, string startGroupId = "")
        {
            WarpedResult<List<PersonGroup>> rslt = new WarpedResult<List<PersonGroup>>();
            try
            {
                List<PersonGroup> list = new List<PersonGroup>();

                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // Arguments go in the SDK's order, start id first and then top; with the
                    // defaults, up to 10 groups are requested from the beginning. An empty page
                    // yields an empty list, success and a Total of 0.
                    IList<FaceApiModel.PersonGroup> groups = client.ListPersonGroupsAsync(startGroupId, top).Result;
                    foreach (FaceApiModel.PersonGroup g in groups)
                    {
                        PersonGroup output = new PersonGroup()
                        {
                            PersonGroupId = g.PersonGroupId,
                            Name = g.Name,
                            UserData = g.UserData
                        };
                        list.Add(output);
                    }
                }
                rslt.Data = list;
                rslt.Total = list.Count;
                rslt.IsSuccessed = true;
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据指定的微软人脸识别分组 Id 获取微软人脸识别分组的训练状态(学习状态)
        /// <para>只有该分组的训练状态是成功的情况下才能进行用于识别人脸(Identify)等操作</para>
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <returns></returns>
        public WarpedResult<GetPersonGroupTrainStatusResult> GetPersonTrainStatus(string groupId)
        {
            WarpedResult<GetPersonGroupTrainStatusResult> rslt = new WarpedResult<GetPersonGroupTrainStatusResult>();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // Status is read from the service on every call and nothing is cached, so
                    // calling this repeatedly is how a caller waits for training to finish.
                    FaceApiModel.TrainingStatus d = client.GetPersonGroupTrainingStatusAsync(groupId).Result;
                    // CreatedDateTime and LastActionDateTime are converted to local time, while
                    // LastSuccessfulTrainingDateTime is copied as received without conversion, so
                    // the three values may not share a time zone. Status is reduced to its enum
                    // name as a string.
                    GetPersonGroupTrainStatusResult output = new GetPersonGroupTrainStatusResult()
                    {
                        CreatedDateTime = d.CreatedDateTime.ToLocalTime(),
                        LastSuccessfulTrainingDateTime = d.LastSuccessfulTrainingDateTime,
                        LastActionDateTime = d.LastActionDateTime.ToLocalTime(),
                        Message = d.Message,
                        Status = d.Status.ToString()
                    };
                    rslt.Data = output;
                }
                rslt.Total = 1;
                rslt.IsSuccessed = true;
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据指定的微软人脸识别分组 Id 对其分组下的人员进行训练
        /// <para>训练完成即可用于人脸识别操作</para>
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <returns></returns>
        public ActionResult Train(string groupId)
        {
            ActionResult rslt = new ActionResult();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // Waits only for the train request itself; GetPersonTrainStatus is the way to
                    // learn whether training has finished.
                    client.TrainPersonGroupAsync(groupId).Wait();
                }
                rslt.IsSuccessed = true;
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据提供的参数更新/修改一个微软人脸识别分组
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="groupName">修改后的全局唯一的分组名称</param>
        /// <param name="userData">人员分组的元数据，长度不能超过 16K 的字符串，一般用于描述这个分组</param>
        /// <returns></returns>
        public ActionResult UpdatePersonGroup(string groupId, string groupName, string userData = "")
        {
            ActionResult rslt = new ActionResult();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // Sends the new name and userData together in a single update request.
                    client.UpdatePersonGroupAsync(groupId, groupName, userData).Wait();
                }
                rslt.IsSuccessed = true;
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        #endregion

        #region 人员接口

        /// <summary>
        /// 根据指定的微软人脸识别分组 Id 以及人员信息创建一个人脸识别分组下的人员，并且创建一个与之关联的人脸信息
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="name">指定一个全局唯一的人员名称，不能与分组下的其它人员重名</param>
        /// <param name="url">指定人脸识别分组下的人员的图片 Url 地址</param>
        /// <param name="userData">指定一个长度小于 16K 的字符串，用于保存关于该人员的一些信息</param>
        /// <returns></returns>
        public WarpedResult<Person> CreatePerson(string groupId, string name, string url, string userData = "")
        {
            WarpedResult<Person> rslt = new WarpedResult<Person>();
            try
            {
                // Creates the person first through InnerCreatePerson, which creates the group on
                // demand. An exception from there skips the face and training steps and ends in
                // the catch below.
                FaceApiModel.CreatePersonResult person = this.InnerCreatePerson(groupId, name, userData);
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // Data is filled before the face is added, so even when adding the face fails,
                    // the caller still gets back the new PersonId together with the error.
                    rslt.Data = new Person()
                    {
                        PersonId = person.PersonId.ToString(),
                        GroupId = groupId,
                        Name = name,
                        UserData = userData
                    };
                    // Adds the image through the URL overload of AddPersonFace, with no userData
                    // and no target rectangle. That overload reports failure in its result instead
                    // of throwing, so the check below returns early with its message.
                    WarpedResult<string> result = AddPersonFace(groupId, rslt.Data.PersonId, url);
                    if (!result.IsSuccessed)
                    {
                        rslt.ErrorMessage = result.ErrorMessage;
                        return rslt;
                    }
                    rslt.Total = 1;
                    rslt.IsSuccessed = true;

                    // Retrains the group so the new face can take part in identification. A
                    // training failure only fills ErrorMessage while IsSuccessed is already true,
                    // so callers need to check both.
                    ActionResult trainResult = this.Train(groupId);
                    if (!trainResult.IsSuccessed)
                    {
                        rslt.ErrorMessage = trainResult.ErrorMessage;
                    }
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// Creates a person. When the service reports the group as missing (error code
        /// PersonGroupNotFound), it creates the group with a name built from a resource string and
        /// the person's name, then tries once more. Any other error, a failed group creation, or a
        /// failure on the retry propagates to the calling method's catch.
        /// </summary>
        private FaceApiModel.CreatePersonResult InnerCreatePerson(string groupId, string name, string userData = "")
        {
            // The same client serves both the first attempt and the retry after the group has been
            // created.
            using (FaceServiceClient client = this.GetFaceServiceClient())
            {
                FaceApiModel.CreatePersonResult person = null;
                try
                {
                    person = client.CreatePersonAsync(groupId, name, userData).Result;
                }
                catch (Exception exp)
                {
                    // The blocking Result wraps the service error in an AggregateException, so the
                    // error code is read from InnerException; the type check keeps other inner
                    // exception types out of this branch.
                    if (exp.InnerException != null && exp.InnerException is FaceAPIException &&
                        ((FaceAPIException)exp.InnerException).ErrorCode == "PersonGroupNotFound")
                    {
                        // The group id is reused exactly as passed, and the group name comes from
                        // a localized format string with the person's name in place of {0}.
                        ActionResult result = this.AddPersonGroup(groupId, String.Format(SR.GetResource("添加人员{0}时自动创建分组"), name));
                        if (result.IsSuccessed)
                        {
                            // This second attempt is not guarded, so its failure reaches the
                            // caller's catch instead of looping.
                            person = client.CreatePersonAsync(groupId, name, userData).Result;
                        }
                        else
                        {
                            // Carries the group-creation error text after a localized prefix.
                            // Since this exception has no inner exception, the caller's catch
                            // stores its ToString.
                            throw new Exception(SR.GetResource("无效的分组，自动创建分组失败，原因：") + result.ErrorMessage);
                        }
                    }
                    else
                    {
                        // Rethrows the original exception unchanged, keeping its stack and the
                        // AggregateException wrapper that the callers unwrap.
                        throw;
                    }
                }
                // Each path that leaves person unassigned throws instead of reaching this return.
                return person;
            }
        }

        /// <summary>
        /// 根据指定的微软人脸识别分组 Id 以及人员信息创建一个人脸识别分组下的人员，并且创建一个与之关联的人脸信息
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="name">指定一个全局唯一的人员名称，不能与分组下的其它人员重名</param>
        /// <param name="bitmap">指定一张 Bitmap 图片</param>
        /// <param name="userData">指定一个长度小于 16K 的字符串，用于保存关于该人员的一些信息</param>
        /// <returns></returns>
        public WarpedResult<Person> CreatePerson(string groupId, string name, Bitmap bitmap, string userData = "")
        {
            WarpedResult<Person> rslt = new WarpedResult<Person>();
            try
            {
                FaceApiModel.CreatePersonResult person = this.InnerCreatePerson(groupId, name, userData);
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // PersistedFaceIds starts empty and receives the one id returned by the upload
                    // below.
                    rslt.Data = new Person()
                    {
                        PersonId = person.PersonId.ToString(),
                        GroupId = groupId,
                        Name = name,
                        UserData = userData,
                        PersistedFaceIds = new List<string>()
                    };
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Re-encodes the bitmap as PNG in memory. Save leaves the stream position
                        // at the end, so Seek rewinds it; without that, the upload would read no
                        // bytes.
                        bitmap.Save(ms, ImageFormat.Png);
                        ms.Seek(0, SeekOrigin.Begin);
                        // Calls the SDK stream overload directly with the already-typed Guid, with
                        // no userData or rectangle, so a failure here throws to the catch below
                        // rather than returning a result.
                        FaceApiModel.AddPersistedFaceResult result = client.AddPersonFaceAsync(groupId, person.PersonId, ms).Result;
                        rslt.Data.PersistedFaceIds.Add(result.PersistedFaceId.ToString());
                    }
                    rslt.Total = 1;
                    rslt.IsSuccessed = true;

                    // As in the URL overload, a training failure is reported through ErrorMessage
                    // while IsSuccessed stays true.
                    ActionResult trainResult = this.Train(groupId);
                    if (!trainResult.IsSuccessed)
                    {
                        rslt.ErrorMessage = trainResult.ErrorMessage;
                    }
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据指定的微软人脸识别分组 Id 和人员 Id 删除一个人员
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="personId">人员 Id</param>
        /// <returns></returns>
        public ActionResult DeletePerson(string groupId, string personId)
        {
            ActionResult rslt = new ActionResult();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    Guid personGuid;
                    if (Guid.TryParse(personId, out personGuid))
                    {
                        // The SDK takes the person id as a Guid, so the string is parsed before
                        // the delete is sent.
                        client.DeletePersonAsync(groupId, personGuid).Wait();
                    }
                }
                rslt.IsSuccessed = true;
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据提供的参数向指定的微软人脸识别分组 Id 的人员添加一张含有单张人脸图片(提取人脸特征用于人脸识别)，
        /// 成功后会返回一个该人脸的 Id(微软内部唯一的标识一张人脸图片的 Id)
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="personId">人员 Id</param>
        /// <param name="faceUrl">Url 中一定要含有一个人脸图片，否则会添加失败</param>
        /// <param name="userData">用于保存关于人脸图片的其它信息，长度不能超过 1K 的字符串</param>
        /// <param name="targetFace">如果不指定那么取检测出来的第一张人脸图片</param>
        /// <returns></returns>
        public WarpedResult<string> AddPersonFace(string groupId, string personId, string faceUrl, string userData = "", Rectangle targetFace = null)
        {
            WarpedResult<string> rslt = new WarpedResult<string>();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    Guid personGuid;
                    // The SDK identifies persons by Guid; a string that fails to parse yields a
                    // localized error without contacting the service.
                    if (Guid.TryParse(personId, out personGuid))
                    {
                        FaceApiModel.FaceRectangle rect = null;
                        // A rectangle is built only when the caller names a target face. With
                        // null, the request carries no target rectangle.
                        if (targetFace != null)
                        {
                            rect = new FaceApiModel.FaceRectangle()
                            {
                                Width = targetFace.Width,
                                Height = targetFace.Height,
                                Left = targetFace.Left,
                                Top = targetFace.Top
                            };
                        }
                        // The returned PersistedFaceId, turned into a string, is the handle that
                        // DeletePersonFace and UpdatePersonFace later parse back into a Guid.
                        FaceApiModel.AddPersistedFaceResult result = client.AddPersonFaceAsync(groupId, personGuid, faceUrl, userData, rect).Result;
                        rslt.Data = result.PersistedFaceId.ToString();
                        rslt.IsSuccessed = true;
                        rslt.Total = 1;
                    }
                    else
                    {
                        rslt.ErrorMessage = SR.GetResource("无效的PersonId，微软人脸识别库人员Id是Guid！");
                    }
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据提供的参数向指定的微软人脸识别分组 Id 的人员添加一张含有单张人脸图片(提取人脸特征用于人脸识别)，
        /// 成功后会返回一个该人脸的 Id(微软内部唯一的标识一张人脸图片的 Id)
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="personId">人员 Id</param>
        /// <param name="bitmap">指定一张 Bitmap 图片</param>
        /// <param name="userData">用于保存关于人脸图片的其它信息，长度不能超过 1K 的字符串</param>
        /// <param name="targetFace">如果不指定那么取检测出来的第一张人脸图片</param>
        /// <returns></returns>
        public WarpedResult<string> AddPersonFace(string groupId, string personId, Bitmap bitmap, string userData = "", Rectangle targetFace = null)
        {
            WarpedResult<string> rslt = new WarpedResult<string>();
            try
            {
                Guid personGuid;
                // The id is parsed before any client is created, so a malformed id returns its
                // error without building a client.
                if (Guid.TryParse(personId, out personGuid))
                {
                    using (FaceServiceClient client = this.GetFaceServiceClient())
                    {
                        FaceApiModel.FaceRectangle rect = null;
                        if (targetFace != null)
                        {
                            rect = new FaceApiModel.FaceRectangle()
                            {
                                Width = targetFace.Width,
                                Height = targetFace.Height,
                                Left = targetFace.Left,
                                Top = targetFace.Top
                            };
                        }
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Uses the same PNG encoding and rewind as the Bitmap overload of
                            // CreatePerson; the stream is disposed once the upload has returned.
                            bitmap.Save(ms, ImageFormat.Png);
                            ms.Seek(0, SeekOrigin.Begin);
                            FaceApiModel.AddPersistedFaceResult result = client.AddPersonFaceAsync(groupId, personGuid, ms, userData, rect).Result;
                            rslt.Data = result.PersistedFaceId.ToString();
                        }
                        rslt.IsSuccessed = true;
                        rslt.Total = 1;
                    }
                }
                else
                {
                    rslt.ErrorMessage = SR.GetResource("无效的PersonId，微软人脸识别库人员Id是Guid！");
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据指定的微软人脸识别分组 Id 和人员 Id 从该人员的图片集中删除指定的一张图片
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="personId">人员 Id</param>
        /// <param name="persistedFaceId">人脸图片 Id</param>
        /// <returns></returns>
        public ActionResult DeletePersonFace(string groupId, string personId, string persistedFaceId)
        {
            ActionResult rslt = new ActionResult();
            try
            {
                Guid personTemp;
                // Both ids must parse as Guids. The person id is checked first, so when both are
                // malformed the message names the person id.
                if (Guid.TryParse(personId, out personTemp))
                {
                    Guid persistedFaceTemp;
                    if (Guid.TryParse(persistedFaceId, out persistedFaceTemp))
                    {
                        using (FaceServiceClient client = this.GetFaceServiceClient())
                        {
                            // Removes one persisted face from the person; this method does not
                            // call Train.
                            client.DeletePersonFaceAsync(groupId, personTemp, persistedFaceTemp).Wait();
                        }
                        rslt.IsSuccessed = true;
                    }
                    else
                    {
                        rslt.ErrorMessage = SR.GetResource("无效的FaceId，微软人脸识别库人员Id是Guid类型数据！");
                    }
                }
                else
                {
                    rslt.ErrorMessage = SR.GetResource("无效的PersonId，微软人脸识别库人员Id是Guid类型数据！");
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据指定的微软人脸识别分组 Id 和人员 Id 获取人员信息和该人员拥有的图片集
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="personId">人员 Id</param>
        /// <returns></returns>
        public WarpedResult<Person> GetPerson(string groupId, string personId)
        {
            WarpedResult<Person> rslt = new WarpedResult<Person>();
            try
            {
                Guid personGuid;
                if (Guid.TryParse(personId, out personGuid))
                {
                    using (FaceServiceClient client = this.GetFaceServiceClient())
                    {
                        FaceApiModel.Person person = client.GetPersonAsync(groupId, personGuid).Result;
                        // Face ids are turned from Guids into strings so they can be handed back
                        // to DeletePersonFace or UpdatePersonFace, which parse them again.
                        rslt.Data = new Person()
                        {
                            Name = person.Name,
                            PersonId = person.PersonId.ToString(),
                            UserData = person.UserData,
                            PersistedFaceIds = person.PersistedFaceIds.Select(t => t.ToString()).ToList()
                        };
                    }
                    rslt.IsSuccessed = true;
                    rslt.Total = 1;
                }
                else
                {
                    rslt.ErrorMessage = SR.GetResource("无效的PersonId，微软人脸识别库人员Id是Guid类型数据！");
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据提供的参数获取一个微软人脸识别分组 Id 下的人员信息集合
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="top">指明本次可以返回的分组数量 (最多可以返回的数量)，最大 1000，默认返回 10</param>
        /// <param name="start">开始查询的人员 Id，默认从头开始查询</param>
        /// <returns></returns>
        public WarpedResult<List<Person>> GetPersons(string groupId, int top = 10, string start = "")
        {
            WarpedResult<List<Person>> rslt = new WarpedResult<List<Person>>();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    List<Person> list = new List<Person>();
                    // As in GetPersonGroups, start goes before top in the SDK call; each person's
                    // face ids are converted to strings the same way as in GetPerson.
                    IList<FaceApiModel.Person> result = client.ListPersonsAsync(groupId, start, top).Result;
                    foreach (FaceApiModel.Person person in result)
                    {
                        Person output = new Person()
                        {
                            Name = person.Name,
                            PersonId = person.PersonId.ToString(),
                            UserData = person.UserData,
                            PersistedFaceIds = person.PersistedFaceIds.Select(t => t.ToString()).ToList()
                        };
                        list.Add(output);
                    }
                    rslt.Data = list;
                }
                rslt.IsSuccessed = true;
                rslt.Total = 1;
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据指定的参数修改一个微软人脸识别分组 Id 内的人员信息
        /// </summary>
        /// <param name="groupId">当前人员所属微软人脸识别分组 Id</param>
        /// <param name="personId">人员 Id</param>
        /// <param name="name">修改后的人员名称</param>
        /// <param name="userData">修改后的人员元数据</param>
        /// <returns></returns>
        public ActionResult UpdatePerson(string groupId, string personId, string name, string userData)
        {
            ActionResult rslt = new ActionResult();
            try
            {
                Guid personGuid;
                if (Guid.TryParse(personId, out personGuid))
                {
                    using (FaceServiceClient client = this.GetFaceServiceClient())
                    {
                        // Name and userData are both sent as given in a single update request.
                        client.UpdatePersonAsync(groupId, personGuid, name, userData).Wait();
                    }
                    rslt.IsSuccessed = true;
                }
                else
                {
                    rslt.ErrorMessage = SR.GetResource("无效的PersonId，微软人脸识别库人员Id是Guid类型数据！");
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 根据微软人脸识别分组 Id、人员 Id、人脸 Id 来修改某个人脸图片的元数据
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="personId">人员 Id</param>
        /// <param name="persistedFaceId">人脸 Id</param>
        /// <param name="userData">人脸图片元数据，长度不能超过 1K 的字符串</param>
        /// <returns></returns>
        public ActionResult UpdatePersonFace(string groupId, string personId, string persistedFaceId, string userData = "")
        {
            ActionResult rslt = new ActionResult();
            try
            {
                Guid personTemp;
                if (Guid.TryParse(personId, out personTemp))
                {
                    Guid persistedFaceTemp;
                    // Uses the same order of Guid checks as DeletePersonFace, so a bad person id
                    // is reported before a bad face id.
                    if (Guid.TryParse(persistedFaceId, out persistedFaceTemp))
                    {
                        using (FaceServiceClient client = this.GetFaceServiceClient())
                        {
                            // Only the face's userData is sent, keyed by the group, person and
                            // face Guids.
                            client.UpdatePersonFaceAsync(groupId, personTemp, persistedFaceTemp, userData).Wait();
                        }
                        rslt.IsSuccessed = true;
                    }
                    else
                    {
                        rslt.ErrorMessage = SR.GetResource("无效的FaceId，微软人脸识别库人员Id是Guid类型数据！");
                    }
                }
                else
                {
                    rslt.ErrorMessage = SR.GetResource("无效的PersonId，微软人脸识别库人员Id是Guid类型数据！");
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 不执行任何刷新操作，直接返回成功
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="personId"></param>
        /// <returns></returns>
        public ActionResult RefreshPersonFace(string groupId, string personId)
        {
            // Touches neither the service nor any field, so any ids, including ones that are not
            // Guids, get a successful result.
            return new ActionResult() { IsSuccessed = true };
        }

        #endregion

        #region 人脸识别接口

        /// <summary>
        /// 人脸检测
        /// 通过url图片地址检测
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id(不使用)</param>
        /// <param name="url">图片地址url，可以gif,jpg,png</param>
        /// <returns></returns>
        public WarpedResult<List<FaceInfo>> FaceDetect(string groupId, string url)
        {
            WarpedResult<List<FaceInfo>> rslt = new WarpedResult<List<FaceInfo>>();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    // Requests face ids but no landmarks or attributes. The face ids are what
                    // FaceIdentify later parses and sends for identification, so they must stay
                    // requested.
                    FaceApiModel.Face[] faces = client.DetectAsync(url, true, false, null).Result;
                    List<FaceInfo> list = new List<FaceInfo>();
                    foreach (FaceApiModel.Face face in faces)
                    {
                        // Creates one FaceInfo per detected face, in the service's order, copying
                        // the Guid id as a string and the rectangle into the program's own
                        // Rectangle. An image with no faces gives an empty list and still counts
                        // as success.
                        FaceInfo info = new FaceInfo()
                        {
                            FaceId = face.FaceId.ToString(),
                            FaceRectangle = new Rectangle()
                            {
                                Width = face.FaceRectangle.Width,
                                Height = face.FaceRectangle.Height,
                                Left = face.FaceRectangle.Left,
                                Top = face.FaceRectangle.Top
                            }
                        };
                        list.Add(info);
                    }
                    rslt.Data = list;
                }
                rslt.IsSuccessed = true;
                rslt.Total = 1;
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 人脸检测
        /// </summary>
        /// <param name="groupId">微软人脸识别分组 Id(不使用)</param>
        /// <param name="img">要检测的图片</param>
        /// <returns></returns>
        public WarpedResult<List<FaceInfo>> FaceDetect(string groupId, Bitmap img)
        {
            WarpedResult<List<FaceInfo>> rslt = new WarpedResult<List<FaceInfo>>();
            try
            {
                using (FaceServiceClient client = this.GetFaceServiceClient())
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // Encodes as PNG and rewinds before detection, for the same reason as in
                        // CreatePerson.
                        img.Save(ms, ImageFormat.Png);
                        ms.Seek(0, SeekOrigin.Begin);
                        FaceApiModel.Face[] faces = client.DetectAsync(ms, true, false, null).Result;
                        List<FaceInfo> list = new List<FaceInfo>();
                        foreach (FaceApiModel.Face face in faces)
                        {
                            FaceInfo info = new FaceInfo()
                            {
                                FaceId = face.FaceId.ToString(),
                                FaceRectangle = new Rectangle()
                                {
                                    Width = face.FaceRectangle.Width,
                                    Height = face.FaceRectangle.Height,
                                    Left = face.FaceRectangle.Left,
                                    Top = face.FaceRectangle.Top
                                }
                            };
                            list.Add(info);
                        }
                        rslt.Data = list;
                    }
                }
                rslt.IsSuccessed = true;
                rslt.Total = 1;
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 进行人脸识别
        /// </summary>
        /// <param name="url">进行人脸识别的图片 url 地址，会自动从里面提取出人脸</param>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="confidenceThreshold">相似度阈值，取[0,1]间的浮点数，超过此阈值时认为识别成功，该阈值越高识别越精确。 FAR 和 TAR 的典型工作点是将候选阈值设为 0.5，即在该工作点下，伪阳性率 (FAR) 0.1%，阳性命中率0.98 </param>
        /// <param name="maxNumOfCandidatesReturned">能够返回的候选的 Id 的数量，范围[1,100]，默认值为 5</param>
        /// <returns></returns>
        public WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(string url, string groupId, float confidenceThreshold = 0.2F, int maxNumOfCandidatesReturned = 5)
        {
            WarpedResult<List<PersonFaceIdentifyResult>> rslt = new WarpedResult<List<PersonFaceIdentifyResult>>();
            try
            {
                // Detection runs first, and its failure is passed through unchanged. An empty
                // detection still succeeds here and becomes the no-face error inside the private
                // overload.
                WarpedResult<List<FaceInfo>> detectResult = this.FaceDetect(groupId, url);
                if (!detectResult.IsSuccessed)
                {
                    rslt.ErrorMessage = detectResult.ErrorMessage;
                    return rslt;
                }
                // Returns the private overload's result as it is, with its own Data, Total and
                // ErrorMessage.
                return this.FaceIdentify(detectResult.Data, groupId, confidenceThreshold, maxNumOfCandidatesReturned);
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 进行人脸识别
        /// </summary>
        /// <param name="detectResult">微软人脸识别检测接口检测到的人脸集合，要进行识别(Identify)的人脸信息集合</param>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="confidenceThreshold">相似度阈值，取[0,1]间的浮点数，超过此阈值时认为识别成功，该阈值越高识别越精确。 FAR 和 TAR 的典型工作点是将候选阈值设为 0.5，即在该工作点下，伪阳性率 (FAR) 0.1%，阳性命中率0.98 </param>
        /// <param name="maxNumOfCandidatesReturned">能够返回的候选的 Id 的数量，范围[1,100]，默认值为 5</param>
        /// <returns></returns>
        private WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(List<FaceInfo> detectResult, string groupId, float confidenceThreshold = 0.2F, int maxNumOfCandidatesReturned = 5)
        {
            WarpedResult<List<PersonFaceIdentifyResult>> rslt = new WarpedResult<List<PersonFaceIdentifyResult>>();
            try
            {
                // One entry per detected face is created up front, so faces that get no match, or
                // that fall beyond the ones sent, still appear in Data, only without Candidates
                // set by this method.
                List<PersonFaceIdentifyResult> list = new List<PersonFaceIdentifyResult>();
                // With no faces, the service is not called and the result carries the localized
                // no-face message.
                if (detectResult.Any())
                {
                    foreach (FaceInfo face in detectResult)
                    {
                        list.Add(new PersonFaceIdentifyResult()
                        {
                            Face = face
                        });
                    }
                    // FaceIds came from Guid.ToString in FaceDetect, so Guid.Parse round-trips
                    // them. For example, 12 detected faces make 12 entries in the list, but only
                    // the first 10 ids are sent, so the last two never receive Candidates.
                    using (FaceServiceClient client = this.GetFaceServiceClient())
                    {
                        //最多取 10 个检测到的人脸进行识别
                        Guid[] prePersons = detectResult.Select(t => Guid.Parse(t.FaceId)).Take(10).ToArray();
                        //得到识别结果，返回检测到的出来的每个人脸相似的的人员的信息集合
                        //检测出来的一个人脸图片中的人脸有可能相同，因此对应关系为检测出来的一个人脸可能对应多个人员
                        FaceApiModel.IdentifyResult[] identifyResults;
                        try
                        {
                            // Result surfaces failures as an AggregateException, which is the only
                            // exception type caught here.
                            identifyResults = client.IdentifyAsync(groupId, prePersons, confidenceThreshold, maxNumOfCandidatesReturned).Result;
                        }
                        catch (AggregateException exp)
                        {
                            FaceAPIException apiExp = exp.InnerException as FaceAPIException;
                            // Only the untrained-group error triggers recovery: the group is
                            // trained and identification is retried once. Any other error is
                            // rethrown to the outer catch.
                            if (apiExp != null && apiExp.ErrorCode == "PersonGroupNotTrained")
                            {
                                ActionResult result = this.Train(groupId);
                                if (result.IsSuccessed)
                                {
                                    // A failure on this retry is not caught here and reaches the
                                    // outer catch of this method.
                                    identifyResults = client.IdentifyAsync(groupId, prePersons, confidenceThreshold, maxNumOfCandidatesReturned).Result;
                                }
                                else
                                {
                                    // Returns at once with the training error after a localized
                                    // prefix; Data is not set on this path.
                                    rslt.ErrorMessage = SR.GetResource("人员分组未开始学习，自动开始学习失败，原因：") + result.ErrorMessage;
                                    return rslt;
                                }
                            }
                            else
                            {
                                throw;
                            }
                        }
                        // When nothing comes back, every entry keeps its Candidates untouched, and
                        // the result is still marked successful.
                        if (identifyResults.Any())
                        {
                            foreach (FaceApiModel.IdentifyResult info in identifyResults)
                            {
                                // Matches by the string form of the face Guid; both sides come
                                // from Guid.ToString, so the formats agree. Results for face ids
                                // not in the list are ignored.
                                var faceResult = list.FirstOrDefault(t => t.Face.FaceId == info.FaceId.ToString());
                                if (faceResult != null)
                                {
                                    // A new list replaces whatever Candidates held, and candidates
                                    // keep the service's order and confidence values. A returned
                                    // face with no candidates ends with an empty list, unlike
                                    // faces that were never sent.
                                    faceResult.Candidates = new List<Candidate>();
                                    foreach (FaceApiModel.Candidate c in info.Candidates)
                                    {
                                        faceResult.Candidates.Add(new Candidate()
                                        {
                                            PersonId = c.PersonId.ToString(),
                                            Confidence = c.Confidence
                                        });
                                    }
                                }
                            }
                        }
                    }
                    rslt.Data = list;
                    // Total is the number of detected faces, not the number that were identified.
                    rslt.Total = list.Count;
                    rslt.IsSuccessed = true;
                }
                else
                {
                    rslt.ErrorMessage = SR.GetResource("没有检测到人脸");
                }
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        /// <summary>
        /// 进行人脸识别
        /// </summary>
        /// <param name="img">进行人脸识别的图片，会自动从里面提取出人脸</param>
        /// <param name="groupId">微软人脸识别分组 Id</param>
        /// <param name="confidenceThreshold">相似度阈值，取[0,1]间的浮点数，超过此阈值时认为识别成功，该阈值越高识别越精确。 FAR 和 TAR 的典型工作点是将候选阈值设为 0.5，即在该工作点下，伪阳性率 (FAR) 0.1%，阳性命中率0.98 </param>
        /// <param name="maxNumOfCandidatesReturned">能够返回的候选的 Id 的数量，范围[1,100]，默认值为 5</param>
        /// <returns></returns>
        public WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(Bitmap img, string groupId, float confidenceThreshold = 0.2F, int maxNumOfCandidatesReturned = 5)
        {
            WarpedResult<List<PersonFaceIdentifyResult>> rslt = new WarpedResult<List<PersonFaceIdentifyResult>>();
            try
            {
                // Follows the same two steps as the URL overload, detecting faces from the bitmap
                // before identifying them.
                WarpedResult<List<FaceInfo>> detectResult = this.FaceDetect(groupId, img);
                if (!detectResult.IsSuccessed)
                {
                    rslt.ErrorMessage = detectResult.ErrorMessage;
                    return rslt;
                }
                return this.FaceIdentify(detectResult.Data, groupId, confidenceThreshold, maxNumOfCandidatesReturned);
            }
            catch (Exception exp)
            {
                rslt.ErrorMessage = exp.InnerException != null ? exp.InnerException.ToString() : exp.ToString();
            }
            return rslt;
        }

        #endregion
    }
}
