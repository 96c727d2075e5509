namespace SignIn.Framework.Constants
{
    /// <summary>
    /// Command names sent to the external sign-in machine screen. They are matched as exact
    /// strings.
    /// </summary>
    public static class ExtSignMachineCmds
    {
        /// <summary>
        /// 登录进度
        /// </summary>
        public const string LoginProgress = "LoginProgress";
        /// <summary>
        /// 退出
        /// </summary>
        public const string Logout = "Logout";
    }
}
