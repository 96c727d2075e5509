/*
 * Static helpers that register an attendee's face with the face API server and remove it again.
 * They return the outcome as a FaceProcessResult and do not change the join. AddJoinFace first
 * deletes the existing person. It then detects faces in the URL built by GetJoinFaceImageUrl and
 * creates a person only when exactly one face is found. CompressFaceImage is a process-wide
 * setting that decides whether that URL asks for a thumbnail.
 */
using SignIn.Common;
using SignIn.Common.Enums;
using static SignIn.Common.Enums.HYEnum;
using SignIn.Entity;
using SignIn.Framework;
using static SignIn.Framework.Builtin;
using SignIn.Framework.Exceptions;
using SignIn.Framework.Extensions;
using SignIn.Framework.Resource;
using SignIn.FaceIdentify;
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using System;
using System.Linq;

namespace SignIn.Presenters.FaceIdentify
{
    public static class JoinFaceProcesser
    {
        /// <summary>
        /// 获取或设置是否压缩人脸图片
        /// </summary>
        public static bool CompressFaceImage { get; set; }

        /// <summary>
        /// 上传图片到Face Api Server并建立参会者对象
        /// </summary>
        /// <param name="join"></param>
        /// <param name="imgPath"></param>
        /// <returns></returns>
        public static FaceProcessResult AddJoinFace(CLEventUserJoin join, string imgPath)
        {
            // Neither path to this result sets its Exception.
            var result = new FaceProcessResult();

            // With face recognition off, nothing is sent to the server and the result reports
            // UnknownError.
            if (!ApplicationFramework.EventFaceAuthorzier.IsEnabledFace())
            {
                result.FaceStatus = FaceStatus.UnknownError;
                result.FailedMessage = "没有开启人脸识别";
                return result;
            }
            // This check runs after the enabled check, so a blank path with face recognition off
            // returns a result instead of throwing.
            if (string.IsNullOrWhiteSpace(imgPath))
                throw new ArgumentNullException(nameof(imgPath));

            // The delete result becomes the base result. Every later branch overwrites its status,
            // message and PersonId, so a failed delete shows only in the log.
            result = DeleteJoinPerson(join);
            var faceImageUrl = GetJoinFaceImageUrl(imgPath);
            // TryDetectJoinFace builds the URL again. With CompressFaceImage on, each build adds a
            // new random rnd value, so detection and creation request different URLs for the same
            // image.
            if (TryDetectJoinFace(join.EventId, imgPath, out string failedMessage))
            {
                var createPersonResult = FaceApiProxy.CreatePerson(join.EventId.ToString(),
                    join.RealName, faceImageUrl,
                    FaceApiProxy.GetPersonId(join.EventId, join.SignInCode));
                if (!createPersonResult.IsSuccessed)
                {
                    result.FailedMessage = createPersonResult.ErrorMessage;
                    result.PersonId = "";
                    result.FaceStatus = FaceStatus.UnknownError;
                }
                else
                {
                    result.PersonId = createPersonResult.Data.PersonId;
                    result.FailedMessage = "";
                    result.FaceStatus = FaceStatus.Enabled;
                }
            }
            else
            {
                result.FailedMessage = failedMessage;
                result.PersonId = "";
                result.FaceStatus = FaceStatus.UnknownError;
            }
            return result;
        }

        /// <summary>
        /// Example: with CompressFaceImage on, the relative path gets
        /// "?iopcmd=thumbnail&amp;type=6&amp;height=H&amp;width=W&amp;rnd=&lt;new Guid&gt;", where
        /// H and W are the default maximum download height and width. The Guid makes every URL
        /// distinct.
        /// </summary>
        private static string GetJoinFaceImageUrl(string imgPath)
        {
            var relative = imgPath.GetRemoteFromPart(Application.ImgServerBaseUri);
            if (CompressFaceImage)
            {
                var height = DefaultValueConstants.DefaultDownEventJoinImageMaxHeight;
                var width = DefaultValueConstants.DefaultDownEventJoinImageMaxWidth;
                relative += $"?iopcmd=thumbnail&type=6&height={height}&width={width}&rnd={Guid.NewGuid()}";
            }
            return relative;
        }

        /// <summary>
        /// Returns true only when exactly one face is detected. Otherwise errMessage holds the
        /// server's error, or a localized message for zero faces or for the number of faces found.
        /// </summary>
        public static bool TryDetectJoinFace(long eid, string imgPath, out string errMessage)
        {
            errMessage = "";
            var faceImageUrl = GetJoinFaceImageUrl(imgPath);
            var detectResult = FaceApiProxy.DetectFaceUrl(eid.ToString(), faceImageUrl);
            if (detectResult.IsSuccessed)
            {
                if (detectResult.Data.Count == 1)
                {
                    return true;
                }
                else if (detectResult.Data.Count < 1)
                {
                    errMessage = SR.GetResource("图片中不存在人脸");
                }
                else if (detectResult.Data.Count > 1)
                {
                    errMessage = string.Format(SR.GetResource("图片包含{0}张人脸"), detectResult.Data.Count);
                }
            }
            else
            {
                errMessage = detectResult.ErrorMessage;
            }
            return false;
        }

        /// <summary>
        /// 删除参会者的人脸识别信息
        /// </summary>
        /// <param name="join"></param>
        /// <returns></returns>
        public static FaceProcessResult DeleteJoinPerson(CLEventUserJoin join)
        {

            if (join == null)
                throw new ArgumentNullException(nameof(join));

            var result = new FaceProcessResult(){PersonId = ""};
            // When no PersonId is stored, the delete uses the id derived from the event id and
            // sign-in code, so a join that never stored an id is still cleaned up. Success gives
            // status None. Failure is logged and returned as UnknownError with the localized
            // message. The result's PersonId is always "".
            var pid = string.IsNullOrWhiteSpace(join.PersonId) ? FaceApiProxy.GetPersonId(join.EventId, join.SignInCode) : join.PersonId;

            //删除已有头像
            var delResult = FaceApiProxy.DelPerson(join.EventId.ToString(), pid);
            if (delResult.IsSuccessed)
            {
                result.FaceStatus = FaceStatus.None;
                result.FailedMessage = "";
            }
            else
            {
                var msg = string.Format(SR.GetResource("删除参会者[{0}]的人脸信息失败，错误：{1}"), join.RealName, delResult.ErrorMessage);
                Logger.Error(new SignInBaseException(msg));
                result.FailedMessage = msg;
                result.FaceStatus = FaceStatus.UnknownError;
            }
            return result;
        }
    }

    /// <summary>
    /// Outcome of a face operation, which callers copy onto a join or an upload task.
    /// </summary>
    public class FaceProcessResult
    {
        public FaceStatus FaceStatus { get; set; }
        public string FailedMessage { get; set; }
        public string PersonId { get; set; }
        public Exception Exception { get; set; }
    }
}
