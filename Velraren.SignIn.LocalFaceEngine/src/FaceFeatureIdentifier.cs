/*
 * Holds face-feature candidates in memory, grouped by group id and then by person id, and runs 1:N
 * matching of a probe feature against one group. InitializeCandidates replaces the whole cache in
 * bulk, and RefreshCandidate and RemoveCandidate keep single entries current. IdentifyFace scores
 * every cached person of the group through the feature engine in parallel, keeps scores at or
 * above the threshold, and returns the highest ones. This object owns the feature engine: Dispose
 * disposes it and empties the cache.
 */
using Velraren.SignIn.LocalFaceEngine.FeatureEngine;
using Velraren.SignIn.LocalFaceEngine.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace Velraren.SignIn.LocalFaceEngine
{
    /// <summary>
    /// 内存人脸特征辨识器
    /// </summary>
    sealed class FaceFeatureIdentifier : IDisposable
    {

        #region 构造函数

        /// <summary>
        /// Takes the engine from FeatureEngineFactory; Dispose later disposes that engine together
        /// with this instance.
        /// </summary>
        public FaceFeatureIdentifier()
        {
            this.FeatureEngine = Velraren.SignIn.LocalFaceEngine.FeatureEngine.FeatureEngineFactory.GetFeatureEngine();
        }

        /// <summary>
        /// An injected engine is also disposed by Dispose, so the caller hands over ownership of
        /// it.
        /// </summary>
        public FaceFeatureIdentifier(IFeatureEngine featureEngine)
        {
            if (featureEngine == null)
                throw new ArgumentNullException(nameof(featureEngine));
            this.FeatureEngine = featureEngine;
        }

        #endregion 构造函数

        #region 公共方法

        public IFeatureEngine FeatureEngine { get; private set; }
        public bool IsDisposed { get; private set; }
        /// <summary>
        /// Guards the identify path; after Dispose, IdentifyFace throws ObjectDisposedException.
        /// </summary>
        private void EnsureNotDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(nameof(FaceFeatureIdentifier));
        }

        /// <summary>
        /// 初始化候选人
        /// </summary>
        /// <param name="persons"></param>
        public void InitializeCandidates(List<Person> persons)
        {
            if (persons == null)
                throw new ArgumentNullException(nameof(persons));
            // Clearing first makes this a full replacement: groups absent from persons are
            // dropped, and an empty list leaves the cache empty.
            _candidates.Clear();
            /*初始化 准备缓存候选人，按组缓存*/
            var personGroupList = persons.GroupBy(t => t.GroupId).ToList();
            foreach (var group in personGroupList)
            {
                var cacheGroup = new ConcurrentDictionary<string, Person>();
                foreach (var person in group)
                {
                    // GetOrAdd keeps the first person seen for a PersonId, so a later duplicate in
                    // the same group is ignored.
                    cacheGroup.GetOrAdd(person.PersonId, person);
                }
                // GroupBy yields each GroupId once, so each group gets a single dictionary.
                _candidates.TryAdd(group.Key, cacheGroup);
            }
        }

        /// <summary>
        /// 刷新候选人
        /// </summary>
        /// <param name="person"></param>
        public void RefreshCandidate(Person person)
        {
            if (person == null)
                throw new ArgumentNullException(nameof(person));

            // A person whose group is not cached yet creates that group.
            if (!_candidates.TryGetValue(person.GroupId, out ConcurrentDictionary<string, Person> cacheGroup))
            {
                cacheGroup = new ConcurrentDictionary<string, Person>();
                _candidates.TryAdd(person.GroupId, cacheGroup);
            }
            // An existing entry with the same PersonId is replaced by the new object; otherwise
            // the person is added.
            cacheGroup.AddOrUpdate(person.PersonId, person, (k, v) =>
            {
                return person;
            });
        }

        /// <summary>
        /// 从缓存中移除候选人
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="personId"></param>
        public void RemoveCandidate(string groupId, string personId)
        {
            if (string.IsNullOrWhiteSpace(groupId))
                throw new ArgumentNullException(nameof(groupId));
            if (string.IsNullOrWhiteSpace(personId))
                throw new ArgumentNullException(nameof(personId));

            // An unknown group or person is ignored without error; a group emptied this way stays
            // cached as an empty dictionary.
            if (_candidates.TryGetValue(groupId, out ConcurrentDictionary<string, Person> cacheGroup))
            {
                cacheGroup.TryRemove(personId, out Person outPerson);
            }
        }

        /// <summary>
        /// 人脸识别进行1：N和人脸比对
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="confidenceThreshold"></param>
        /// <returns></returns>
        public FaceIdentifyResult IdentifyFace(string groupId, FaceFeature feature, float confidenceThreshold, int maxNumOfCandidatesReturned = 5)
        {
            // Delegates the match on the Base64 feature, then copies the probe's Face onto the
            // result.
            var faceIdentifyResult = IdentifyFace(groupId, feature.FeatureBase64String, confidenceThreshold, maxNumOfCandidatesReturned);
            faceIdentifyResult.Face = feature.Face;
            return faceIdentifyResult;
        }

        /// <summary>
        /// 人脸识别进行1：N和人脸比对
        /// </summary>
        /// <param name="featureBase64String"></param>
        /// <param name="confidenceThreshold"></param>
        /// <returns></returns>
        public FaceIdentifyResult IdentifyFace(string groupId, string featureBase64String, float confidenceThreshold, int maxNumOfCandidatesReturned = 5)
        {
            EnsureNotDisposed();
            var sw = Stopwatch.StartNew();
            var faceIdentifyResult = new FaceIdentifyResult();
            // If the group is not cached, the new result is returned without candidates or timing
            // being set here.
            if (_candidates.TryGetValue(groupId, out ConcurrentDictionary<string, Person> cache))
            {
                // Each wrapper starts at confidence 0, so the parallel loop writes every score
                // into its own item and shares no collection.
                var features = cache.Values.Select(t => new IdentifyIntermediateCandidate { Person = t, Confidence = 0f }).ToList();
                Parallel.ForEach(features, p =>
                 {
                     var confidence = this.FeatureEngine.CompareBase64FaceFeature(p.Person.FaceFeatureBase64String, featureBase64String);
                     // Only scores that meet the threshold are stored; lower ones stay at 0.
                     if (confidence >= confidenceThreshold)
                     {
                         p.Confidence = confidence;
                     }
                 });
                // Example: with threshold 0.8 and scores 0.95, 0.85, 0.82 and 0.6, a maximum of 5
                // returns the three passing persons in descending order, and a maximum of 2 keeps
                // only 0.95 and 0.85.
                var intermediateCandidates = features.Where(t => t.Confidence >= confidenceThreshold).OrderByDescending(t => t.Confidence).Take(maxNumOfCandidatesReturned);
                // 匹配成功的人脸需要返回候选人
                faceIdentifyResult.Candidates = intermediateCandidates.Select(t => new Candidate { FaceId = t.Person.Face != null ? t.Person.Face.FaceId : "", PersonId = t.Person.PersonId, Confidence = t.Confidence }).ToList();
                // The measured time covers copying the group, scoring and ranking.
                sw.Stop();
                faceIdentifyResult.IdentifyMilliseconds = sw.ElapsedMilliseconds;
            }

            return faceIdentifyResult;
        }

        public void Dispose()
        {
            // A repeated Dispose returns early, so the engine is disposed only once.
            if (IsDisposed)
                return;
            FeatureEngine.Dispose();
            _candidates.Clear();
            IsDisposed = true;
        }
        #endregion 公共方法

        #region 私有属性与方法

        //缓存候选人，外层key是groupId： ConcurrentDictionary<PersonId,Person>
        private readonly ConcurrentDictionary<string, ConcurrentDictionary<string, Person>> _candidates = new ConcurrentDictionary<string, ConcurrentDictionary<string, Person>>();

        /// <summary>
        /// Pairs a cached person with its score during one identify call.
        /// </summary>
        private class IdentifyIntermediateCandidate
        {
            public Person Person { get; set; }
            public float Confidence { get; set; }
        }
        #endregion 私有属性与方法
    }
}
