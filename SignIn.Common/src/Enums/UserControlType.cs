namespace SignIn.Common.Enums
{
    /// <summary>
    /// 基础类型
    /// </summary>
    public enum UserControlType
    {
        /// <summary>
        /// 窗体
        /// </summary>
        Form = 0x01,//窗体,

        /// <summary>
        /// 对话框
        /// </summary>
        Dialog = 0x02,//对话框

        // Names other parts use for the values above.
        Common = 0x03,
        SelectSignInSpot = 0x04,
        LeftTop = SelectSignInSpot,
    }
}
