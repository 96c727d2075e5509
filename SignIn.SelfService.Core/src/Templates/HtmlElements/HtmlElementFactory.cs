/*
 * Turns a ScreenView and its parts into IHtmlElement objects that carry a tag name, attributes and
 * inner HTML for the generators to render. HtmlElementFactory picks the element class, for a part
 * by its ItemName and then its ItemType, and for a body by the screen's Template. HtmlViewElement
 * sits at the top: its constructor renders the body, and the body renders each part. Its GetHtml
 * then pastes that body into the container template through the html generator. In edit mode,
 * field placeholders are swapped for display names and the edit container template is used.
 * Several element constructors throw InvalidOperationException when handed a part or screen of a
 * type they do not handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Constants;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;
using SignIn.Framework.Resource;

namespace SignIn.SelfService.Core.Templates.HtmlElements
{
    /// <summary>
    /// Html元素工厂类
    /// </summary>
    public static class HtmlElementFactory
    {
        #region Item部分的辅助方法

        /// <summary>
        /// Item部分的处理方法
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public static IHtmlElement GetHtmlItemElement(ScreenViewPart part)
        {
            // A null part yields null; any other part always gets an element, because the inner
            // default falls back to CustomePartElement.
            if (part == null) return null;
            switch (part.ItemName)
            {
                // ItemName is checked before ItemType, so a part named GadgetCountdown becomes a
                // TimerCustomeFieldElement whatever its type.
                case "GadgetCountdown":
                    {
                        return new TimerCustomeFieldElement(part);
                    }
                default:
                    {
                        switch (part.ItemType)
                        {
                            case HtmlElementTypes.FieldSystem:
                                {
                                    // Only FieldSystem reaches FieldElement here, even though that
                                    // constructor also accepts FieldCustome.
                                    return new FieldElement(part);
                                }
                            case HtmlElementTypes.FieldCustome:
                                {
                                    return new CustomeFieldElement(part);
                                }
                            case HtmlElementTypes.PartImage:
                                {
                                    return new ImageElement(part);
                                }
                            case HtmlElementTypes.PartDivImage:
                                {
                                    return new DivImageElement(part);
                                }
                            // Both modal types share ContentInfoElement.
                            case HtmlElementTypes.ModalPrintConfirm:
                            case HtmlElementTypes.ModalSignInScucess:
                                {
                                    return new ContentInfoElement(part);
                                }
                            default:
                                {
                                    // Any other type is treated as a template-backed part.
                                    return new CustomePartElement(part);
                                }
                        }
                    }
            }
        }

        #endregion

        #region Body部分的辅助方法
        /// <summary>
        /// 获取Body元素
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static IHtmlElement GetHtmlBodyElement(ScreenView view,bool isEdit=false)
        {
            // A null view yields null, which HtmlViewElement turns into an empty body.
            if (view == null) return null;
            var viewType = view.Template;

            switch (viewType)
            {
                // These three templates must match the check in TabGroupHtmlBodyElement's
                // constructor, which throws for any other template.
                case TemplateType.OperationScreen:
                case TemplateType.PrintCardOperationScreen:
                case TemplateType.PrintCardTipScreen:
                    {
                        return new TabGroupHtmlBodyElement(view, isEdit);
                    }
                case TemplateType.PrintCardSysToWorkScreen:
                case TemplateType.PrintCardResultScreen:
                    {
                        return new ContentInfoBodyElement(view, isEdit);
                    }
                // Every other template, including PrintCardMainScreen, uses the default body.
                default:
                    {
                        return new DefaultHtmlBodyElement(view, isEdit);
                    }
            }
        }
        #endregion

        #region Html元素的辅助方法

        /// <summary>
        /// 获取Html元素
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static IHtmlElement GetHtmlViewElement(ScreenView view,bool isEdit=false)
        {
            // Creates a new element on each call. The constructor renders the whole body at once,
            // so that work happens here rather than in GetHtml.
            return new HtmlViewElement(view,isEdit);
        }

        #endregion

        /// <summary>
        /// 获取带有Tab模板的Html元素
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static TabGroupHtmlBodyElement GetTabHtmlViewElement(ScreenView view)
        {
            // Always uses non-edit mode, and throws InvalidOperationException for a screen that is
            // not one of the three tab templates.
            return new TabGroupHtmlBodyElement(view);
        }
    }

    public class HtmlViewElement : ISupportTemplateHtmlElement
    {
        private readonly bool _isEdit;
        private readonly ScreenView _view;
       
        /// <summary>
        /// InnerHtml is computed before Template. Both are fixed at construction, so changes made
        /// to the view afterwards do not appear in the output.
        /// </summary>
        public HtmlViewElement(ScreenView view,bool isEdit=false)
        {
            _isEdit = isEdit;
            _view = view;
            
            InnerHtml = GetInnerHtml();
            // Loads the edit container template in edit mode and the view container otherwise.
            // HtmlViewGenerator replaces its <!--{bodyValue}--> marker with InnerHtml.
            Template = isEdit ? SignIn.SelfService.Core.Business.TemplateFilePathManager.GetLocalEditHtmlContainerTemplate() : SignIn.SelfService.Core.Business.TemplateFilePathManager.GetLocalViewHtmlContainerTemplate();
        }
        /// <summary>
        /// 获取内容Html
        /// </summary>
        /// <returns></returns>
        private string GetInnerHtml()
        {
            var val = HtmlElementFactory.GetHtmlBodyElement(_view,_isEdit);
            if (val == null) return "";
            return val.GetHtml();
        }

        public string GetHtml()
        {
            // Looks up the "html" generator with the same edit flag, which gives
            // HtmlViewGenerator.
            return SignIn.SelfService.Core.Templates.Generators.HtmlGeneratorFactory.GetHtmlGenerator(this.ElementTagName, this._isEdit)
                .GenerateHtml(this);
        }

        #region IBodyHtmlElement Implement
        public string Template { get; protected set; }

        public string ElementTagName { get { return "html"; } }

        public string ElementType
        {
            get { return SignIn.SelfService.Core.Constants.HtmlElementTypes.ScreenView; }
        }

        public object HtmlElement
        {
            // Exposes the ScreenView itself as the wrapped object.
            get { return _view; }
        }

        public string Attributes
        {
            get { return ""; }
        }

        public string InnerHtml { get; protected set; }
        #endregion
    }

    public class ImageElement : AbstractPartHtmlElement
    {
        private readonly string _attributes;
        public ImageElement(ScreenViewPart item) : base(item)
        {
            // Rejects parts of any other type, because the img output is built from ImagePath.
            if (item.ItemType != SignIn.SelfService.Core.Constants.HtmlElementTypes.PartImage)
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("不支持生成[{0}]类型的元素！"), item.ItemType));
            }
            // Appends src to the base attributes, e.g. the base attribute string followed by
            // src='a.png'.
            _attributes = string.Format("{0} src='{1}'", base.Attributes, item.ImagePath);
        }

        public override string ElementTagName { get { return @"img"; } }

        public override string InnerHtml
        {
            // Empty, so the img element has no inner content.
            get { return ""; }
        }

        public override string Attributes
        {
            get { return _attributes; }
        }
    }

    public class FieldElement : AbstractPartHtmlElement, IHtmlElement
    {
        private readonly string _attributes;

        public FieldElement(ScreenViewPart item) : base(item)
        {
            // Accepts the system and custom field types; anything else throws.
            if (item.ItemType != SignIn.SelfService.Core.Constants.HtmlElementTypes.FieldSystem && item.ItemType != SignIn.SelfService.Core.Constants.HtmlElementTypes.FieldCustome)
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("不支持生成[{0}]类型的元素！"), item.ItemType));
            }
            // FieldName and EditDisplayName are HTML-encoded because they sit inside single-quoted
            // attribute values. The class list is fixed.
            _attributes = string.Format(" PartType='{0}' FieldName='{1}' EditDisplayName='{2}' class = '{3}'", item.ItemType,
                WebUtility.HtmlEncode(item.FieldName), WebUtility.HtmlEncode(item.EditDisplayName), "signinField move-box eachmodel ");
        }

        public override string ElementTagName
        {
            // The divfield tag sends rendering to HtmlFieldGenerator, which writes a div
            // containing a span.
            get { return "divfield"; }
        }

        public override string InnerHtml
        {
            // A comment placeholder, e.g. <!--Title--> for FieldName Title. In edit mode
            // TabGroupHtmlBodyElement replaces it with EditDisplayName; otherwise it stays as it
            // is.
            get { return string.Format("<!--{0}-->", ((ScreenViewPart) HtmlElement).FieldName); }
        }

        public override string Attributes
        {
            get { return _attributes; }
        }
    }


    public class CustomePartElement:AbstractPartHtmlElement, ISupportTemplateHtmlElement
    {
        private readonly string _attributes;

        public CustomePartElement(ScreenViewPart item) : base(item)
        {
            // Without a TemplatePath, Template stays null and TemplateHtmlPartGenerator renders
            // nothing for this part.
            if (!string.IsNullOrEmpty(item.TemplatePath))
            {
                Template = SignIn.SelfService.Core.Business.TemplateFilePathManager.GetLocalPartSystemTemplate(item.TemplatePath);
            }
            // Besides the encoded field names, the attributes also carry ItemName.
            _attributes = string.Format(" PartType='{0}'  FieldName='{1}' EditDisplayName='{2}' ItemName='{3}'", item.ItemType, WebUtility.HtmlEncode(item.FieldName), WebUtility.HtmlEncode(item.EditDisplayName), item.ItemName);
        }

        public string Template { get; private set; }

        public override string ElementTagName
        {
            // The template tag name selects TemplateHtmlPartGenerator, which fills only the style
            // marker of the loaded template.
            get { return SignIn.SelfService.Core.Constants.HtmlElementTypes.TagTemplate; }
        }

        public override string Attributes
        {
            get { return _attributes; }
        }

        public override string InnerHtml
        {
            get { return ""; }
        }
    }

    public class TabGroupHtmlBodyElement : DefaultHtmlBodyElement
    {
        public TabGroupHtmlBodyElement(ScreenView view,bool isEdit=false) : base(view, isEdit)
        {
            // These are the same three templates GetHtmlBodyElement routes here. The check also
            // covers direct callers such as GetTabHtmlViewElement.
            if (view.Template != TemplateType.OperationScreen && view.Template != TemplateType.PrintCardOperationScreen && view.Template != TemplateType.PrintCardTipScreen)
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("不支持的页面类型【{0}】"), view.Template));
            }
            // InnerHtml is assigned from the grouped layout that GetInnerHtml builds below.
            InnerHtml = GetInnerHtml();
        }

        private string GetInnerHtml()
        {
            var html = new System.Text.StringBuilder();
            var screen = (ScreenView) HtmlElement;
            {
                //内置Tab部分
                if (screen.ItemList != null && screen.ItemList.Any())
                {
                    // The first pass renders every non-tab part in list order. E.g. items [A,
                    // Tab1, B, Tab2] give A, then B, then one group holding Tab1 and Tab2.
                    foreach (var item in screen.ItemList.Where(t => !HtmlElementTypes.TabParts.Contains(t.ItemType)).ToList())
                    {
                        var element = HtmlElementFactory.GetHtmlItemElement(item);
                        // element is null only when the item itself is null.
                        if (element != null)
                        {
                            var partHtml = element.GetHtml();
                            // Edit mode shows the part's display name in place of its
                            // <!--FieldName--> placeholder. Tab parts never go through this
                            // replacement.
                            if (_isEdit)
                            {
                                var placeholder = string.Format("<!--{0}-->", item.FieldName);
                                partHtml = partHtml.Replace(placeholder, item.EditDisplayName);
                            }
                            html.AppendLine(partHtml);
                        }
                    }
                    var tabs = screen.ItemList.Where(t => HtmlElementTypes.TabParts.Contains(t.ItemType)).ToList();
                    // If there are no tab parts, no tab container is emitted.
                    if (tabs.Any())
                    {
                        var tabHtml = BuildTabHtml(tabs);
                        html.AppendLine(tabHtml);
                    }
                }
            }
            return html.ToString();
        }

        /// <summary>
        /// 创建一组Tab选项卡
        /// </summary>
        /// <param name="tabs"></param>
        /// <returns></returns>
        public string BuildTabHtml(IList<ScreenViewPart> tabs)
        {
            // Wraps the tabs in a model-tab div, with a text input whose id is FocusInput placed
            // ahead of the list. Each tab's HTML goes inside the ul in the order given.
            var html = new System.Text.StringBuilder();
            html.AppendLine("<div class=\"model-tab\">");
            html.AppendLine("    <div class=\"FocusInput\">");
            html.AppendLine("        <input type=\"text\" id=\"FocusInput\">");
            html.AppendLine("    </div>");
            html.AppendLine("    <ul>");
            foreach (var tab in tabs)
            {
                var element = HtmlElementFactory.GetHtmlItemElement(tab);
                if (element != null)
                {
                    var tabHtml = element.GetHtml();
                    html.AppendLine(tabHtml);
                }
            }
            html.AppendLine("    </ul>");
            html.AppendLine("</div>");
            return html.ToString();
        }
    }

    public class TimerCustomeFieldElement : CustomeFieldElement
    {
        private readonly string _attributes;

        public TimerCustomeFieldElement(ScreenViewPart item) : base(item)
        {
            // Only the countdown part is accepted, matching the ItemName check in
            // GetHtmlItemElement.
            if (item.ItemName != "GadgetCountdown")
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("不支持生成[{0}]类型的元素！"), item.ItemType));
            }
            // The same encoded field attributes as FieldElement plus ItemName, with
            // GadgetCountdown as the first CSS class.
            _attributes = string.Format(" PartType='{0}' FieldName='{1}' EditDisplayName='{2}' class = '{3}' ItemName = '{4}'",
                item.ItemType,
                WebUtility.HtmlEncode(item.FieldName), WebUtility.HtmlEncode(item.EditDisplayName), "GadgetCountdown move-box eachmodel ", item.ItemName);
        }

        public override string Attributes
        {
            // Replaces the attributes inherited from CustomeFieldElement with this countdown set.
            get { return _attributes; }
        }
    }
}
