namespace SignIn.ExternalScreen.Constants
{
    /// <summary>
    /// HTML控件类型
    /// </summary>
    public static class HtmlElementTypes
    {
        /// <summary>
        /// 系统字段
        /// </summary>
        public const string FieldSystem = "FieldSystem"; 
    }
}
