namespace SignIn.Common.Enums
{
    /// <summary>
    /// 参会者批量导入参会者流程步骤
    /// </summary>
    public enum ImportJoinStep
    {
        /// <summary>
        /// Values run 0 to 5 in wizard order, so the next step is the current one plus one.
        /// </summary>
        SelectFileView = 0,
        MatchFieldView = 1,
        ErrorDataHandleView = 2,
        RepeatDataHandleView = 3,
        PreImportReviewView = 4,
        DoImportView = 5,

        // Names other parts use for the values above.
        Welcome = SelectFileView,
        SelectFile = SelectFileView,
    }
}
