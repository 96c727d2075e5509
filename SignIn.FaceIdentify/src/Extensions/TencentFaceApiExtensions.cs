/*
 * Converts Youtu SDK and Tencent Cloud IAI responses into this library's FaceInfo and
 * PersonFaceIdentifyResult models. Service confidences are on a 0-100 scale, so each threshold is
 * multiplied by 100 for filtering and kept scores are divided by 100. Each face keeps at most
 * maxNumOfCandidatesReturned candidates, highest first.
 */
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using YoutuYun.SDK.Model.Result.Base;
using YoutuYun.SDK.Model.Result.DetectFace;
using YoutuYun.SDK.Model.Result.FaceIdentify;

namespace SignIn.FaceIdentify.Extensions
{
    /// <summary>
    /// 腾讯AI接口相关扩展方法
    /// </summary>
    internal static class TencentFaceApiExtensions
    {
        /// <summary>
        /// Success means a non-null result whose ErrorCode is 0.
        /// </summary>
        public static bool IsSuccessed(this BaseResult result)
        {
            return result != null && result.ErrorCode == 0;
        }

        /// <summary>
        /// Returns empty text for a null result, and otherwise the result's ErrorMsgCn.
        /// </summary>
        public static string GetErrorMessage(this BaseResult result)
        {
            if(result == null)
            {
                return "";
            }

            return result.ErrorMsgCn;
        }

        /// <summary>
        /// Width and height are cast to int, so any fractional part is truncated.
        /// </summary>
        public static List<FaceInfo> GetFaceInfos(this DetectFaceResult result)
        {
            List<FaceInfo> faceInfos = new List<FaceInfo>();
            if (result.Face != null && result.Face.Any())
            {
                foreach (var item in result.Face)
                {
                    var faceInfo = new FaceInfo()
                    {
                        FaceId = item.FaceId,
                        FaceRectangle = new Rectangle()
                        {
                            Top = item.Y,
                            Left = item.X,
                            Width = (int)item.Width,
                            Height = (int)item.Height
                        }
                    };

                    faceInfos.Add(faceInfo);
                }
            }

            return faceInfos;
        }

        /// <summary>
        /// Produces at most one entry, with no Face set and the candidates of the single face
        /// identified. The list is empty when the service returned no candidates, but holds one
        /// entry with empty Candidates when candidates exist and none pass the filter.
        /// </summary>
        public static List<PersonFaceIdentifyResult> GetFaceIdentifyResults(this FaceIdentifyResult result, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            List<PersonFaceIdentifyResult> identifyResults = new List<PersonFaceIdentifyResult>();
            if (result.Candidates != null && result.Candidates.Any())
            {
                // With the default threshold 0.2, candidates below 20 are dropped; a raw
                // confidence of 87 is kept and becomes 0.87.
                List<YoutuYun.SDK.Model.Result.IdentifyItem> candidates = result.Candidates.Where(t => t.Confidence >= confidenceThreshold * 100)
                    .OrderByDescending(t => t.Confidence)
                    .Take(maxNumOfCandidatesReturned)
                    .ToList();
                var identifyResult = new PersonFaceIdentifyResult()
                {
                    Candidates = new List<Candidate>(),
                    IdentifyMilliseconds = result.TimeMs
                };

                foreach (var candidate in candidates)
                {
                    var item = new Candidate()
                    {
                        PersonId = candidate.PersonId,
                        Confidence = candidate.Confidence / 100.0f,
                        FaceId = candidate.FaceId
                    };

                    identifyResult.Candidates.Add(item);
                }

                identifyResults.Add(identifyResult);
            }

            return identifyResults;
        }

        /// <summary>
        /// Produces one entry per detected face, with its rectangle and Id. Every entry gets the
        /// TimeMs of the whole call, not a per-face time.
        /// </summary>
        public static List<PersonFaceIdentifyResult> GetFaceIdentifyResults(this MulitFaceIdentifyResult result, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            List<PersonFaceIdentifyResult> identifyResults = new List<PersonFaceIdentifyResult>();
            
            if (result != null && result.Results != null && result.Results.Any())
            {
                foreach(var r in result.Results)
                {
                    var identifyResult = new PersonFaceIdentifyResult()
                    {
                        Face = new FaceInfo()
                        {
                            FaceRectangle = new Rectangle()
                            {
                                Left = r.FaceRect.X,
                                Top = r.FaceRect.Y,
                                Width = r.FaceRect.Width,
                                Height = r.FaceRect.Height
                            },
                            FaceId = r.Id.ToString()
                        },
                        Candidates = new List<Candidate>(),
                        IdentifyMilliseconds = result.TimeMs
                    };

                    var candidates = r.Candidates.Where(t => t.Confidence >= confidenceThreshold * 100)
                        .OrderByDescending(t => t.Confidence)
                        .Take(maxNumOfCandidatesReturned)
                        .ToList();

                    foreach(var candidate in candidates)
                    {
                        var item = new Candidate()
                        {
                            PersonId = candidate.PersonId,
                            Confidence = candidate.Confidence / 100.0f,     //转换为0-1之间的值
                            FaceId = candidate.FaceId
                        };

                        identifyResult.Candidates.Add(item);
                    }

                    identifyResults.Add(identifyResult);
                }
            }

            return identifyResults;
        }

        /// <summary>
        /// Produces one entry per face. FaceId and IdentifyMilliseconds are fixed placeholders
        /// because these results carry neither value.
        /// </summary>
        public static List<PersonFaceIdentifyResult> GetFaceIdentifyResults(this TencentCloud.Iai.V20180301.Models.Result[] results, float confidenceThreshold = 0.2f, int maxNumOfCandidatesReturned = 5)
        {
            List<PersonFaceIdentifyResult> identifyResults = new List<PersonFaceIdentifyResult>();

            if (results != null && results.Any())
            {
                foreach (var r in results)
                {
                    var identifyResult = new PersonFaceIdentifyResult()
                    {
                        Face = new FaceInfo()
                        {
                            FaceRectangle = new Rectangle()
                            {
                                Left = (int)r.FaceRect.X.Value,
                                Top = (int)r.FaceRect.Y.Value,
                                Width = (int)r.FaceRect.Width.Value,
                                Height = (int)r.FaceRect.Height.Value
                            },
                            FaceId = "0"     //没有FaceId
                        },
                        Candidates = new List<Candidate>(),
                        IdentifyMilliseconds = 0  //没有识别时间
                    };

                    // Score is nullable; a null score compares false against the threshold and is
                    // filtered out, so Score.Value below is only read for non-null scores.
                    var candidates = r.Candidates.Where(t => t.Score >= confidenceThreshold * 100)          //可能为空，空的话没有任何值
                        .OrderByDescending(t => t.Score)
                        .Take(maxNumOfCandidatesReturned)
                        .ToList();

                    foreach (var candidate in candidates)
                    {
                        var item = new Candidate()
                        {
                            PersonId = candidate.PersonId.Split('_')[1],     //腾讯实际上返回的是person_id_xxxx, 与存储时的ID不一致，这里需要进行处理
                            Confidence = candidate.Score.Value / 100.0f,      //转换为0-1之间的值
                            FaceId = candidate.FaceId
                        };

                        identifyResult.Candidates.Add(item);
                    }

                    identifyResults.Add(identifyResult);
                }
            }

            return identifyResults;
        }

        /// <summary>
        /// Maps each IAI face to a rectangle with empty FaceId. The nullable coordinates are read
        /// with .Value and truncated to int, so a missing coordinate throws
        /// InvalidOperationException.
        /// </summary>
        public static List<FaceInfo> GetFaceInfos(this TencentCloud.Iai.V20180301.Models.FaceInfo[] result)
        {
            List<FaceInfo> faceInfos = new List<FaceInfo>();
            if (result != null && result.Any())
            {
                foreach (var item in result)
                {
                    var faceInfo = new FaceInfo()
                    {
                        FaceId = "",
                        FaceRectangle = new Rectangle()
                        {
                            Top = (int)item.Y.Value,
                            Left = (int)item.X.Value,
                            Width = (int)item.Width.Value,
                            Height = (int)item.Height.Value
                        }
                    };

                    faceInfos.Add(faceInfo);
                }
            }

            return faceInfos;
        }
    }
}
