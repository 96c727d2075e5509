/*
 * Picks matches out of per-face identification results, where a face counts as a match when its
 * highest candidate confidence reaches the threshold.
 */
using SignIn.FaceIdentify.Model;
using SignIn.FaceIdentify.Model.Results;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SignIn.FaceIdentify.Extensions
{
    /// <summary>
    /// 多个人脸搜索识别结果相关扩展方法
    /// </summary>
    public static class PersonFaceIdentifyResultsExtensions
    {
        /// <summary>
        /// Returns null for null or empty input, or when no face passes. Passing faces are grouped
        /// by their top confidence and the highest group wins. For example, with threshold 0.8,
        /// faces A at 0.9, B at 0.9 and C at 0.7 leave the group {A, B}.
        /// </summary>
        public static PersonFaceIdentifyResult GetBestMatchIdentifyResult(this IList<PersonFaceIdentifyResult> results, float confidenceThreshold)
        {
            if (results == null || results.Count <= 0)
            {
                return null;
            }

            var group = results.Where(t => t.Candidates != null && t.Candidates.Any() && t.Candidates.Max(x => x.Confidence) >= confidenceThreshold)
                .GroupBy(t => t.Candidates.Max(x => x.Confidence))
                .OrderByDescending(t => t.Key)
                .ToList().FirstOrDefault();

            if (group != null)
            {
                // Ties are broken by the largest face rectangle, but only when every face in the
                // group has one; otherwise the first face in the group is taken.
                if (group.All(t => t.Face != null && t.Face.FaceRectangle != null))
                {
                    return group.OrderByDescending(t => t.Face.FaceRectangle.Area).FirstOrDefault();
                }
                else
                {
                    return group.FirstOrDefault();
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null for null or empty input, and otherwise a possibly empty list of passing
        /// faces ordered by best confidence, highest first.
        /// </summary>
        public static List<PersonFaceIdentifyResult> GetMatchIdenifyResults(this IList<PersonFaceIdentifyResult> results, float confidenceThreshold)
        {
            if (results == null || results.Count <= 0)
            {
                return null;
            }

            return results.Where(t => t.Candidates != null && t.Candidates.Any() && t.Candidates.Max(x => x.Confidence) >= confidenceThreshold)
                .OrderByDescending(t => t.Candidates.Max(x => x.Confidence))
                .ToList();
        }
    }
}
