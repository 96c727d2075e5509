namespace SignIn.Common.Enums
{
    /// <summary>
    /// SystemSkin = 0 is the default of an unset field.
    /// </summary>
    public enum SkinType
    {
        /// <summary>
        /// 系统自带
        /// </summary>
        SystemSkin = 0x00,
        /// <summary>
        /// 用户自定义
        /// </summary>
        UserDefine = 0x01,
        
    }
}
