/*
 * Runs one-to-one face identification with image compression on, and keeps a running count of
 * failed attempts. After each result it resets or adds to that count, then raises the completion
 * event with the count.
 */
using SignIn.FaceIdentify.Model.Results;
using SignIn.Framework.Constants;
using System.Drawing;
using System.Drawing.Imaging;

namespace SignIn.FaceIdentify.Engines
{
    /// <summary>
    /// 1:1人脸识别引擎
    /// </summary>
    public class SinglePersonFaceIdentifyEngine:DefaultPersonFaceIdentifyEngine
    {
        public SinglePersonFaceIdentifyEngine(string groupId, float acceptableCandidate)
            : base(groupId, acceptableCandidate)
        {
            // Every instance compresses images before identification.
            AutoCompressImage = true;
        }

        protected override void IdentifyCompletedProcess(string base64ImageData, Bitmap bitmap,FaceIdentifyResult result)
        {
            // Any success clears the failure count. Every other result type stores the image and
            // result, so the count grows over consecutive failures until a success.
            if (result.ResultType == FaceIdentifyResultType.Success)
            {
                FaceIdentityFailedMonitor.Reset();
            }
            else
            {
                FaceIdentityFailedMonitor.RecordFailedCompareResult(base64ImageData,result);
            }
            // The count is read after the monitor is updated, so it includes this attempt: a third
            // straight failure reports 3.
            OnFaceIdentityCompleted(new FaceIdentifyCompletedEventArgs(base64ImageData, bitmap, result, FaceIdentityFailedMonitor.GetFailedCount()));
        }
    }
}
