namespace SignIn.ExternalScreen.Entites
{
    /// <summary>
    /// A field a template can show: FieldName is the key, DisplayName the list label, and
    /// EditDisplayName the braced form, e.g. "{会议标题}".
    /// </summary>
    public class FieldElementItem
    {
        /// <summary>
        /// 项目分类
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// 显示的名称
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 确切的字段名称
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 编辑模式下的显示名称
        /// </summary>
        public string EditDisplayName { get; set; }
    }
}
