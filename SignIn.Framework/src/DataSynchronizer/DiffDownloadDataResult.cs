using SignIn.Entity;
using System.Collections.Generic;

namespace SignIn.Framework.DataSynchronizer
{
    /// <summary>
    /// 增量下载的数据结果
    /// </summary>
    public class DiffDownloadDataResult
    {
        /// <summary>
        /// 会议编号
        /// </summary>
        public long EventId { get; set; }

        /// <summary>
        /// 新的嘉宾
        /// </summary>
        public List<CLEventUserJoin> NewJoins { get; set; }

        /// <summary>
        /// 新的扫描日志
        /// </summary>
        public List<CLScanLog> NewScanLogs { get; set; }

        /// <summary>
        /// 新的联系人
        /// </summary>
        public List<CLJoinContact> NewContacts { get; set; }

        /// <summary>
        /// 新的打印卡片日志
        /// </summary>
        public List<PrintCardLog> NewPrintCardLogs { get; set; }
    }
}
