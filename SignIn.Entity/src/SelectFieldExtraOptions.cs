namespace SignIn.Entity
{
    /// <summary>
    /// 参会人下拉选择项扩展选项类
    /// </summary>
    public class SelectFieldExtraOptions
    {
        /// <summary>
        /// 其他选项的显示文本
        /// </summary>
        public string OtherOptionsDisplayName { get; set; }

        /// <summary>
        /// 表示是否选中了其他选项
        /// </summary>
        public bool IsOpenOtherOptions { get; set; }

        /// <summary>
        /// 其他选项的输入值
        /// </summary>
        public string OtherOptionsValue { get; set; }
    }
}
