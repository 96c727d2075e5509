using System;

namespace SignIn.Presenters.Network
{
    /// <summary>
    /// Collects the timed results of each diagnostic step; an item stays null until its step has
    /// run.
    /// </summary>
    public class NetworkDiagnosticReport
    {
        public NetworkDiagnosticReport()
        {

        }

        /// <summary>
        /// 开始诊断时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束诊断时间
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 本机网络连接状态报告
        /// </summary>
        public NetworkDiagnosticReportItem LocalConnectionReport { get; set; }

        /// <summary>
        /// DNS解析状态报告
        /// </summary>
        public NetworkDiagnosticReportItem DnsStatusReport { get; set; }

        /// <summary>
        /// API服务器连接状态报告
        /// </summary>
        public NetworkDiagnosticReportItem ApiConnectionReport { get; set; }

        /// <summary>
        /// API服务状态报告
        /// </summary>
        public NetworkDiagnosticReportItem ApiServiceReport { get; set; }

    }
}
