/*
 * Carries one identification outcome to FaceIdentityCompleted handlers: the stripped base64 image,
 * the decoded bitmap (which may be null if decoding failed), the result and a continuous failure
 * count.
 */
using System;

namespace SignIn.FaceIdentify.Engines
{
    public class FaceIdentifyCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// continuousFailedCount defaults to 0 when omitted, and every value is fixed at
        /// construction through private setters.
        /// </summary>
        public FaceIdentifyCompletedEventArgs(string base64ImageData, System.Drawing.Bitmap image,FaceIdentifyResult result, int continuousFailedCount = 0)
        {
            this.Base64ImageData = base64ImageData;
            this.Image = image;
            this.IdentifyResult = result;
            this.ContinuousFailedCount = continuousFailedCount;
        }

        /// <summary>
        /// (当存在多个人脸时，取最大的人脸进行识别)
        /// base64数据格式的图像数据
        /// 去掉data:image/png;base64, 前缀
        /// </summary>
        public string Base64ImageData { get; private set; }

        /// <summary>
        /// 识别到的图像数据
        /// </summary>
        public System.Drawing.Bitmap Image { get; private set; }

        /// <summary>
        /// 人脸识别结果
        /// (当存在多个人脸时，取最大的人脸)
        /// </summary>
        public FaceIdentifyResult IdentifyResult { get; private set; }

        /// <summary>
        /// 连续失败次数
        /// 当超过最大失败次数时，状态栏和主页面要显示图像匹配失败的警告
        /// </summary>
        public int ContinuousFailedCount { get; private set; }
    }
}
