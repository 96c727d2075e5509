/*
 * Wraps the local face service's HTTP endpoints. Methods that take an image save the bitmap as PNG
 * into a memory stream and send the bytes, with the other arguments, as an anonymous object
 * through LocalFaceServiceHttpHelper.PostRequest. That call uses its default JavaScriptSerializer
 * path, and the reply is read with DataContractDeserialize. The remaining methods send a GET whose
 * query string is built directly into the partial URL, with the ids inserted as given and not
 * escaped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using Velraren.SignIn.LocalFaceEngine.Models;
using System.Net.Http;
using System.Drawing.Imaging;

namespace Velraren.SignIn.LocalFaceEngine
{
    public static class LocalFaceServiceProxy
    {
        #region Persons

        /// <summary>
        /// 创建用户并保存
        /// 相同groupId和faceId的用户只能创建一个，不允许同时拥有多个人脸
        /// </summary>
        /// <param name="groupId">群组ID</param>
        /// <param name="personId">个人ID</param>
        /// <param name="name">姓名</param>
        /// <param name="bitmap">Bitmap库创建的图像对象</param>
        /// <param name="personTag">用户自定义字符串</param>
        /// <returns></returns>
        public static WarpedResult<Person> CreatePerson(string groupId, string personId, string name, Bitmap bitmap, string personTag = "")
        {
            using (var ms = new MemoryStream())
            {
                // PNG is lossless, so the service receives the exact pixels of the bitmap.
                bitmap.Save(ms, ImageFormat.Png);
                var buffer = ms.ToArray();
                // JavaScriptSerializer writes the byte[] as a JSON list of numbers, using up to
                // four characters per byte ("255,"). Under the 102,400,000-character limit, that
                // allows a PNG of about 25,600,000 bytes.
                var dataobj = new { groupId = groupId, personId = personId, name = name, personTag = personTag, imgData = buffer };
                // The request runs inside the using block, so the stream is disposed only after
                // the reply has been read.
                return LocalFaceServiceHttpHelper.PostRequest<WarpedResult<Person>>("/person/create", dataobj);
            }
        }

        /// <summary>
        /// 删除个人
        /// </summary>
        /// <param name="personId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static ActionResult DeletePerson(string groupId, string personId)
        {

            // No pairs are passed, so the helper adds no "?" of its own and uses the form content
            // type. The query comes entirely from this string, and the leading "/" is trimmed when
            // it is joined to the base URI.
            return LocalFaceServiceHttpHelper.GetRequest<ActionResult>($"/person/delete?groupId={groupId}&personId={personId}");
        }

        /// <summary>
        /// 删除个人对应的人脸
        /// </summary>
        /// <param name="personId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static ActionResult DeletePersonFace(string groupId, string personId, string persistedFaceId)
        {
            // An empty persistedFaceId is still sent, as "faceId=" with no value.
            return LocalFaceServiceHttpHelper.GetRequest<ActionResult>($"/person/deleteface?groupId={groupId}&personId={personId}&faceId={persistedFaceId}");
        }

        #endregion

        #region Face

        /// <summary>
        /// 人脸检测
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static WarpedResult<List<Face>> FaceDetect(Bitmap bitmap)
        {
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                var buffer = ms.ToArray();
                // Only the image is sent. The reply lists the detected faces inside WarpedResult.
                var dataobj = new { imgData = buffer };
                return LocalFaceServiceHttpHelper.PostRequest<WarpedResult<List<Face>>>("/facedetect", dataobj);
            }
        }

        #endregion

        #region Face Identify

        /// <summary>
        /// 从本地进行1：N人脸识别
        /// </summary>
        /// <param name="img"></param>
        /// <param name="groupId"></param>
        /// <returns>返回结果含有匹配的人员检测结果</returns>
        public static WarpedResult<List<FaceIdentifyResult>> FaceIdentify(Bitmap img, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                var buffer = ms.ToArray();
                // The anonymous property names become the JSON keys unchanged. The defaults of 0.2
                // and 5 are sent whenever the caller omits them.
                var dataobj = new { imgData = buffer, groupId = groupId, confidenceThreshold = confidenceThreshold, maxNumOfCandidatesReturned = maxNumOfCandidatesReturned };
                return LocalFaceServiceHttpHelper.PostRequest<WarpedResult<List<FaceIdentifyResult>>>("/faceidentify", dataobj);
            }
        }

        /// <summary>
        /// 从本地使用BASE64检员照片进行1：N人脸识别
        /// </summary>
        /// <param name="img"></param>
        /// <param name="groupId"></param>
        /// <returns>返回结果含有匹配的人员检测结果</returns>
        public static WarpedResult<List<FaceIdentifyResult>> FaceIdentifyBase64Image(Bitmap img, string groupId, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                // Base64 encodes 3 bytes as 4 characters, for example 3,000 bytes become 4,000
                // characters. A number list can take up to 12,000 characters for the same data.
                var base64String = Convert.ToBase64String(ms.ToArray());
                var dataobj = new { base64Image = base64String, groupId = groupId, confidenceThreshold = confidenceThreshold, maxNumOfCandidatesReturned = maxNumOfCandidatesReturned };
                return LocalFaceServiceHttpHelper.PostRequest<WarpedResult<List<FaceIdentifyResult>>>("/faceidentifybase64", dataobj);
            }
        }
        #endregion

        #region Person Face
        public static WarpedResult<Person> GetPerson(string groupId, string personId)
        {
            // A missing person is reported only through the WarpedResult the service returns. This
            // method adds no check of its own.
            return LocalFaceServiceHttpHelper.GetRequest<WarpedResult<Person>>($"/person/get?groupId={groupId}&personId={personId}");
        }

        /// <summary>
        /// Sends only the name and tag fields; the face image is not changed.
        /// </summary>
        public static ActionResult UpdatePerson(string groupId, string personId, string name, string personTag)
        {
            var dataobj = new { groupId = groupId, personId = personId, name = name, personTag = personTag };
            // The reply is read as WarpedResult<Person> and returned as an ActionResult.
            return LocalFaceServiceHttpHelper.PostRequest<WarpedResult<Person>>("/person/update", dataobj);
        }

        /// <summary>
        /// 刷新个人人脸缓存
        /// 不需要指定特定的PersistedFaceId，刷新后的PersonFace是Group下最后一个创建的
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="personId"></param>
        /// <returns></returns>
        public static ActionResult RefreshPersonFace(string groupId, string personId)
        {
            // The refresh is triggered by a plain GET that carries only the two ids.
            return LocalFaceServiceHttpHelper.GetRequest<ActionResult>($"/person/refreshface?groupId={groupId}&personId={personId}");
        }

        #endregion
    }
}
