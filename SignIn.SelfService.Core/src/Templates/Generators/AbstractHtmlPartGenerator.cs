/*
 * Turns an IHtmlElement into HTML text. AbstractHtmlPartGenerator writes an element as an opening
 * tag, inner HTML and a closing tag, and each step is virtual so a subclass can replace one piece.
 * Style text comes from the CSS generator registered for the generator's own tag name, not the
 * element's tag name. The template-based generators instead fill marker comments in the element's
 * Template string. HtmlGeneratorFactory creates and caches one instance per tag and edit flag, so
 * these generators keep no per-element state.
 */
using System;
using System.Text;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates.CssGenerators;
using SignIn.SelfService.Core.Templates.HtmlElements;

namespace SignIn.SelfService.Core.Templates.Generators
{
    public abstract class AbstractHtmlPartGenerator:IHtmlGenerator
    {
        /// <summary>
        /// 初始化生成器
        /// </summary>
        /// <param name="supportElementTagName">当前生成器支持的元素类型</param>
        protected AbstractHtmlPartGenerator(string supportElementTagName)
        {
            // Null and empty tags both throw ArgumentNullException, because the tag is also the
            // key for the CSS generator lookup.
            if (string.IsNullOrEmpty(supportElementTagName))
            {
                throw new ArgumentNullException("supportElementTagName");
            }
            SupportHtmlElementTagName=supportElementTagName;
        }

        /// <summary>
        /// Returns the wrapped object as T, or null when the element or its wrapped object is null
        /// or the object is not a T.
        /// </summary>
        protected T GetRealElement<T>(IHtmlElement element) where T:class
        {
            if (element != null && element.HtmlElement != null)
            {
                return element.HtmlElement as T;
            }
            return null;
        } 

        protected virtual string GetElementTagStart(IHtmlElement element)
        {
            // Writes the CSS into a single-quoted style attribute, followed by the element's
            // attribute string as given, e.g. <img style='...'  src='a.png'>.
            return string.Format("<{0} style='{1}' {2}>", element.ElementTagName, GetStyleCss(element), element.Attributes);
        }

        protected virtual string GetStyleCss(IHtmlElement element)
        {
            // The lookup uses SupportHtmlElementTagName, so HtmlDivImageGenerator asks for the
            // "div" CSS generator. When no generator is registered, the style is empty.
            var generator = CssGeneratorFactory.GetCssGenerator(this.SupportHtmlElementTagName);
            if (generator != null)
            {
                return generator.GetStyleCss(element);
            }
            return string.Empty;
        }

        protected virtual string GetInnerHtml(IHtmlElement element)
        {
            return element.InnerHtml;
        }

        protected virtual string GetElementTagEnd(IHtmlElement element)
        {
            return string.Format("</{0}>", element.ElementTagName);
        }

        public virtual string GenerateHtml(IHtmlElement element)
        {
            var strBuilder = new StringBuilder();
            // AppendLine puts each of the three pieces on its own line, so the output always ends
            // with a newline.
            strBuilder.AppendLine(GetElementTagStart(element));
            strBuilder.AppendLine(GetInnerHtml(element));
            strBuilder.AppendLine(GetElementTagEnd(element));
            return strBuilder.ToString();
        }

        /// <summary>
        /// Set once in the constructor; it is both the tag this generator handles and the key for
        /// the CSS generator lookup.
        /// </summary>
        public string SupportHtmlElementTagName { get; private set; }

    }


    public class ContentInfoPartGenerator : TemplateHtmlPartGenerator
    {
        /// <summary>
        /// Reuses template substitution under the contentinfo tag, so its style comes from the
        /// contentinfo CSS generator.
        /// </summary>
        public ContentInfoPartGenerator():base(HtmlElementTypes.TagContentInfo)
        {
             
        }
    }


    public class HtmlFieldGenerator : AbstractHtmlPartGenerator
    {
        public HtmlFieldGenerator():base("divfield")
        {
            
        }

        protected override string GetElementTagStart(IHtmlElement element)
        {
            // Field parts are written as a plain div even though their tag name is divfield.
            return string.Format("<div style='{0}' {1}>", GetStyleCss(element), element.Attributes);
        }
        protected override string GetElementTagEnd(IHtmlElement element)
        {
            return "</div>";
        }
        protected override string GetInnerHtml(IHtmlElement element)
        {
            // This is a direct cast, so the wrapped object must be a ScreenViewPart or it throws
            // InvalidCastException.
            var part = (ScreenViewPart) element.HtmlElement;
            var textAlign = CssStyleGenerator.GetTextAlign(part.Textalign, part.Verticalalign);
            // For a FieldElement with FieldName Title this gives <span
            // style='...'><!--Title--></span>. In edit mode, tab-group bodies replace that
            // placeholder with EditDisplayName.
            return string.Format("<span style='{0}'>{1}</span>", textAlign, element.InnerHtml);
        }
    }


    public class HtmlDivImageGenerator : AbstractHtmlPartGenerator
    {
        public HtmlDivImageGenerator():base("div")
        {
        }
        protected override string GetElementTagStart(IHtmlElement element)
        {
            var part = element.HtmlElement as ScreenViewPart;
            if (part != null)
            {
                // The image is painted as a cover-sized CSS background on the div rather than
                // through an img tag.
                return string.Format("<div style='{0} background-image:url({1});background-size:cover;' {2}>", GetStyleCss(element), part.ImagePath, element.Attributes);
            }
            // An element that does not wrap a ScreenViewPart gets the plain base opening tag, with
            // no background image.
            return base.GetElementTagStart(element);
        }

        protected override string GetElementTagEnd(IHtmlElement element)
        {
            return "</div>";
        }
    }


    public class HtmlImageGenerator : AbstractHtmlPartGenerator
    {
        public HtmlImageGenerator():base(HtmlElementTypes.TagImg)
        {
            
        }
    }

    public class HtmlViewGenerator:TemplateHtmlPartGenerator
    {
        public HtmlViewGenerator() : base(HtmlElementTypes.TagTemplate)
        {
        }

        /// <summary>
        /// Fills the page container: every &lt;!--{bodyValue}--&gt; marker is replaced with the
        /// body HTML already built in InnerHtml. An element with no template yields an empty
        /// string.
        /// </summary>
        public override string GenerateHtml(IHtmlElement element)
        {
            var templateElement = element as ISupportTemplateHtmlElement;
            if (templateElement != null)
            {
                if (!string.IsNullOrEmpty(templateElement.Template))
                    return ReplaceTemplate(templateElement.Template, "<!--{bodyValue}-->", templateElement.InnerHtml);
            }
            return "";
        }
    }

    public  class TemplateHtmlPartGenerator:AbstractHtmlPartGenerator
    {
        public TemplateHtmlPartGenerator(string supportElementTagName=HtmlElementTypes.TagTemplate):base(supportElementTagName)
        {
        }

        /// <summary>
        /// Only the style marker is filled here: every &lt;!--{styleValue}--&gt; in the template
        /// becomes this generator's CSS. A part with no template renders as an empty string.
        /// </summary>
        public override string GenerateHtml(IHtmlElement element)
        {
            var templateElement = element as ISupportTemplateHtmlElement;
            if (templateElement != null)
            {
                if (!string.IsNullOrEmpty(templateElement.Template))
                {
                    var styleCss = GetStyleCss(element);
                    return ReplaceTemplate(templateElement.Template, "<!--{styleValue}-->", styleCss);
                }
            }
            return "";
        }

        protected virtual string ReplaceTemplate(string srcTempalte,string replaceTag,string newValue)
        {
            // A null or empty template or marker returns the template unchanged. A null newValue
            // makes string.Replace remove the marker.
            if (string.IsNullOrEmpty(srcTempalte) || string.IsNullOrEmpty(replaceTag))
            {
                return srcTempalte;
            }
            return srcTempalte.Replace(replaceTag, newValue);
        }
    }

    public class HtmlDivGenrator : AbstractHtmlPartGenerator
    {
        public HtmlDivGenrator():base("div")
        {
            
        }
    }
}
