namespace SignIn.ChestCardDesigner
{
    /// <summary>
    /// 处理覆盖样式通知器
    /// </summary>
    public delegate OverlayStyleLevel OverlayStyleNoticer();

    /// <summary>
    /// 二维码扩展url生成器
    /// </summary>
    /// <param name="enable">是否在打印时启用</param>
    /// <param name="url">扩展url</param>
    /// <returns>返回True表示正常处理，否则返回false</returns>
    public delegate bool QrCodeExtendUrlProcesser(ref bool enable, ref string url);
}
