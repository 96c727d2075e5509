/*
 * An HTML element that also exposes its template as a string.
 */
namespace SignIn.SelfService.Core.Templates.HtmlElements
{
    /// <summary>
    /// 获取模板元素，所有包含ｂｏｄｙ元素，样式元素，公共元素的元素都必须实现该接口
    /// </summary>
    public interface ISupportTemplateHtmlElement : IHtmlElement
    {
        string Template { get; }

    }
}
