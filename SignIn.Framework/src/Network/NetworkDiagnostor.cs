/*
 * Runs network checks into a report kept on the instance. StartNetworkDiagnosticate builds a fresh
 * report and fills its local-connection slot, and GetReport returns whatever the last run
 * produced.
 */
using System;
using SignIn.Framework.Helper;

namespace SignIn.Framework.Network
{
    public class NetworkDiagnostor
    {
        private NetworkDiagnosticReport _defaultReport;

        public void StartNetworkDiagnosticate()
        {
            _defaultReport = new NetworkDiagnosticReport();
            //检测本地网络
            CheckNetworkStatus();
        }

        /// <summary>
        /// Returns null until StartNetworkDiagnosticate has run at least once.
        /// </summary>
        public NetworkDiagnosticReport GetReport()
        {
            return _defaultReport;
        }

        /// <summary>
        /// 检测本地网络
        /// </summary>
        /// <returns>true为检测通过;false为检测未通过</returns>
        private bool CheckNetworkStatus()
        {
            var startTime = DateTime.Now;
            string msg;
            // The text the helper writes to its out parameter becomes the item's message, and the
            // timestamps bracket just this call.
            var result = NetworkHelper.IsNetworkConnected(out msg);
            var endTime = DateTime.Now;
            var item = new NetworkDiagnosticReportItem
            {
                StartTime = startTime,
                EndTime = endTime,
                DiagnosticType = DiagnosticType.LocalConnection,
                Result = result ? DiagnosticResult.Ok : DiagnosticResult.Error,
                DiagnosticMessage = msg
            };
            _defaultReport.LocalConnectionReport = item;

            return result;
        }
    }
}
