/*
 * Pairs an upload DataResult with a download DataResult for one sync run, together with the
 * triggering operation, timing, last error and counts of logs waiting to be uploaded. Either side
 * may be null. HasUpload and HasDownload report whether each is present, and the Successed
 * properties check presence first, so they return false instead of dereferencing null.
 */
using System;

namespace SignIn.Framework.DataSynchronizer
{
	/// <summary>
	/// 表示与数据服务器数据同步结果。
	/// </summary>
	public class DataSyncResult
	{
        public DataSyncResult(DataResult uploadResult, DataResult downloadResult)
        {
            UploadResult = uploadResult;
            DownloadResult = downloadResult;
        }

        /// <summary>
        /// Leaves both results null, so HasUpload and HasDownload stay false until the results are
        /// assigned.
        /// </summary>
        public DataSyncResult()
        {

        }

	    public bool HasUpload
	    {
	        get { return UploadResult != null; }
	    }

	    public bool UploadSuccessed
	    {
            get
            {
                // The short-circuit && skips reading UploadResult.IsSuccessed when UploadResult is
                // null.
                return HasUpload && UploadResult.IsSuccessed;
            }
	    }

        public bool HasDownload
	    {
	        get { return DownloadResult != null; }
	    }

        public bool DownloadSuccessed
        {
            get 
            {
                return HasDownload && DownloadResult.IsSuccessed;
            }
        }

        /// <summary>
		/// 数据同步的触发操作
		/// </summary>
		public string FromOperation { get; set; }

		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime StartTime { get; set; }

		/// <summary>
		/// 结束时间
		/// </summary>
		public DateTime EndTime { get; set; }

		/// <summary>
		/// 最后一次发生的错误
		/// </summary>
		public Exception LastError { get; set; }

		/// <summary>
		/// 要上传的嘉宾信息修改日志数量
		/// </summary>
		public long NeedUploadJoinModifyLogCount { get; set; }

		/// <summary>
		/// 要上传的扫描日志数量
		/// </summary>
		public long NeedUploadScanLogCount { get; set; }

		/// <summary>
		/// 要上传的打印日志数量
		/// </summary>
		public long NeedUploadPrintLogCount { get; set; }

		/// <summary>
		/// 要上传的离线支付日志数量
		/// </summary>
		public long NeedUploadOfflinePayLogCount { get; set; }

	    /// <summary>
	    /// 上传相关的结果
	    /// </summary>
	    public DataResult UploadResult { get; set; }

	    /// <summary>
	    /// 下载相关的结果
	    /// </summary>
	    public DataResult DownloadResult { get; set; }
	}
}
