namespace SignIn.ChestCardDesigner.Properties
{
    // 强类型资源类：本部分 Resources.resx 中的图片（空白占位图），名称见 PlaceholderResources。
    internal class Resources : SignIn.Common.PlaceholderResources<Resources> { }
}
