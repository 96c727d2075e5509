namespace SignIn.Common.Enums
{
    /// <summary>
    /// 旋转的原点位置
    /// </summary>
    public enum RotateCenterPointType
    {
        /// <summary>
        /// 元素中心
        /// </summary>
        Center = 0,
        /// <summary>
        /// 元素左上角
        /// </summary>
        LeftTop = 1,

        /// <summary>
        /// 元素右上角
        /// </summary>
        RightTop = 2,
        /// <summary>
        /// 元素左下角
        /// </summary>
        LeftBottom = 3,
        /// <summary>
        /// /元素右下角
        /// </summary>
        RightBottom = 4,
        /// <summary>
        /// 元素左侧，通过Y轴
        /// </summary>
        LeftCenter = 5,
        /// <summary>
        /// 元素右侧，通过Y轴
        /// </summary>
        RightCenter = 6,

        // Names other parts use for the values above.
        Middle = Center,
        LayerCenter = Center,
        TopLeft = LeftTop,
        TopRight = RightTop,
    }
}
