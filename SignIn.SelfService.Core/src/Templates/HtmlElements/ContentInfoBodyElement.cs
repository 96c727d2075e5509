/*
 * Page body for the sign-in info loading page and the print confirm page. In edit mode it renders
 * the matching modal part and places the body's own item markup inside it at the
 * <!--{InfoValue}--> marker before generating the page.
 */
using System;

using SignIn.Framework.Resource;
using SignIn.Framework.Extensions;

using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;

using SignIn.SelfService.Core.Templates.Generators;
using SignIn.SelfService.Core.Templates.DefaultTemplates.Parts;

namespace SignIn.SelfService.Core.Templates.HtmlElements
{
    //签到成功信息loading层
    public class ContentInfoBodyElement : DefaultHtmlBodyElement
    {
        public ContentInfoBodyElement(ScreenView view, bool isEdit = false) : base(view, isEdit)
        {
            // The base constructor has already run, so a null view throws ArgumentNullException
            // there, and the item markup is built before this type check can reject the page.
            if (view.Template != TemplateType.SignInInfoLoadingPage && view.Template != TemplateType.PrintConfirmPage)
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("不支持的页面类型【{0}】"), view.Template));
            }
        }

        public override string GetHtml()
        {
            var gen = HtmlGeneratorFactory.GetHtmlGenerator(ElementTagName, _isEdit);
            var view = (ScreenView)HtmlElement;

            if (_isEdit)
            {
                ScreenViewPart modalEdit = null;
                switch (view.Template)
                {
                    case TemplateType.PrintConfirmPage:
                        modalEdit = ModalPrintConfirm.CreateNew();
                        break;
                    case TemplateType.SignInInfoLoadingPage:
                        modalEdit = ModalSignInSuccess.CreateNew();
                        break;
                }
                if (modalEdit != null)
                {
                    // Cleared so the modal is not marked hidden in the editor.
                    modalEdit.IsHide = false;
                    var eleEdit = HtmlElementFactory.GetHtmlItemElement(modalEdit);
                    if (eleEdit != null)
                    {
                        var inner = eleEdit.GetHtml();
                        // This replaces InnerHtml on the instance, so the wrapped markup stays
                        // after the call.
                        InnerHtml = inner.Replace("<!--{InfoValue}-->", this.InnerHtml);
                    }
                }
            }

            return gen.GenerateHtml(this);
        }
    }
}
