/*
 * Reports progress of face image uploads: the join just handled, plus counts for successful, total
 * and waiting uploads.
 */
using SignIn.Entity;
using System;

namespace SignIn.Framework.EventArgs
{
    public class FaceImageUploadStateChangedEventArgs : System.EventArgs
    {
        public FaceImageUploadStateChangedEventArgs(CLEventUserJoin join, int successCount, int allCount, int waitCount)
        {
            // Only the join is null-checked. The three counts are taken as given, and nothing
            // enforces that SuccessCount or WaitCount stay within AllCount.
            Join = join ?? throw new ArgumentNullException("join");
            SuccessCount = successCount;
            AllCount = allCount;
            WaitCount = waitCount;
        }

        public CLEventUserJoin Join { get; private set; }

        /// <summary>
        /// 已完成数
        /// </summary>
        public int SuccessCount { get; private set; }

        /// <summary>
        /// 总个数
        /// </summary>
        public int AllCount { get; private set; }

        /// <summary>
        /// 等待上传人脸个数
        /// </summary>
        public int WaitCount { get; private set; }
    }
}
