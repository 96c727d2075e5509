using System;

namespace SignIn.Entity.Import
{
    /// <summary>
    /// 应用程序端调用参会人列表，异步上传文件时，上传任务过程中，应用程序会轮询web过端口去得到异步上传的进度和结果
    /// </summary>
    public class AsyncImportStateResult
    {
        /// <summary>
        /// Excel导入异步操作结果
        /// </summary>
        public AsyncImportStateResult()
        {
        }

        /// <summary>
        /// 活动Id
        /// </summary>
        public long EventId { get; set; }

        /// <summary>
        /// 导入日志Id
        /// </summary>
        public long LogId { get; set; }

        /// <summary>
        /// 日志Uuid
        /// </summary>
        public string LogGuid { get; set; }

        /// <summary>
        /// 上传状态
        /// </summary>
        public ImportState State { get; set; }

        /// <summary>
        /// 可导入的条数
        /// </summary>
        public int CanImportRowCount { get; set; }

        /// <summary>
        /// 已上传导入成功的条数
        /// </summary>
        public int SuccessRowCount { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 是否是因为同一活动又开始了新的导入任务而导致的本次任务被取消
        /// </summary>
        public bool IsCancelledByOtherImportTask { get; set; }

        /// <summary>
        /// 导入参会人的方式
        /// </summary>
        public ImportSaveChangeType SaveChangeType { get; set; }

        /// <summary>
        /// 本次任务本轮查询是处于的开始时间
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// 本次任务本轮查询处于的结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }
    }
}
