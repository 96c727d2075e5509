namespace SignIn.ExternalScreen.Constants
{
    /// <summary>
    /// 默认静态变量
    /// </summary>
    public static class DefaultConstants
    {
        /// <summary>
        /// 运行时模板目录
        /// </summary>
        public const string RuntimeTemplateDirName = "ExternalScreenConfigsV640";

        #region  拼接Html变量

        /// <summary>
        /// JS
        /// </summary>
        public const string JsValue = "<script type='text/javascript' src='{0}'></script>";

        /// <summary>
        /// CSS
        /// </summary>
        public const string CssValue = "<link rel='stylesheet' href='{0}'>";

        #endregion
    }
}
