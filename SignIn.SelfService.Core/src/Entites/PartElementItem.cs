namespace SignIn.SelfService.Core.Entites
{
    /// <summary>
    /// 字段元素
    /// </summary>
    public class PartElementItem
    {

        /// <summary>
        /// Name of the element. For the countdown entry it differs from ItemType, so code must not
        /// assume the two match.
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// HTML元素类型 <see cref="SignIn.SelfService.Core.Constants.HtmlElementTypes"/>
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// 用于左右列表显示名称
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Not set by the shown catalogues, so it keeps its default of false.
        /// </summary>
        public bool IsNeed { get; set; }

    }

}
