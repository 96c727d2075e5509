/*
 * Field element accepted only for parts whose ItemType is exactly "FieldCustome"; any other type
 * throws InvalidOperationException. Its inner HTML is the part's Text, inserted without encoding.
 */
using System;

using SignIn.Framework.Resource;
using SignIn.Entity.SelfServiceMachine;

namespace SignIn.SelfService.Core.Templates.HtmlElements
{
    public class CustomeFieldElement : FieldElement
    {
        public CustomeFieldElement(ScreenViewPart item) : base(item)
        {
            if (item.ItemType != "FieldCustome")
            {
                throw new InvalidOperationException(string.Format(SR.GetResource("不支持生成[{0}]类型的元素！"), item.ItemType));
            }
        }

        public override string InnerHtml
        {
            get
            {
                return ((ScreenViewPart)HtmlElement).Text;
            }
        }
    }
}
