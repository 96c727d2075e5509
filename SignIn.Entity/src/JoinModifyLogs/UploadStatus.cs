namespace SignIn.Entity.JoinModifyLogs
{
    /// <summary>
    /// 会议报名修改日志
    /// </summary>
    public enum UploadStatus
    {
        /// <summary>
        /// 等待同步
        /// </summary>
        WaitUpload =0,
        /// <summary>
        /// 同步中
        /// </summary>
        Uploading = 1,
        /// <summary>
        /// 同步成功
        /// </summary>
        UploadSuccessed = 2,
        /// <summary>
        /// 同步失败
        /// </summary>
        UploadFailed = 3,
        /// <summary>
        /// 无需同步
        /// </summary>
        Unwanted = 4,
        // Names the other parts use for these values.
        Waited = WaitUpload,
        Processing = Uploading,
        Uploaded = UploadSuccessed,
        Failed = UploadFailed,
        NeedNot = Unwanted,
        NeedReUpdaload = UploadFailed,
    }
}
