/*
 * Implements the local face engine on top of a person repository and an in-memory
 * FaceFeatureIdentifier. Each write goes to the repository first and then updates that person's
 * candidate in the identifier, so identification reads from memory. On construction, and whenever
 * LocalPersonRepositoryVisitor signals a change, the repository is fetched again and all persons
 * are handed to the identifier. Images become features through a short-lived engine from
 * FeatureEngineFactory, created and disposed on each call. Dispose unhooks the static change event
 * and disposes the identifier.
 */
using Velraren.SignIn.LocalFaceEngine.FeatureEngine;
using Velraren.SignIn.LocalFaceEngine.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Velraren.SignIn.LocalFaceEngine
{
    class SignInLocalFaceEngine : ILocalFaceEngine, IDisposable
    {
        /// <summary>
        /// 数据库访问器
        /// </summary>
        protected ILocalPersonRepository Repository { get; private set; }

        /// <summary>
        /// 人员人脸识别器
        /// </summary>
        private readonly FaceFeatureIdentifier _identifier;
        /// <summary>
        /// 构造器
        /// </summary>
        public SignInLocalFaceEngine()
        {
            // Subscribing to a static event keeps this instance reachable until Dispose removes
            // the handler.
            LocalPersonRepositoryVisitor.RepositoryChanged += LocalPersonRepositoryVisitor_RepositoryChanged;

            // The identifier has to exist before Initialize, which fills it.
            _identifier = new FaceFeatureIdentifier();

            Initialize();
        }

        private void Initialize()
        {
            // The repository reference is read again here, so a replaced repository is picked up
            // before the candidates are loaded.
            Repository = LocalPersonRepositoryVisitor.GetLocalPersonRepository();

            //初始化人脸识别候选库
            var repository = Repository.GetAllPersons();

            // Every stored person is handed to the identifier, so the work grows with the number
            // of persons.
            _identifier.InitializeCandidates(repository);
        }

        /// <summary>
        /// Reloads the repository and the candidates on whatever thread raises the event.
        /// </summary>
        private void LocalPersonRepositoryVisitor_RepositoryChanged(object sender, EventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// 创建一个人员
        /// </summary>
        /// <param name="groupId">分组编号</param>
        /// <param name="personId">用户自定义人员编号</param>
        /// <param name="name">姓名</param>
        /// <param name="bitmap">包含单个人脸的图片或图片</param>
        /// <param name="personTag">人员标识。通过Json对象标识人员 </param>
        public Models.Person CreatePerson(string groupId, string personId, string name, Bitmap bitmap, string personTag = "")
        {
            // An existing person with the same group and person id is rejected before any feature
            // extraction is done.
            var person = GetPerson(groupId, personId);

            if (person != null)
            {
                throw new Exception("人员已存在！");
            }

            var features = GetFaceFeatures(bitmap);

            if (features.Count == 0)
            {
                throw new Exception("图片中不存在人脸");
            }

            // Exactly one face is required; for example, a photo with two faces throws with the
            // count 2 in its message.
            if (features.Count > 1)
            {
                throw new Exception(string.Format("图片包含{0}张人脸", features.Count));
            }

            var person1 = new Person
            {
                GroupId = groupId,
                PersonId = personId,
                Name = name,
                Tag = personTag
            };

            // Face and feature come from the same extracted entry, so the stored rectangle matches
            // the stored feature.
            person1.Face = features[0].Face;
            person1.FaceFeatureBase64String = features[0].FeatureBase64String;

            // The person is saved before the identifier is updated, so a save that throws leaves
            // the candidates untouched.
            Repository.SavePerson(person1);

            _identifier.RefreshCandidate(person1);

            return person1;
        }

        private List<FaceFeature> GetFaceFeatures(Bitmap bitmap)
        {
            // The feature list is produced before the engine is disposed at the end of the using
            // block.
            using (var featureEngine = FeatureEngineFactory.GetFeatureEngine())
            {
                return featureEngine.GetFaceFeatures(bitmap);
            }
        }

        /// <summary>
        /// 删除人员
        /// </summary>
        /// <param name="groupId">分组编码</param>
        /// <param name="personId">人员编码</param>
        public void DeletePerson(string groupId, string personId)
        {
            Repository.DeletePerson(groupId, personId);

            // The person is removed from storage first and then from the in-memory candidates.
            _identifier.RemoveCandidate(groupId, personId);
        }

        /// <summary>
        /// 删除指定人员的人脸（一人只存在一张脸）
        /// </summary>
        /// <param name="groupId">分组编码</param>
        /// <param name="personId">人员编码</param>
        /// <param name="faceId">人脸编码</param>
        public void DeletePersonFace(string groupId, string personId, string faceId)
        {
            // faceId is not used; the whole person is deleted, exactly as in DeletePerson.
            DeletePerson(groupId, personId);
        }

        /// <summary>
        /// 图片人脸检测
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public List<Face> FaceDetect(Bitmap bitmap)
        {
            // The initial empty list is replaced by the engine's result.
            var result = new List<Face>();

            using (var featureEngine = FeatureEngineFactory.GetFeatureEngine())
            {
                result = featureEngine.DetectFace(bitmap);
            }

            return result;
        }

        /// <summary>
        /// 图片人脸辨识
        /// </summary>
        /// <param name="img">图片</param>
        /// <param name="confidenceThreshold">置信值</param>
        /// <param name="maxNumOfCandidatesReturned">返回辨识人员的数量上限</param>
        /// <returns></returns>
        public List<FaceIdentifyResult> FaceIdentify(Bitmap img, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            var result = new List<FaceIdentifyResult>();

            var features = GetFaceFeatures(img);

            // Each detected face is identified on its own, so the result has one entry per
            // extracted feature, and an image with no faces gives an empty list.
            foreach (var feature in features)
            {
                var identifyResult = _identifier.IdentifyFace(groupId, feature, confidenceThreshold, maxNumOfCandidatesReturned);

                result.Add(identifyResult);
            }

            return result;
        }

        /// <summary>
        /// 图片人脸辨识(人脸特征码的辨识)
        /// </summary>
        /// <param name="featureBase64">人脸特征码字符串Base64</param>
        /// <param name="confidenceThreshold">置信值</param>
        /// <param name="maxNumOfCandidatesReturned">返回辨识人员的数量上限</param>
        /// <returns></returns>
        public FaceIdentifyResult FaceFeatureIdentify(string featureBase64, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            // Skips feature extraction and matches the given Base64 feature directly against the
            // group's candidates.
            return _identifier.IdentifyFace(groupId, featureBase64, confidenceThreshold, maxNumOfCandidatesReturned);
        }

        /// <summary>
        /// 获取人员
        /// </summary>
        /// <param name="personId">人员编码</param>
        /// <returns></returns>
        public Person GetPerson(string groupId, string personId)
        {
            return Repository.GetPerson(groupId, personId);
        }

        /// <summary>
        /// 更新人员信息
        /// </summary>
        /// <param name="personId">人员编码</param>
        /// <param name="name">人员姓名</param>
        /// <param name="personTag">人员附加标签信息</param>
        /// <returns></returns>
        public void UpdatePerson(string groupId, string personId, string name, string personTag)
        {
            var person = GetPerson(groupId, personId);
            // A missing person is ignored and no exception is thrown.
            if (person != null)
            {
                person.Name = name;
                person.Tag = personTag;
                Repository.SavePerson(person);

                // Updating the candidate keeps the in-memory copy in line with the saved person
                // without a full reload.
                _identifier.RefreshCandidate(person);
            }
        }

        /// <summary>
        /// 刷新人脸FaceId
        /// </summary>
        /// <param name="personId">人员编码</param>
        public void RefreshPersonFace(string groupId,string personId)
        {
            var person = GetPerson(groupId, personId);

            if (person != null)
            {
                // Pushes the stored person to the identifier again without writing to the
                // repository.
                _identifier.RefreshCandidate(person);
            }
        }

        public void Dispose()
        {
            // Unhooking the static event lets this instance be collected and stops later
            // repository changes from calling Initialize on it.
            LocalPersonRepositoryVisitor.RepositoryChanged -= LocalPersonRepositoryVisitor_RepositoryChanged;

            _identifier.Dispose();
        }
    }
}
