using SignIn.Common.Enums;

namespace SignIn.Entity
{
    /// <summary>
    /// 上传人脸识别的任务类
    /// </summary>
    public class FaceUploadTask : UploadTask
    {
        /// <summary>
        /// 初始化任务类
        /// </summary>
        /// <param name="eid">活动ID</param>
        /// <param name="localFullPath">本地图片的完整路径</param>
        /// <param name="personId">参会人身份ID</param>
        public FaceUploadTask(long eid,  string localFullPath,string personId="") : base(eid,localFullPath)
        {
            // PersonId defaults to an empty string rather than null when the caller leaves it out.
            this.PersonId = personId;
        }

        /// <summary>
        /// 人脸检测状态
        /// </summary>
        public HYEnum.FaceStatus FaceStatus { get; set; }
        /// <summary>
        /// 人脸检测失败原因（FaceStatus==人脸检测失败  时候使用该字段）
        /// </summary>
        public string FaceDetectFailMessage { get; set; }
        /// <summary>
        /// 参会人身份ID
        /// </summary>
        public string PersonId { get; set; }
        
        /// <summary>
        /// 活动参会人【只有在本地数据库上传任务中才会有值】
        /// </summary>
        public CLEventUserJoin Join
        {
            get
            {
                // This returns null unless Tag holds a CLEventUserJoin, so callers must check for
                // null before using Join.
                return Tag as CLEventUserJoin;
            }
        }
    }
}
