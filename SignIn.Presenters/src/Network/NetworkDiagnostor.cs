/*
 * Runs a network diagnosis and keeps the result as a report. So far only the local connection
 * check is performed, so the DNS and API items of the report stay null.
 */
using System;
using SignIn.Framework.Helper;

namespace SignIn.Presenters.Network
{
    public class NetworkDiagnostor
    {
        /// <summary>
        /// Stays null until StartNetworkDiagnosticate runs, so GetReport returns null before then.
        /// Each new run replaces the previous report.
        /// </summary>
        private NetworkDiagnosticReport _defaultReport = null;

        public void StartNetworkDiagnosticate()
        {
            _defaultReport = new NetworkDiagnosticReport();
            
            //本地连接状态时间测试
            CheckNetworkStatus();
        }

        public NetworkDiagnosticReport GetReport()
        {
            return _defaultReport;
        }

        /// <summary>
        /// Times the NetworkHelper connectivity call and stores the outcome, message and timings as
        /// the report's local connection item. This requires _defaultReport to have been created
        /// already.
        /// </summary>
        bool CheckNetworkStatus()
        {
            var start = DateTime.Now;
            string checkResult;
            var isNetworkConnected = NetworkHelper.IsNetworkConnected(out checkResult);
            var end = DateTime.Now;
            var result = new NetworkDiagnosticReportItem
            {
                StartTime = start,
                EndTime = end,
                DiagnosticType = DiagnosticType.LocalConnection,
                Result = isNetworkConnected ? DiagnosticResult.Ok : DiagnosticResult.Error,
                DiagnosticMessage = checkResult
            };
            _defaultReport.LocalConnectionReport = result;
            return isNetworkConnected;
        }
    }
}
