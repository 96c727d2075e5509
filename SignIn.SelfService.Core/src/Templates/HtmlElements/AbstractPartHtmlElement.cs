/*
 * Base for HTML elements backed by one ScreenViewPart: subclasses supply the tag name and inner
 * HTML, and GetHtml hands the element to the generator that HtmlGeneratorFactory returns for that
 * tag name.
 */
using System;
using System.Net;

using SignIn.Entity.SelfServiceMachine;
using SignIn.SelfService.Core.Templates.Generators;

namespace SignIn.SelfService.Core.Templates.HtmlElements
{
    public abstract class AbstractPartHtmlElement : IHtmlElement
    {
        private readonly  ScreenViewPart _part;
        private readonly string _attributes;

        public abstract string ElementTagName { get; }

        protected AbstractPartHtmlElement(ScreenViewPart part)     
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }
            _part = part;
            // Built once here, so later edits to the part do not change it. The field and display
            // names are HTML-encoded because they sit inside single-quoted attribute values, while
            // ItemType is inserted as is.
            _attributes = $" PartType='{_part.ItemType}' FieldName='{WebUtility.HtmlEncode(_part.FieldName)}' EditDisplayName='{WebUtility.HtmlEncode(_part.EditDisplayName)}'";
        }

        #region IHtmlElement 实现
        public abstract string InnerHtml { get; }
        public virtual string ElementType
        {
            get
            {
                return _part.ItemType;
            }
        }
        public virtual object HtmlElement
        {
            get
            {
                return _part;
            }
        }
        public virtual string Attributes
        {
            get
            {
                return _attributes;
            }
        }
        public virtual string GetHtml()
        {
            // Always asks for the non-edit generator, whatever mode the page is built in.
            var gen = HtmlGeneratorFactory.GetHtmlGenerator(ElementTagName, false);
            return gen.GenerateHtml(this);
        }
        #endregion
    }
}
