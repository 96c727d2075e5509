namespace SignIn.ExternalScreen.Constants
{
    /// <summary>
    /// 模块标识符
    /// </summary>
    public static class TemplateFieldFlags
    {
        /// <summary>
        /// 动态样式标识
        /// </summary>
        public const string StyleValueFlag = "<!--{styleValue}-->";

        /// <summary>
        /// 动态Body标识
        /// </summary>
        public const string BodyValueFlag = "<!--{bodyValue}-->";

        /// <summary>
        /// 动态加载JS
        /// </summary>
        public const string JsFlag = "<!--{jsValue}-->";

        /// <summary>
        /// 动态加载CSS
        /// </summary>
        public const string cssFlag = "<!--{cssValue}-->";
    }

}
