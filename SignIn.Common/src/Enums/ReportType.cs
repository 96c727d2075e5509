namespace SignIn.Common.Enums
{
    /// <summary>
    /// 报表类型
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// Starts at 1, so a default 0 matches no report.
        /// </summary>
        SignInReport = 1,
        ScanLogReport = 2,
        PrintCardLogReport = 3,
        SmsEmailReport = 4,
        ImportLogReport = 5,

        // Names other parts use for the values above.
        XReport = SignInReport,
        ScanLog = ScanLogReport,
        PrintCardLog = PrintCardLogReport,
        SmsEmailLog = SmsEmailReport,
        ImportLog = ImportLogReport,
    }
}
