/*
 * Part of type "GadgetDivImage" rendered under the tag "divimg" with empty inner HTML. Its
 * attributes extend the base set with the classes GadgetDivImage, move-box and eachmodel.
 */
using System;

using SignIn.Framework.Resource;
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.SelfService.Core.Templates.HtmlElements
{
    //轮播图
    public class DivImageElement : AbstractPartHtmlElement
    {
        private readonly string _attributes;
        public DivImageElement(ScreenViewPart item) : base(item)
        {
            if (item.ItemType != "GadgetDivImage")
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("不支持生成[{0}]类型的元素！"), item.ItemType));
            }
            // Computed once from the base string, which already starts with a space, so the result
            // begins with two spaces.
            this._attributes = $" {base.Attributes} class='GadgetDivImage move-box eachmodel' ";
        }

        public override string ElementTagName
        {
            get
            {
                return "divimg";
            }
        }

        public override string InnerHtml
        {
            get
            {
                return "";
            }
        }

        public override string Attributes
        {
            get
            {
                return this._attributes;
            }
        }
    }
}
