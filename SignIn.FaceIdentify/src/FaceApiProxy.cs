using System.Collections.Generic;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using SignIn.FaceIdentify.Apis;
using System.Drawing;
using Velraren.SignIn.LocalFaceEngine;

namespace SignIn.FaceIdentify
{
    /// <summary>
    /// 人脸API代理
    /// </summary>
    public static class FaceApiProxy
    {
        /// <summary>
        /// 注册本地人员存储仓储
        /// </summary>
        /// <param name="repository"></param>
        public static void RegistLocalPersonRepository(ILocalPersonRepository repository)
        {
            // The repository is handed straight to LocalFaceEngineVisitor, and this class keeps no
            // reference to it.
            LocalFaceEngineVisitor.RegistRepository(repository);
        }

        /// <summary>
        /// 获取人脸API
        /// </summary>
        /// <returns></returns>
        private static IFaceApi GetFaceApi()
        {
            // The API is fetched from the factory on every call, and this class holds no instance
            // of its own.
            return FaceApiFactory.GetFaceApi();
        }

        #region 人脸检测

        /// <summary>
        /// 人脸检测
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static WarpedResult<List<FaceInfo>> DetectFaceImg(string groupId, Bitmap bitmap)
        {
            return GetFaceApi().FaceDetect(groupId, bitmap);
        }

        /// <summary>
        /// 人脸检测
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static WarpedResult<List<FaceInfo>> DetectFaceUrl(string groupId, string url)
        {
            return GetFaceApi().FaceDetect(groupId, url);
        }
        #endregion

        #region 人脸服务-人员相关

        /// <summary>
        /// 根据PersonId获取报名人信息
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="personId"></param>
        /// <returns></returns>
        public static WarpedResult<Person> GetPerson(string groupId, string personId)
        {
            return GetFaceApi().GetPerson(groupId, personId);
        }

        /// <summary>
        /// 删除报名人员
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="personId"></param>
        /// <returns></returns>
        public static ActionResult DelPerson(string groupId, string personId)
        {
            return GetFaceApi().DeletePerson(groupId, personId);
        }

        /// <summary>
        /// 创建报名人员
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="name"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static WarpedResult<Person> CreatePerson(string groupId, string name, string url, string userData = "")
        {
            var result = GetFaceApi().CreatePerson(groupId, name, url, userData);
            if (!result.IsSuccessed)
            {
                // On failure only the flag and the message are carried over. ErrorCode stays at
                // its default, and timing, Total and Data are dropped, so callers must not branch
                // on ErrorCode here.
                return new WarpedResult<Person>()
                {
                    IsSuccessed = false,
                    ErrorMessage = result.ErrorMessage
                };
            }
            // On success the underlying result is returned as is, keeping its ErrorCode, timing
            // and Data.
            return result;
        }

        #endregion

        #region 人脸识别

        /// <summary>
        /// 人脸识别
        /// </summary>
        /// <param name="groupId">服务组Id</param>
        /// <param name="url">图片路径</param>
        /// <param name="confidenceThreshold">识别可信度最小值</param>
        /// <param name="maxNumOfCandidatesReturned">可信度最高候选人最多返回条数</param>
        /// <returns></returns>
        public static WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(string groupId,
            string url,
            float confidenceThreshold = 0.2f,
            int maxNumOfCandidatesReturned = 5)
        {
            // The underlying API takes the image first and the group second, the reverse of this
            // method's order. Keep that order when editing, since both are strings and a swap
            // still compiles.
            return GetFaceApi().FaceIdentify(url,
                groupId,
                confidenceThreshold,
                maxNumOfCandidatesReturned);
        }

        /// <summary>
        /// 根据图片获取识别结果
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="bitmap"></param>
        /// <param name="confidenceThreshold"></param>
        /// <param name="maxNumOfCandidatesReturned"></param>
        /// <returns></returns>
        public static WarpedResult<List<PersonFaceIdentifyResult>> FaceIdentify(string groupId,
            Bitmap bitmap,
            float confidenceThreshold = 0.2f,
            int maxNumOfCandidatesReturned = 5)
        {
            // Same swapped order as the url overload. The defaults of 0.2 and 5 are passed through
            // unchanged.
            return GetFaceApi().FaceIdentify(bitmap,
                groupId,
                confidenceThreshold,
                maxNumOfCandidatesReturned);
        }
        #endregion

        #region 人脸服务-分组训练相关

        /// <summary>
        /// 训练服务组
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static ActionResult TrainPersonGroup(string groupId)
        {
            return GetFaceApi().Train(groupId);
        }

        /// <summary>
        /// 获取人员服务组的训练状态
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static WarpedResult<GetPersonGroupTrainStatusResult> GetPersonGroupTrainStatus(string groupId)
        {
            return GetFaceApi().GetPersonTrainStatus(groupId);
        }

        /// <summary>
        /// 更新人员面部
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="personId"></param>
        /// <returns></returns>
        public static ActionResult RefreshPersonFace(string groupId, string personId)
        {
            return GetFaceApi().RefreshPersonFace(groupId, personId);
        }
        #endregion

        /// <summary>
        /// 获取签到人的报名人员Id
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="signInCode">用户唯一标识</param>
        /// <returns></returns>
        public static string GetPersonId(long eventId, string signInCode)
        {
            // Builds the id as event, underscore, sign-in code, for example 12 and "A7" give
            // "12_A7". The same pair always yields the same id, so a code is only unique within
            // one event.
            return eventId + "_" + signInCode;
        }
    }
}
