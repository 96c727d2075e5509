/*
 * Contract that builds a CSS style string for an HTML element.
 */
namespace SignIn.SelfService.Core.Templates.CssGenerators
{
    /// <summary>
    /// css生成器接口
    /// </summary>
    public interface ICssGenerator
    {
        string GetStyleCss(HtmlElements.IHtmlElement element);

    }    
}
