using System;

namespace SignIn.Presenters.Network
{
    /// <summary>
    /// One timed diagnostic step; IsSuccessed is true only when Result is Ok.
    /// </summary>
    public class NetworkDiagnosticReportItem
    {
        /// <summary>
        /// 诊断类别
        /// </summary>
        public DiagnosticType DiagnosticType { get; set; }

        /// <summary>
        /// 诊断结果
        /// </summary>
        public DiagnosticResult Result { get; set; }

        /// <summary>
        /// 诊断结果
        /// </summary>
        public bool IsSuccessed { get { return Result == DiagnosticResult.Ok; } }

        /// <summary>
        /// 诊断信息
        /// </summary>
        public string DiagnosticMessage { get; set; }

        /// <summary>
        /// 开始诊断时间
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 结束诊断时间
        /// </summary>
        public DateTime EndTime { get; set; }
        
    }
}
