namespace SignIn.ChestCardDesigner
{
    /// <summary>
    /// 鼠标左键选择动作类型
    /// </summary>
    public enum MouseLeftButtonSelectType
    {
        /// <summary>
        /// 未选择
        /// </summary>
        None = 0,

        /// <summary>
        /// 移动
        /// </summary>
        Move,

        /// <summary>
        /// 大小拉取
        /// </summary>
        Size,

        /// <summary>
        /// 区域选择
        /// </summary>
        Rectangle
    }

    /// <summary>
    /// 标识覆盖样式等级
    /// </summary>
    public enum OverlayStyleLevel
    {
        /// <summary>
        /// 不覆盖样式
        /// </summary>
        None = 1,

        /// <summary>
        /// 覆盖部分样式
        /// </summary>
        Part,

        /// <summary>
        /// 覆盖全部样式
        /// </summary>
        Full
    }

    /// <summary>
    /// 缩放后文本水平对齐类型
    /// </summary>
    public enum ScaleTextAlignment
    {
        /// <summary>
        /// 居中对齐
        /// </summary>
        Center = 0,

        /// <summary>
        /// 左对齐
        /// </summary>
        Left = 1,

        /// <summary>
        /// 右对齐
        /// </summary>
        Right = 2
    }
}
