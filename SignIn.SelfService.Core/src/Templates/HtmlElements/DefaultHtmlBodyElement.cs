/*
 * Wraps a ScreenView as the page body. The constructor renders every item through
 * HtmlElementFactory right away, skipping items for which it returns null, and joins their markup
 * line by line into InnerHtml. GetHtml then passes the element to the body generator chosen by the
 * edit flag.
 */
using System;
using System.Text;
using System.Linq;

using SignIn.Framework.Resource;
using SignIn.Framework.Extensions;

using SignIn.Entity;
using SignIn.Entity.SelfServiceMachine;

using SignIn.SelfService.Core.Templates.Generators;


namespace SignIn.SelfService.Core.Templates.HtmlElements
{
    public class DefaultHtmlBodyElement : IHtmlElement
    {
        public DefaultHtmlBodyElement(ScreenView element, bool isEdit = false)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            this.HtmlElement = element;
            // Must be set before GetInnerHtml runs below, since that method reads it to decide on
            // placeholder replacement.
            _isEdit = isEdit;
            // onselectstart returning false stops text selection on the page; the TemplateDetailId
            // value is written without quotes.
            this.Attributes = $" TemplateDetailId={element.TemplateDetailId} onselectstart='return false;'";
            this.InnerHtml = this.GetInnerHtml();
        }

        public string ElementTagName
        {
            get
            {
                return "body";
            }
        }

        public object HtmlElement
        {
            get;
            private set;
        }


        public string Attributes
        {
            get;
            private set;
        }

        public string ElementType
        {
            get
            {
                return "ScreenView";
            }
        }

        private string GetInnerHtml()
        {
            StringBuilder inner = new StringBuilder();
            var view = (ScreenView)this.HtmlElement;
            // A null or empty item list yields an empty body.
            if (view.ItemList != null && view.ItemList.Any())
            {
                foreach (var item in view.ItemList)
                {
                    var ele = HtmlElementFactory.GetHtmlItemElement(item);
                    if(ele != null)
                    {
                        var innerElement = ele.GetHtml();
                        if (_isEdit)
                        {
                            // In the editor each <!--FieldName--> marker shows the part's
                            // EditDisplayName; outside it, markers are left for later value
                            // replacement.
                            var holderField = $"<!--{item.FieldName}-->";
                            innerElement = innerElement.Replace(holderField, item.EditDisplayName);
                        }
                        inner.AppendLine(innerElement);
                    }
                }
            }
            return inner.ToString();
        }

        /// <summary>
        /// The protected setter lets derived bodies swap in wrapped markup.
        /// </summary>
        public string InnerHtml { get; protected set; }

        public virtual string GetHtml()
        {
            var htmlGen = HtmlGeneratorFactory.GetHtmlGenerator(this.ElementTagName, _isEdit);
            return htmlGen.GenerateHtml(this);
        }

        protected readonly bool _isEdit = false;
    }
}
