/*
 * Data holders for a network diagnostic run: one report with start and end times and four check
 * slots. Each slot holds an item recording a check's type, result, message and timing.
 */
using System;

namespace SignIn.Framework.Network
{
    public class NetworkDiagnosticReport
    {
        public NetworkDiagnosticReport()
        {            
        }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public NetworkDiagnosticReportItem LocalConnectionReport { get; set; }

        public NetworkDiagnosticReportItem DnsStatusReport { get; set; }

        public NetworkDiagnosticReportItem ApiConnectionReport { get; set; }

        public NetworkDiagnosticReportItem ApiServiceReport { get; set; }
    }

    public class NetworkDiagnosticReportItem
    {
        public DiagnosticType DiagnosticType { get; set; }

        public DiagnosticResult Result { get; set; }

        public string DiagnosticMessage { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// True only for DiagnosticResult.Ok; any other result counts as failed.
        /// </summary>
        public bool IsSuccessed
        {
            get { return Result == DiagnosticResult.Ok; }
        }
    }
}
