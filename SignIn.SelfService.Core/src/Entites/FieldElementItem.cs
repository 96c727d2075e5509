namespace SignIn.SelfService.Core.Entites
{
    /// <summary>
    /// A data field that can be placed in a template. ItemType holds one of the HtmlElementTypes
    /// strings, and EditDisplayName is the placeholder text shown while editing, such as the braced
    /// title.
    /// </summary>
    public class FieldElementItem
    {
        /// <summary>
        /// HTML元素类型 <see cref="SignIn.SelfService.Core.Constants.HtmlElementTypes"/>
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// 用于左右列表显示名称
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 编辑模式下替换的标记
        /// </summary>
        public string EditDisplayName { get; set; }
    }
}
