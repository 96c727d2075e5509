using SignIn.SelfService.Core.Templates.HtmlElements;

namespace SignIn.SelfService.Core.Templates.Generators
{
    /// <summary>
    /// HTML生成器
    /// </summary>
    public interface IHtmlGenerator
    {
        /// <summary>
        /// 生成全部ｈｔｍｌ代码。
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        string GenerateHtml(IHtmlElement element);

        /// <summary>
        /// 元素标签名
        /// </summary>
        string SupportHtmlElementTagName { get; }
    }
}
