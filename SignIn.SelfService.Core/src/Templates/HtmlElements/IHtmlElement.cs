namespace SignIn.SelfService.Core.Templates.HtmlElements
{
    /// <summary>
    /// html元素抽象
    /// </summary>
    public interface IHtmlElement
    {
        /// <summary>
        /// 标签元素
        /// </summary>
        string ElementTagName { get; }

        /// <summary>
        /// 元素类型
        /// </summary>
        string ElementType { get; }

        /// <summary>
        /// 对应的元素
        /// </summary>
        object HtmlElement { get; }

        /// <summary>
        /// 属性
        /// </summary>
        string Attributes { get; }

        /// <summary>
        /// 元素html
        /// </summary>
        /// <returns></returns>
        string GetHtml();

        /// <summary>
        /// inner元素html
        /// </summary>
        string InnerHtml { get; }
    }
}
