namespace SignIn.ExternalScreen.Entites
{
    /// <summary>
    /// 屏幕样式类型
    /// </summary>
    public enum ScreenType
    {
        /// <summary>
        /// 未知
        /// </summary>
        None = 0,

        /// <summary>
        /// 单面柜
        /// </summary>
        CabinetsSingleFace = 42,

        /// <summary>
        /// 双面柜
        /// </summary>
        CabinetsMultiFace = 43 
    }
}
