namespace SignIn.Components.V6.ToolRegion.ImageCut
{
    /// <summary>
    /// 命中测试结果 - 定义了命中测试的可能结果代码
    /// </summary>
    class HitTestResult
    {
        /// <summary>
        /// 点不在工作区中
        /// </summary>
        public const int PointNotInWorkArea = -1;

        /// <summary>
        /// 点在工作区中,但只在工作区内.不在其它任何功能区中
        /// </summary>
        public const int PointInWorkArea = 100;
    }
}
