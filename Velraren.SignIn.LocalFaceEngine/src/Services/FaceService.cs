/*
 * Exposes the face operations as a WCF service. Each operation checks its arguments, gets the
 * local face engine, calls it, and wraps the outcome in ActionResult or WarpedResult instead of
 * letting exceptions escape. Image bytes are decoded into a Bitmap inside nested using blocks, so
 * the stream and the bitmap are released right after the engine call. Instances are made per call
 * while concurrency is Multiple, so any state shared between calls lives in the engine from
 * LocalFaceEngineVisitor, not in this class. Failures are logged in full and only their message is
 * copied into ErrorMessage.
 */
using Velraren.SignIn.LocalFaceEngine.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;

namespace Velraren.SignIn.LocalFaceEngine.Services
{
    /// <summary>
    /// 人脸核心服务
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall,
        ConcurrencyMode = ConcurrencyMode.Multiple,
        AddressFilterMode = AddressFilterMode.Any, Namespace = "http://faceservice.example/faceservice/")]
    public class FaceService : IFaceService
    {
        /// <summary>
        /// The engine is fetched for each operation; with PerCall instancing this class keeps no
        /// engine field of its own.
        /// </summary>
        private ILocalFaceEngine GetFaceEngine()
        {
            return LocalFaceEngineVisitor.GetLocalFaceEngine();
        }

        /// <summary>
        /// 创建人员
        /// </summary>
        /// <param name="groupId">分组编号</param>
        /// <param name="personId">用户自定义人员编号</param>
        /// <param name="name">姓名</param>
        /// <param name="imgData">包含单个人脸的图片数据</param>
        /// <param name="personTag">人员标识。通过Json对象标识人员 </param>
        public WarpedResult<Person> CreatePerson(string groupId, string personId, string name, byte[] imgData, string personTag = "")
        {
            // Starts as failed, so the early returns below report failure without setting the flag
            // again.
            var result = new WarpedResult<Person>()
            {
                IsSuccessed = false
            };

            // Validation failures return before the engine is touched and are not logged.
            if (string.IsNullOrWhiteSpace(groupId))
            {
                result.ErrorMessage = "分组Id不能为空！";

                return result;
            }

            if (string.IsNullOrWhiteSpace(personId))
            {
                result.ErrorMessage = "人员Id不能为空！";

                return result;
            }

            // imgData is not checked up front here as it is in FaceDetect. Null or undecodable
            // bytes make the MemoryStream or Bitmap constructor throw, and the catch below turns
            // that into an error result.
            try
            {
                var engine = GetFaceEngine();

                using (MemoryStream ms = new MemoryStream(imgData))
                {
                    using (Bitmap bitmap = new Bitmap(ms))
                    {
                        // The engine call has to finish while the bitmap is alive, because leaving
                        // the using blocks disposes it.
                        result.Data = engine.CreatePerson(groupId, personId, name, bitmap, personTag);
                    }
                }

                // Reached only when nothing above threw, so Data and a true IsSuccessed are always
                // set together.
                result.IsSuccessed = true;

            }
            catch (Exception ex)
            {
                // The full exception goes to the log, while the caller gets only its Message.
                Logger.Error(ex);

                result.IsSuccessed = false;
                result.ErrorMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 删除人员
        /// </summary>
        /// <param name="personId">用户自定义人员编号</param>
        /// <returns>错误原因</returns>
        public ActionResult DeletePerson(string groupId, string personId)
        {
            var result = new ActionResult()
            {
                IsSuccessed = false
            };

            if (string.IsNullOrWhiteSpace(groupId))
            {
                result.ErrorMessage = "分组Id不能为空！";

                return result;
            }

            if (string.IsNullOrWhiteSpace(personId))
            {
                result.ErrorMessage = "人员Id不能为空！";

                return result;
            }

            try
            {
                var engine = GetFaceEngine();

                // Success is reported whenever the engine returns without throwing. This method
                // does not tell apart whether the person existed.
                engine.DeletePerson(groupId, personId);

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
        /// 删除人员指整张人脸
        /// </summary>
        /// <param name="personId">用户自定义人员编号</param>
        /// <param name="faceId">人脸ImageId</param>
        /// <returns>错误原因</returns>
        public ActionResult DeletePersonFace(string groupId, string personId, string faceId)
        {
            var result = new ActionResult()
            {
                IsSuccessed = false
            };

            if (string.IsNullOrWhiteSpace(groupId))
            {
                result.ErrorMessage = "分组Id不能为空！";

                return result;
            }

            if (string.IsNullOrWhiteSpace(personId))
            {
                result.ErrorMessage = "人员Id不能为空！";

                return result;
            }

            // All three ids must be non-blank before the engine is asked to remove the face.
            if (string.IsNullOrWhiteSpace(faceId))
            {
                result.ErrorMessage = "人脸Id不能为空！";

                return result;
            }

            try
            {
                var engine = GetFaceEngine();

                engine.DeletePersonFace(groupId, personId, faceId);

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
        /// 图片人脸检测
        /// </summary>
        /// <param name="imgData">图片数据</param>
        public WarpedResult<List<Face>> FaceDetect(byte[] imgData)
        {
            var result = new WarpedResult<List<Face>>()
            {
                IsSuccessed = false
            };

            // Null and zero-length input are both rejected here, so an empty array never reaches
            // the MemoryStream.
            if (imgData == null || imgData.Length == 0)
            {
                result.ErrorMessage = "图片数据不能为空！";

                return result;
            }

            try
            {
                var engine = GetFaceEngine();

                using (MemoryStream ms = new MemoryStream(imgData))
                {
                    using (Bitmap bitmap = new Bitmap(ms))
                    {
                        // An image without faces still counts as success and carries whatever list
                        // the engine returns.
                        result.Data = engine.FaceDetect(bitmap);
                    }
                }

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
        /// 图片人脸辨识
        /// </summary>
        /// <param name="imgData">图片数据</param>
        /// <param name="groupId">分组编号</param>
        /// <param name="confidenceThreshold">置信值</param>
        /// <param name="maxNumOfCandidatesReturned">返回辨识人员的数量上限</param>
        public WarpedResult<List<FaceIdentifyResult>> FaceIdentify(byte[] imgData, string groupId, float confidenceThreshold = 0.2F, int maxNumOfCandidatesReturned = 5)
        {
            var result = new WarpedResult<List<FaceIdentifyResult>>()
            {
                IsSuccessed = false
            };

            if (imgData == null || imgData.Length == 0)
            {
                result.ErrorMessage = "图片数据不能为空！";

                return result;
            }

            if (string.IsNullOrWhiteSpace(groupId))
            {
                result.ErrorMessage = "分组Id不能为空！";

                return result;
            }

            // A non-positive threshold falls back to 0.2; for example, 0 or -1 becomes 0.2. Values
            // above 1 pass through unchanged.
            if (confidenceThreshold <= 0f)
            {
                confidenceThreshold = 0.2f;
            }

            // Likewise, a count of 0 or any negative count becomes 5.
            if (maxNumOfCandidatesReturned <= 0)
            {
                maxNumOfCandidatesReturned = 5;
            }

            try
            {
                var engine = GetFaceEngine();

                using (MemoryStream ms = new MemoryStream(imgData))
                {
                    using (Bitmap bitmap = new Bitmap(ms))
                    {
                        // The engine gives back a list of identify results for the faces it finds
                        // in this image.
                        result.Data = engine.FaceIdentify(bitmap, groupId, confidenceThreshold, maxNumOfCandidatesReturned);
                    }
                }

                result.IsSuccessed = true;
            }
            catch (AggregateException aex)
            {
                Logger.Error(aex);
                result.ErrorMessage = aex.InnerException.Message;
                result.IsSuccessed = false;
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
        /// 图片人脸辨识
        /// </summary>
        /// <param name="base64Image">图片Base64字符串</param>
        /// <param name="groupId">分组编号</param>
        /// <param name="confidenceThreshold">置信值</param>
        /// <param name="maxNumOfCandidatesReturned">返回辨识人员的数量上限</param>
        public WarpedResult<List<FaceIdentifyResult>> FaceIdentify(string base64Image, string groupId, float confidenceThreshold = 0.2F, int maxNumOfCandidatesReturned = 5)
        {
            // Same flow as the byte-array overload, except that the image arrives as Base64 text.
            var result = new WarpedResult<List<FaceIdentifyResult>>()
            {
                IsSuccessed = false
            };

            if (string.IsNullOrWhiteSpace(base64Image))
            {
                result.ErrorMessage = "图片数据不能为空！";

                return result;
            }

            if (string.IsNullOrWhiteSpace(groupId))
            {
                result.ErrorMessage = "分组Id不能为空！";

                return result;
            }

            if (confidenceThreshold <= 0f)
            {
                confidenceThreshold = 0.2f;
            }

            if (maxNumOfCandidatesReturned <= 0)
            {
                maxNumOfCandidatesReturned = 5;
            }

            try
            {
                // Decoding is done inside the try, so malformed Base64 becomes a FormatException
                // reported through ErrorMessage rather than leaving the operation.
                var bt = Convert.FromBase64String(base64Image);

                var engine = GetFaceEngine();

                using (MemoryStream ms = new MemoryStream(bt))
                {
                    using (Bitmap bitmap = new Bitmap(ms))
                    {
                        result.Data = engine.FaceIdentify(bitmap, groupId, confidenceThreshold, maxNumOfCandidatesReturned);
                    }
                }

                result.IsSuccessed = true;
            }
            catch (AggregateException aex)
            {
                Logger.Error(aex);
                result.ErrorMessage = aex.InnerException.Message;
                result.IsSuccessed = false;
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
        /// 图片人脸辨识
        /// </summary>
        /// <param name="featureBase64">人脸特征码的Base64字符串，适合网页格式</param>
        /// <param name="groupId">分组编号</param>
        /// <param name="confidenceThreshold">置信值</param>
        /// <param name="maxNumOfCandidatesReturned">返回辨识人员的数量上限</param>
        public WarpedResult<FaceIdentifyResult> FaceFeatureIdentify(string featureBase64, string groupId, float confidenceThreshold = 0.2F, int maxNumOfCandidatesReturned = 5)
        {
            // Identifies from an already extracted feature string, so no image is decoded and the
            // payload is a single FaceIdentifyResult rather than a list.
            var result = new WarpedResult<FaceIdentifyResult>
            {
                IsSuccessed = false
            };

            if (string.IsNullOrWhiteSpace(featureBase64))
            {
                result.ErrorMessage = "特征码不能为空！";

                return result;
            }

            if (string.IsNullOrWhiteSpace(groupId))
            {
                result.ErrorMessage = "分组Id不能为空！";

                return result;
            }

            if (confidenceThreshold <= 0f)
            {
                confidenceThreshold = 0.2f;
            }

            if (maxNumOfCandidatesReturned <= 0)
            {
                maxNumOfCandidatesReturned = 5;
            }

            try
            {
                var engine = GetFaceEngine();

                // The Base64 feature is passed through unchanged; decoding and matching are left
                // to the engine.
                result.Data = engine.FaceFeatureIdentify(featureBase64, groupId, confidenceThreshold, maxNumOfCandidatesReturned);

                result.IsSuccessed = true;
            }
            catch (AggregateException aex)
            {
                Logger.Error(aex);
                result.ErrorMessage = aex.InnerException.Message;
                result.IsSuccessed = false;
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
        /// 获取人员
        /// </summary>
        /// <param name="personId">员工Id</param>
        /// <returns>错误原因</returns>
        public WarpedResult<Person> GetPerson(string groupId, string personId)
        {
            var result = new WarpedResult<Person>()
            {
                IsSuccessed = false
            };

            if (string.IsNullOrWhiteSpace(groupId))
            {
                result.ErrorMessage = "分组Id不能为空！";

                return result;
            }

            if (string.IsNullOrWhiteSpace(personId))
            {
                result.ErrorMessage = "人员Id不能为空！";

                return result;
            }

            try
            {
                var engine = GetFaceEngine();

                // There is no not-found check here: whatever the engine returns, including null,
                // goes into Data and the call still reports success.
                result.Data = engine.GetPerson(groupId, personId);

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
        /// 更新人员信息
        /// </summary>
        /// <param name="personId">人员编码</param>
        /// <param name="name">人员姓名</param>
        /// <param name="personTag">人员附加标签信息</param>
        /// <returns></returns>
        public ActionResult UpdatePerson(string groupId, string personId, string name, string personTag)
        {
            var result = new ActionResult()
            {
                IsSuccessed = false
            };

            if (string.IsNullOrWhiteSpace(groupId))
            {
                result.ErrorMessage = "分组Id不能为空！";

                return result;
            }

            if (string.IsNullOrWhiteSpace(personId))
            {
                result.ErrorMessage = "人员Id不能为空！";

                return result;
            }

            try
            {
                var engine = GetFaceEngine();

                // name and personTag are not validated, so blank values are forwarded as they are.
                engine.UpdatePerson(groupId, personId, name, personTag);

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
        /// 刷新人脸FaceId
        /// </summary>
        /// <param name="personId">人员编码</param>
        public ActionResult RefreshPersonFace(string groupId, string personId)
        {
            var result = new ActionResult()
            {
                IsSuccessed = false
            };

            if (string.IsNullOrWhiteSpace(groupId))
            {
                result.ErrorMessage = "分组Id不能为空！";

                return result;
            }

            if (string.IsNullOrWhiteSpace(personId))
            {
                result.ErrorMessage = "人员Id不能为空！";

                return result;
            }

            try
            {
                var engine = GetFaceEngine();

                // The refresh is handed to the engine; in SignInLocalFaceEngine it re-reads the
                // stored person and updates that person's in-memory candidate.
                engine.RefreshPersonFace(groupId, personId);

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

    }
}
