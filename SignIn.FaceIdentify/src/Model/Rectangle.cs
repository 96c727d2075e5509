namespace SignIn.FaceIdentify.Model
{
    /// <summary>
    /// 矩形区域
    /// </summary>
    public class Rectangle
    {
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 面积
        /// </summary>
        public int Area { get { return Width * Height; } }

        /// <summary>
        /// 左边距
        /// </summary>
        public int Left { get; set; }

        /// <summary>
        /// 顶部边距
        /// </summary>
        public int Top { get; set; }
    }
}
